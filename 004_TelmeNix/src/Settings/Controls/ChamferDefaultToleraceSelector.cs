using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Settings.Controls
{
    /// <summary>
    /// Picks the two default tolerance names of a chamfer: the one of its length and the one of
    /// its angle. Value is the pair as string[2]; a text value is read in the cell's form
    /// (plus prefix, length name, separator, minus prefix, angle name).
    /// </summary>
    public class ChamferDefaultToleraceSelector : UserControl
    {
        private readonly ComboBox lengthCombo;
        private readonly ComboBox angleCombo;

        public event EventHandler ValueChanged;

        public ChamferDefaultToleraceSelector()
        {
            lengthCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Left, Width = 80 };
            angleCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
            lengthCombo.SelectedIndexChanged += (s, e) => OnValueChanged(EventArgs.Empty);
            angleCombo.SelectedIndexChanged += (s, e) => OnValueChanged(EventArgs.Empty);
            Controls.Add(angleCombo);
            Controls.Add(lengthCombo);
            Height = 21;
        }

        /// <summary>Offers the names (and none) in both lists.</summary>
        public void InitTheDefaultToleranceList(List<string> dbl)
        {
            foreach (ComboBox combo in new[] { lengthCombo, angleCombo })
            {
                combo.Items.Clear();
                combo.Items.Add(string.Empty);
                combo.Items.AddRange(dbl.ToArray());
            }
        }

        public object Value
        {
            get { return new[] { lengthCombo.Text, angleCombo.Text }; }
            set
            {
                string[] pair = value as string[];
                if (pair != null)
                {
                    Select(lengthCombo, pair[0]);
                    Select(angleCombo, pair[1]);
                }
                else
                {
                    SetText(value as string);
                }
            }
        }

        /// <summary>Reads the pair from its text form; a missing part selects none.</summary>
        public void SetText(string text)
        {
            string plus = StringResolver.DecodeString(-1831798126);
            string minus = StringResolver.DecodeString(-1831798140);
            string length = string.Empty;
            string angle = string.Empty;
            foreach (string part in (text ?? string.Empty).Split(new[] { StringResolver.DecodeString(-1831821975) }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (part.StartsWith(plus))
                    length = part.Substring(plus.Length);
                else if (part.StartsWith(minus))
                    angle = part.Substring(minus.Length);
            }
            Select(lengthCombo, length);
            Select(angleCombo, angle);
        }

        private static void Select(ComboBox combo, string name)
        {
            if (!combo.Items.Contains(name))
                combo.Items.Add(name);
            combo.SelectedItem = name;
        }

        protected virtual void OnValueChanged(EventArgs eventArgs)
        {
            EventHandler handler = ValueChanged;
            if (handler != null)
                handler(this, eventArgs);
        }
    }
}
