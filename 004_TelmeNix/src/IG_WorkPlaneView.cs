/*
 * Declares a callback that maps a DimentionObject to an untyped result object.
 */
using System.Windows.Forms;
using TelmeNix.Definitions;
using static TelmeNix.Definitions.TelmeNix_Definitions;
using TelmeNix.Settings.Setting_Group_Forms;
using TelmeNix.Data_objects;

internal delegate object DimensionObjectFunc(DimentionObject dimsObject);
