using System.Windows.Forms;
using Utils;
using TelmeNix.Data_objects;
using TelmeNix.Graphics_Operator;
using TelmeNix.Internal_objects;

namespace TelmeNix.Settings.Setting_Group_Forms
{
    /// <summary>
    /// Callback used by the custom properties form, with its arguments passed as object.
    /// </summary>
    public delegate object CustomPropertiesEventHandler(object sender, object args);
}
