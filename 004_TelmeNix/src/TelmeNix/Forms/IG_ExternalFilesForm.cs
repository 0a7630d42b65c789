/*
 * Declares a callback with sender and args objects that returns an object.
 */
using System.Windows.Forms;
using TelmeNix.Controls;

namespace TelmeNix.Forms
{
    public delegate object ExternalFilesFormEventHandler(object sender, object args);
}
