using System.Windows.Forms;
using Internal_objects;
using TelmeNix.Controls;
using Settings.Objects;
using Settings.Controls;
using TelmeNix.Data_objects;
using Utils;
using TelmeNix.Database.Query_Commands;
using TelmeNix.Graphics_Operator;

namespace TelmeNix.Forms.InfoControls
{
    /// <summary>
    /// Callback from the measure constructor that carries a measurement id and returns an object.
    /// </summary>
    public delegate object MeasurementUserControlEventHandler(object sender, int measId, object args);
}
