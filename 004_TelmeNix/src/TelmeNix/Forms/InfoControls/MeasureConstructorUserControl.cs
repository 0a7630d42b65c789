/*
 * Declares a callback taking a sender, an integer measId and args, returning an object.
 */
using System.Windows.Forms;
using TelmeNix.Controls;
using Settings.Controls;
using TelmeNix.Data_objects;

namespace TelmeNix.Forms.InfoControls
{
    public delegate object MeasurementUserControlEventHandler(object sender, int measId, object args);
}
