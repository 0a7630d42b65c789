/*
 * Builds a borderless settings page with three radio buttons for the balloon type and four check
 * boxes for the text style. Each check box writes its new state into the given balloonTextFormat
 * as soon as it changes, so there is no separate apply step for the style. The chosen type is
 * instead read back through BalloonType. The radio buttons must exist before the constructor sets
 * BalloonType, because the setter reads and writes them.
 */
using System;
using System.Windows.Forms;
using TelmeNix.Settings.Data_objects;

namespace TelmeNix.Settings.Setting_Group_Forms
{
    /// <summary>
    /// Settings page of the balloons: their type and the style of their text (edited in place).
    /// </summary>
    public class BalloonPropForm : Form
    {
        private readonly RadioButton balloonRadio;
        private readonly RadioButton bracketRadio;
        private readonly RadioButton noteBalloonRadio;

        /// <param name="disableBalloonOption">true when the Balloon type can't be drawn, so it is not offered</param>
        public BalloonPropForm(SettingsDB.BalloonType balloonType, bool disableBalloonOption, TxtFormat balloonTextFormat)
        {
            FormBorderStyle = FormBorderStyle.None;
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            // When disableBalloonOption is true this radio can never be checked, which the
            // BalloonType setter relies on.
            balloonRadio = new RadioButton { Text = "Balloon", AutoSize = true, Enabled = !disableBalloonOption };
            bracketRadio = new RadioButton { Text = "Bracket", AutoSize = true };
            noteBalloonRadio = new RadioButton { Text = "Note balloon", AutoSize = true };
            panel.Controls.AddRange(new Control[] { balloonRadio, bracketRadio, noteBalloonRadio });
            // All three radios sit in one panel, so WinForms keeps at most one of them checked;
            // the setter below leaves exactly one checked.
            BalloonType = balloonType;

            panel.Controls.Add(FormatBox("Bold", balloonTextFormat.Bold, v => balloonTextFormat.Bold = v));
            panel.Controls.Add(FormatBox("Italic", balloonTextFormat.Italic, v => balloonTextFormat.Italic = v));
            panel.Controls.Add(FormatBox("Underline", balloonTextFormat.Underline, v => balloonTextFormat.Underline = v));
            panel.Controls.Add(FormatBox("Strikeout", balloonTextFormat.Strikeout, v => balloonTextFormat.Strikeout = v));
            Controls.Add(panel);
        }

        private static CheckBox FormatBox(string text, bool value, Action<bool> apply)
        {
            CheckBox box = new CheckBox { Text = text, Checked = value, AutoSize = true };
            // The handler is attached after Checked was first set, so building the box does not
            // write the initial value back.
            box.CheckedChanged += (s, e) => apply(box.Checked);
            return box;
        }

        public SettingsDB.BalloonType BalloonType
        {
            get
            {
                // Bracket is the fallback whenever neither Balloon nor Note balloon is checked.
                if (balloonRadio.Checked) return SettingsDB.BalloonType.Balloon;
                if (noteBalloonRadio.Checked) return SettingsDB.BalloonType.NoteBalloon;
                return SettingsDB.BalloonType.Bracket;
            }
            set
            {
                // A Balloon value only sticks when its radio is enabled. For example, Balloon with
                // disableBalloonOption true leaves this unchecked, and the last line then checks
                // Bracket.
                balloonRadio.Checked = value == SettingsDB.BalloonType.Balloon && balloonRadio.Enabled;
                noteBalloonRadio.Checked = value == SettingsDB.BalloonType.NoteBalloon;
                bracketRadio.Checked = !balloonRadio.Checked && !noteBalloonRadio.Checked;
            }
        }
    }
}
