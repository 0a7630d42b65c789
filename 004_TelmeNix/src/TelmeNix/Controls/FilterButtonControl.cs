/*
 * Declares a callback taking sender and argument objects and returning an object.
 */
using System.Windows.Forms;


namespace TelmeNix.Controls
{
    public delegate object FilterButtonEventHandler(object sender, object e);
}
