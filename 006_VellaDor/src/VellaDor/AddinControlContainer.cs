/*
 * Hosts one Windows Forms control inside a UserControl exposed to COM with a dual class interface
 * and a fixed ProgId; the hosted control is swapped in through User_Control.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VellaDor
{
    [ClassInterface(ClassInterfaceType.AutoDual),
    ProgId("VellaDor.AddinControlContainer")]
    public class AddinControlContainer : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Control user_control;

        public AddinControlContainer()
            : base()
        {
            InitializeComponent(); 
        }

        /// <summary>
        /// Controls is emptied before the base dispose, so the hosted control is not disposed with
        /// the container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.Controls.Clear();
            user_control = null;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AddinControlContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AddinControlContainer";
            this.Size = new Size(342, 146);
            this.Paint += new PaintEventHandler(this.OnUserControlPaint);
            this.ResumeLayout(false);
        }

        public Control User_Control
        {
            get { return user_control; }
            // Replaces any earlier child, docks the new one left and repaints; value must not be
            // null.
            set
            {
                user_control = value;
                this.Controls.Clear();
                this.Controls.Add(user_control);
                user_control.Location = new Point(0, 0);
                user_control.Dock = DockStyle.Left;
                this.Refresh();
            }
        }

        void OnUserControlPaint(object sender, PaintEventArgs e)
        {
        }
    }
}
