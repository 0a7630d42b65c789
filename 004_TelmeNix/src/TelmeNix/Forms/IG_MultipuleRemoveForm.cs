/*
 * Declares a callback with sender and argument objects that returns an object.
 */
using System.Windows.Forms;

namespace TelmeNix.Forms
{
    public delegate object MultipuleRemoveEventHandler(object sender, object e);
}
