using System.Windows.Forms;

namespace TelmeNix.Forms
{
    /// <summary>
    /// Grid column of AnalyzeForm whose cells are ComboBoxEditCell: each row keeps its own list of
    /// options (the measurement names of the row's type).
    /// </summary>
    internal sealed class OptionColumn : DataGridViewColumn
    {
        public OptionColumn() : base(new ComboBoxEditCell()) { }
    }
}
