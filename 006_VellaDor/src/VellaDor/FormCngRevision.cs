/*
 * Fixed dialog with no control box that shows a wait message and closes itself when its timer
 * fires. The timer starts only once the form is shown, so the wait is counted from display, not
 * from construction.
 */
using System;
using System.Windows.Forms;

namespace VellaDor
{
    /// <summary>
    /// Wait dialog shown while the add-in switches drawings: it stays up for the given time
    /// (milliseconds, from IGManager.GetWaitingTimeForGC) and then closes itself.
    /// </summary>
    public class FormCngRevision : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.Timer timer;

        public FormCngRevision(int waitingTime)
        {
            InitializeComponent();
            // A WinForms timer interval must be at least 1, so a zero or negative wait becomes 1
            // ms.
            timer.Interval = Math.Max(1, waitingTime);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The timer was registered in components, so disposing components also releases
                // the timer.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label.Name = "label";
            this.label.Text = "Please wait...";
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.OnTimerTick);
            // 
            // FormCngRevision
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(240, 60);
            this.ControlBox = false;
            this.Controls.Add(this.label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormCngRevision";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Changing revision";
            this.Shown += new System.EventHandler(this.OnShown);
            this.ResumeLayout(false);
        }

        private void OnShown(object sender, EventArgs e)
        {
            timer.Start();
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            // The timer is stopped first so it cannot tick a second time while the form is
            // closing.
            timer.Stop();
            this.Close();
        }
    }
}
