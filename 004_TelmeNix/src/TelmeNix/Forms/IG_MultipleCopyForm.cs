/*
 * Declares a callback with sender and args objects that returns an object.
 */
using System.Windows.Forms;


namespace TelmeNix.Forms
{
    public delegate object MeasurmentEventHandler(object sender, object args);
}
