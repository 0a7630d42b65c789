using System.Windows.Forms;

namespace TelmeNix.Forms.InfoControls
{
    /// <summary>
    /// Measurement-type combo of MeasurementUserControl; its items show through ToString, so an
    /// item holding two values shows the one it is set to show.
    /// </summary>
    public class ComboBoxDoubleItems : ComboBox
    {
    }
}
