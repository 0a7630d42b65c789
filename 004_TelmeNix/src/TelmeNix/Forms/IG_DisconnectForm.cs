/*
 * Declares a callback taking a sender, the string drwName, the int ver and args, returning an
 * object.
 */
using System.Windows.Forms;

namespace TelmeNix.Forms
{
    public delegate object DisconnectedDimensionEventHandler(object sender, string drwName, int ver, object args);
}
