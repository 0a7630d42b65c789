/*
 * Declares a callback taking only a sender and returning an object.
 */
using System.Windows.Forms;

namespace TelmeNix.Forms
{
    public delegate object GeneralEventHandler(object sender);
}
