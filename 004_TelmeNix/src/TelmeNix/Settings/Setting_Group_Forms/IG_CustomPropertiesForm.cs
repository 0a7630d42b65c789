/*
 * Declares a callback with sender and args objects that returns an object.
 */
using System.Windows.Forms;
using TelmeNix.Data_objects;

namespace TelmeNix.Settings.Setting_Group_Forms
{
    public delegate object CustomPropertiesEventHandler(object sender, object args);
}
