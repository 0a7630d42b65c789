/*
 * Declares a void callback taking a sender, an integer measId and an untyped args object.
 */
using System.Windows.Forms;

using TelmeNix.Data_objects;
using TelmeNix.Forms.InfoControls;
using TelmeNix.Settings.Setting_Group_Forms;

namespace TelmeNix.Forms.InfoControls
{
    public delegate void GeoListUserControlEventHandler(object sender, int measId, object args);
}
