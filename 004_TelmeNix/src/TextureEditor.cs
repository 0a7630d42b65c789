using System;
using System.Drawing;
using System.Windows.Forms;
using TelmeNix.Definitions;

/// <summary>
/// Check panel of a basic or machining-prohibited surface texture: shows the texture symbol and
/// the values above and below it, and reports the user's check of them to the flag setter.
/// </summary>
internal sealed class TextureEditor : UserControl
{
    private readonly IFlagSetter flagSetter;
    private readonly CheckBox checkedBox = new CheckBox();

    public TextureEditor(SurfaceTextureSettings settings, TelmeNix_Definitions.ESurfaceType surfaceType, IFlagSetter flagSetter)
    {
        this.flagSetter = flagSetter;
        TableLayoutPanel layout = new TableLayoutPanel();
        layout.ColumnCount = 2;
        layout.Dock = DockStyle.Fill;
        layout.Controls.Add(new Label { Text = surfaceType.ToString(), AutoSize = true }, 0, 0);
        layout.Controls.Add(new TextBox { Text = settings.GetTexture().ToString(), ReadOnly = true, Dock = DockStyle.Fill }, 1, 0);
        layout.Controls.Add(new TextBox { Text = settings.GetUpperText(), ReadOnly = true, Dock = DockStyle.Fill }, 1, 1);
        layout.Controls.Add(new TextBox { Text = settings.GetLowerText(), ReadOnly = true, Dock = DockStyle.Fill }, 1, 2);
        checkedBox.AutoSize = true;
        checkedBox.CheckedChanged += new EventHandler(checkedBox_CheckedChanged);
        layout.Controls.Add(checkedBox, 1, 3);
        Controls.Add(layout);
        Size = new Size(250, 120);
    }

    private void checkedBox_CheckedChanged(object sender, EventArgs e)
    {
        flagSetter.SetFlag(checkedBox.Checked);
    }
}
