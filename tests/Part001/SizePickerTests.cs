/*
 * Drives the size picker as a user would. It opens the drop-down and sets the width and height
 * boxes in the pop-up, then checks that Value and Text follow. It also checks that typed "WxH"
 * text is parsed when the form validates, and that text it cannot read gives way to the last good
 * size.
 */
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ExcelEntriesDefinitionSetting;
using SizeControls;
using Xunit;

namespace Tests.Part001
{
    /// <summary>The size picker: a combo box whose drop-down holds width and height number boxes.</summary>
    public class SizePickerTests
    {
        [Fact]
        public void PickWidthAndHeightInTheDropDownOrTypeThem()
        {
            // The picker's labels are the editor's texts, loaded when the editor is created.
            new ExcelEntriesDefinitionForm(CultureInfo.InvariantCulture).Dispose();
            using (var form = new Form())
            {
                var selector = new SizeSelector();
                var other = new TextBox { Top = 40 };
                form.Controls.Add(selector);
                form.Controls.Add(other);
                form.Show();
                Application.DoEvents();

                // Forms open before the drop-down is shown are noted, so the pop-up is the one new
                // form holding a SizeUserControl; Single fails if none or several match.
                var before = Application.OpenForms.Cast<Form>().ToList();
                selector.DroppedDown = true;
                Application.DoEvents();
                SizeUserControl picker = Application.OpenForms.Cast<Form>().Except(before)
                    .SelectMany(f => f.Controls.OfType<SizeUserControl>()).Single();
                ((NumericUpDown)picker.Controls.Find("NumericUpDownWidth", true)[0]).Value = 120;
                ((NumericUpDown)picker.Controls.Find("NumericUpDownHeight", true)[0]).Value = 45;
                selector.Focus();
                Application.DoEvents();
                Assert.Equal(new Size(120, 45), selector.Value);
                Assert.Equal("120x45", selector.Text);

                selector.Text = "64x32";
                form.ValidateChildren();
                Assert.Equal(new Size(64, 32), selector.Value);

                // "64 by 32" is not in WxH form, so the assert expects the text to go back to the
                // last good size, 64x32.
                selector.Text = "64 by 32";
                form.ValidateChildren();
                Assert.Equal("64x32", selector.Text);
            }
        }
    }
}
