using MelvaraLib;
using System.Windows.Forms;
using Utils;
using TelmeNix.Definitions;
using TelmeNix.Definitions.TelmeNix_Definitions;
using TelmeNix.Controls.CtrlView;
using TelmeNix.Settings.Setting_Group_Forms;
using TelmeNix.Data_objects;
using TelmeNix.Graphics_Operator;
using TelmeNix.Internal_objects;

/// <summary>
/// Callback that maps one DimentionObject to a result typed as object.
/// </summary>
internal delegate object DimensionObjectFunc(DimentionObject dimsObject);
