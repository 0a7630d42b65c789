using System;
using System.Drawing;
using System.Windows.Forms;
using TelmeNix.Definitions;

/// <summary>
/// Check panel of a machining-required surface (the arrow symbol): shows the values above and
/// below the arrow, and reports the user's check of them to the flag setter.
/// </summary>
internal sealed class ArrowEditor : UserControl
{
    private readonly IFlagSetter flagSetter;
    private readonly CheckBox checkedBox = new CheckBox();

    public ArrowEditor(SurfaceTextureSettings settings, TelmeNix_Definitions.ESurfaceType surfaceType, IFlagSetter flagSetter)
    {
        this.flagSetter = flagSetter;
        TableLayoutPanel layout = new TableLayoutPanel();
        layout.ColumnCount = 2;
        layout.Dock = DockStyle.Fill;
        layout.Controls.Add(new Label { Text = surfaceType.ToString(), AutoSize = true }, 0, 0);
        layout.Controls.Add(new TextBox { Text = settings.GetUpperText(), ReadOnly = true, Dock = DockStyle.Fill }, 1, 0);
        layout.Controls.Add(new TextBox { Text = settings.GetLowerText(), ReadOnly = true, Dock = DockStyle.Fill }, 1, 1);
        checkedBox.AutoSize = true;
        checkedBox.CheckedChanged += new EventHandler(checkedBox_CheckedChanged);
        layout.Controls.Add(checkedBox, 1, 2);
        Controls.Add(layout);
        Size = new Size(250, 90);
    }

    private void checkedBox_CheckedChanged(object sender, EventArgs e)
    {
        flagSetter.SetFlag(checkedBox.Checked);
    }
}
