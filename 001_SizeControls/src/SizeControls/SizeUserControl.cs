/*
 * A small panel with two labelled NumericUpDown spinners, for width and height, that edit a
 * System.Drawing.Size. The Value getter reads the spinners directly, while the value field is a
 * copy that the setter and the spinner handlers keep in step, and refreshValue pushes that field
 * into the spinners. Each spinner change updates one part of the field and raises ValueChanged.
 * When focus leaves the whole control, this is reported as the control's own LostFocus, which
 * SizeSelector uses to close its popup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace SizeControls
{
    public class SizeUserControl : System.Windows.Forms.UserControl
    {
        private Size value;
        private EventHandler _ValueChanged;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel layoutPanel;
        private System.Windows.Forms.Label LAbelWidth;
        private System.Windows.Forms.Label LabelHeight;
        private System.Windows.Forms.NumericUpDown NumericUpDownHeight;
        private System.Windows.Forms.NumericUpDown NumericUpDownWidth;


        // interface

        public SizeUserControl()
        {
            InitializeComponent();

            // localize strings
            LabelHeight.Text=ExcelEntriesDefinitionSetting.ExcelEntriesDefinitionForm.rm.GetString("Height", ExcelEntriesDefinitionSetting.ExcelEntriesDefinitionForm.culture);
            LAbelWidth.Text=ExcelEntriesDefinitionSetting.ExcelEntriesDefinitionForm.rm.GetString("Width", ExcelEntriesDefinitionSetting.ExcelEntriesDefinitionForm.culture);

            value = new Size();
            refreshValue();

            // Every child of the layout panel, labels included, reports focus loss to the shared
            // handler.
            foreach (Control c in layoutPanel.Controls)
            {
                c.LostFocus += new EventHandler(Control_LostFocus);
            } 
        }


        public Object Value
        {
            get
            {
                // The result comes from the spinners, not from the value field, and is limited to
                // their range of 0 to 99999.
                int height = (int) Convert.ToInt32(NumericUpDownHeight.Value);
                int width = (int) Convert.ToInt32(NumericUpDownWidth.Value);

                Size value = new Size(width, height);

                return value;
            }

            set
            {
                // Only an exact Size passes; null is allowed and becomes a zero size.
                if ((value != null) && 
                    (!value.GetType().Equals(typeof(Size))))
                {
                    throw new System.InvalidCastException("Value sent is not a size object");
                }

                // much of the code is meant to protect against nulls and other fun
                // objects
                if (value == null)
                {
                    // empty size just setups a zero size
                    this.value = new Size();
                }
                else
                {
                    // cast has already been validated.
                    this.value = (Size) value;
                }

                // Spinners that change fire their ValueChanged handlers, so going from 0x0 to
                // 640x480 raises ValueChanged twice, height first. A number outside 0 to 99999
                // makes the NumericUpDown throw.
                refreshValue();
            }
        }

        private void Control_LostFocus(Object sender, EventArgs e)
        {
            // Moving from the width spinner to the height spinner leaves ContainsFocus true, so no
            // event is raised then.
            if (this.ContainsFocus == false)
            {
                this.OnLostFocus(new EventArgs());
            }
        }

        private void refreshValue()
        {
            if (value.IsEmpty)
            {
                NumericUpDownHeight.Value = 0;
                NumericUpDownWidth.Value = 0;
            }
            else
            {
                NumericUpDownHeight.Value = value.Height;
                NumericUpDownWidth.Value = value.Width;
            }
        }

        public event EventHandler ValueChanged
        {
            // Adding and removing handlers lock the instance, so concurrent subscriptions do not
            // lose each other's delegates.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this._ValueChanged = (EventHandler)Delegate.Combine( this._ValueChanged, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this._ValueChanged = (EventHandler)Delegate.Remove(this._ValueChanged, value);
            }
        }

        private void OnValueChanged(Object sender, EventArgs e)
        {
            if (this._ValueChanged != null)
            {
                this._ValueChanged(sender, e);
            }
        }

        private void NumericUpDownHeight_ValueChanged(object sender, EventArgs e)
        {
            // Only the height part of the field changes, and the event's sender is this control,
            // not the spinner.
            value.Height = Convert.ToInt32(NumericUpDownHeight.Value);
            OnValueChanged(this, new EventArgs());

        }

        private void NumericUpDownWidth_ValueChanged(object sender, EventArgs e)
        {
            value.Width = Convert.ToInt32(NumericUpDownWidth.Value);
            OnValueChanged(this, new EventArgs());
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
            this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.NumericUpDownWidth = new System.Windows.Forms.NumericUpDown();
            this.LAbelWidth = new System.Windows.Forms.Label();
            this.LabelHeight = new System.Windows.Forms.Label();
            this.NumericUpDownHeight = new System.Windows.Forms.NumericUpDown();
            this.layoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutPanel
            // 
            this.layoutPanel.ColumnCount = 2;
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanel.Controls.Add(this.NumericUpDownWidth, 1, 0);
            this.layoutPanel.Controls.Add(this.LAbelWidth, 0, 0);
            this.layoutPanel.Controls.Add(this.LabelHeight, 0, 1);
            this.layoutPanel.Controls.Add(this.NumericUpDownHeight, 1, 1);
            this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanel.Location = new System.Drawing.Point(0, 0);
            this.layoutPanel.Name = "layoutPanel";
            this.layoutPanel.RowCount = 3;
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanel.Size = new System.Drawing.Size(132, 53);
            this.layoutPanel.TabIndex = 0;
            // 
            // NumericUpDownWidth
            // 
            this.NumericUpDownWidth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NumericUpDownWidth.Location = new System.Drawing.Point(53, 3);
            this.NumericUpDownWidth.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.NumericUpDownWidth.Name = "NumericUpDownWidth";
            this.NumericUpDownWidth.Size = new System.Drawing.Size(76, 20);
            this.NumericUpDownWidth.TabIndex = 3;
            this.NumericUpDownWidth.ValueChanged += new System.EventHandler(this.NumericUpDownWidth_ValueChanged);
            // 
            // LAbelWidth
            // 
            this.LAbelWidth.AutoSize = true;
            this.LAbelWidth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LAbelWidth.Location = new System.Drawing.Point(3, 0);
            this.LAbelWidth.Name = "LAbelWidth";
            this.LAbelWidth.Size = new System.Drawing.Size(44, 25);
            this.LAbelWidth.TabIndex = 1;
            this.LAbelWidth.Text = "Width";
            this.LAbelWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelHeight
            // 
            this.LabelHeight.AutoSize = true;
            this.LabelHeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelHeight.Location = new System.Drawing.Point(3, 25);
            this.LabelHeight.Name = "LabelHeight";
            this.LabelHeight.Size = new System.Drawing.Size(44, 25);
            this.LabelHeight.TabIndex = 0;
            this.LabelHeight.Text = "Height";
            this.LabelHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NumericUpDownHeight
            // 
            this.NumericUpDownHeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NumericUpDownHeight.Location = new System.Drawing.Point(53, 28);
            this.NumericUpDownHeight.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.NumericUpDownHeight.Name = "NumericUpDownHeight";
            this.NumericUpDownHeight.Size = new System.Drawing.Size(76, 20);
            this.NumericUpDownHeight.TabIndex = 2;
            this.NumericUpDownHeight.ValueChanged += new System.EventHandler(this.NumericUpDownHeight_ValueChanged);
            // 
            // SizeUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.layoutPanel);
            this.Name = "SizeUserControl";
            this.Size = new System.Drawing.Size(132, 53);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownHeight)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
