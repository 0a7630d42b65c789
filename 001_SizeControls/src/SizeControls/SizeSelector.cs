/*
 * Combines an editable combo box, whose text reads WIDTHxHEIGHT, with a borderless popup form that
 * hosts a SizeUserControl, and that picker holds the actual Size value. Opening the drop-down
 * shows the popup just below the box instead of the native list. When the picker loses focus, the
 * popup hides and the text is rewritten from the picker. Typed text is checked by a regex on
 * validation and parsed through SetText, so the value always lives in the picker and the text is
 * regenerated from it after each change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.ComponentModel;

namespace SizeControls
{
    public class SizeSelector : ComboBox
    {
        private Form dropDownForm;
        private SizeUserControl SizePicker;
        private int dropDownHeight;

        private System.ComponentModel.IContainer components;
        public SizeSelector()
        {
            InitializeComponent();

            this.SizePicker = new SizeUserControl();
            // The picker must exist before this call, because the text is built from its value,
            // which gives "0x0" at first.
            SizePicker_ShowSize();

            // this is not a dropdown list
            this.DropDownStyle = ComboBoxStyle.DropDown;

            // create a popup window for displaying the size picker
            this.dropDownForm = new Form();
            // Manual placement lets PopUp's Location take effect; with no border and no taskbar
            // entry, the form behaves like a drop-down panel.
            this.dropDownForm.StartPosition = FormStartPosition.Manual;
            this.dropDownForm.FormBorderStyle = FormBorderStyle.None;
            this.dropDownForm.Hide();
            this.dropDownForm.ShowInTaskbar = false;

            // setup the dimensions of the window according to the size of the size picker
            this.dropDownForm.Height = this.SizePicker.Height;
            this.dropDownForm.Width = this.SizePicker.Width;
            // Docking is set after the form has been sized from the picker, so the picker fills
            // exactly that area.
            this.SizePicker.Dock = DockStyle.Fill;

            // configure component events
            this.SizePicker.LostFocus += new EventHandler(SizePicker_LostFocus);
            this.SizePicker.ValueChanged += new EventHandler(SizePicker_ValueChanged);

            // add the size picker to the pop up window
            this.dropDownForm.Controls.Add(this.SizePicker);

            this.dropDownHeight = this.DropDownHeight;
            // A one-pixel native list keeps the built-in drop-down from showing content over the
            // popup form.
            this.DropDownHeight = 1;
        }

        public Object Value
        {
            get
            {
                return SizePicker.Value;
            }

            set
            {
                SizePicker.Value = value;
                SizePicker_ShowSize();
            }
        }

        public void SetText(string value)
        {
            try
            {
                string[] separator;
                string[] sizes;
                int width;
                int height;

                separator = new string[1];
                separator[0] = "x";

                // For example, "640x480" gives ["640","480"], while "x480" gives only ["480"], so
                // sizes[1] throws and the catch falls back to 0x0.
                sizes = value.Split(separator, StringSplitOptions.RemoveEmptyEntries);

                width = int.Parse(sizes[0]);
                height = int.Parse(sizes[1]);

                SizePicker.Value = new Size(width, height);
            }
            catch (System.Exception)
            {
                // Any failure resets to 0x0: a missing part, an int.Parse overflow, or the
                // picker's spinners rejecting a number above 99999.
                SizePicker.Value = new Size();
            }
            finally
            {
                // show the user that something happened
                SizePicker_ShowSize();
            }

        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            if (!this.dropDownForm.Visible)
            {
                this.PopUp();
            }
            // The built-in list is closed right after opening, so only the popup form stays
            // visible.
            this.DroppedDown = false;
        }

        private void PopUp()
        {
            Point pt = this.PointToScreen(Point.Empty);
            // For example, a box at screen (100,200) that is 21 pixels tall puts the popup at
            // (100,221).
            pt.Y += this.Height;
            this.dropDownForm.Location = pt;
            this.dropDownForm.Show();
        }

        /// <summary>
        /// The picker raises LostFocus only when focus leaves the whole picker, not when it moves
        /// between its two spinners.
        /// </summary>
        private void SizePicker_LostFocus(object sender, EventArgs e)
        {
            this.dropDownForm.Hide();

            SizePicker_ShowSize();
        }

        private void SizePicker_ValueChanged(Object sender, EventArgs e)
        {
            OnValueChanged(new EventArgs());
        }

        protected virtual void OnValueChanged(EventArgs eventargs)
        {
        }

        private void SizePicker_ShowSize()
        {
            Size value = (Size) SizePicker.Value;
            string valueAsString = value.Width + "x" + value.Height;
            this.Text = valueAsString;
        }


        protected override void OnValidating(CancelEventArgs e)
        {
            string sentText;
            string pattern;

            sentText = this.Text;
            // Only digits, a lowercase x and more digits, with nothing else; "640 x 480" fails the
            // check.
            pattern = @"^(?<Width>[0-9]+)x(?<Height>[0-9]+)$";
            Regex regEx = new Regex(pattern);

            if (regEx.IsMatch(sentText))
            {
                SetText(sentText);
                base.OnValidating(e);
            }
            else
            {
                // since the value is not of the right format cancel the event
                e.Cancel = true;
                // Cancelling keeps focus in the box and restores the text of the last accepted
                // size.
                SizePicker_ShowSize();
            }
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

        }
        #endregion
    }
}
