using System.Windows.Forms;
using System.Drawing;

namespace TelmeNix.Forms
{
    /// <summary>
    /// コンテナフォーム
    /// </summary>
    public class ContainerForm : Form
    {
        //------------------------------------------------------------
        //Component Designer generated code
        //------------------------------------------------------------
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        //------------------------------------------------------------
        //Windows Form Designer generated code
        //------------------------------------------------------------
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ContainerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ContainerForm";
            this.ShowIcon = false;
            this.ResumeLayout(false);

        }
        #endregion

        //------------------------------------------------------------
        public ContainerForm(Control c)
        {
            // The control is resized by Dock Fill after it is added. The extra 10 and 20 pixels
            // leave room for the window frame around its original size.
            InitializeComponent();

            this.Height = c.Height + 10;
            this.Width = c.Width + 20;

            this.Controls.Add(c);
            // Dock is set after Add, so the control takes the form's client area and follows later
            // resizes.
            c.Dock = DockStyle.Fill;
        }
        //------------------------------------------------------------
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
