/*
 * A WinForms user control that shows an editable user name, a read-only structure name and
 * read-only text, and passes clicks on its one button to whoever subscribes. The constructor
 * builds the layout, replaces the captions with localized strings from IGManager, then fills the
 * fields from its arguments. The owner subscribes to AnalyzeButton_Clicked and UserName_Changed,
 * and reads Id and UserName back from the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TelmeNix.Forms.InfoControls
{
    public partial class UnanalyzeStructureUserControl : UserControl
    {
        /// <summary>
        /// Set once from the constructor's sid and only read back through Id.
        /// </summary>
        int id;

        IContainer components = null;
        Button analyzeBtn;
        GroupBox swGroupBox;
        GroupBox textGroupBox;
        GroupBox analyzeUserControl;
        RichTextBox textBox;
        TableLayoutPanel mainTableLayoutPanel;
        TableLayoutPanel swTableLayoutPanel;
        TextBox swTextBox;
        TextBox userNameTextBox;
        TableLayoutPanel textTableLayoutPanel;

        #region Конструктор.
        /// <summary>
        /// Конструктор.
        /// </summary>
        public UnanalyzeStructureUserControl(int sid, string userName,
            string swName, string text)
        {
            InitializeComponent();

            // The localized captions overwrite the defaults set in InitializeComponent, so these
            // lines must run after it.
            analyzeUserControl.Text = IGManager.Strings.GetString("AnalyzeStructure", IGManager.Culture);
            swGroupBox.Text = IGManager.Strings.GetString("Structure", IGManager.Culture);
            textGroupBox.Text = IGManager.Strings.GetString("Text", IGManager.Culture);
            analyzeBtn.Text = IGManager.Strings.GetString("Analyze", IGManager.Culture);

            id = sid;
            userNameTextBox.Text = userName;
            swTextBox.Text = swName;
            textBox.Text = text;

            // Starts with focus on the read-only structure box; SelectFstTxtBox moves it to the
            // user name box.
            swTextBox.Select();
        }
        #endregion

        #region Свойства.
        /// <summary>
        /// Возвращает ID.
        /// </summary>
        public int Id
        {
            get
            {
                return id;
            }
        }


        /// <summary>
        /// Возвращает имя пользователя.
        /// </summary>
        public string UserName
        {
            get 
            {
                // Reads the box's current text, so it reflects any edits the user has made.
                return userNameTextBox.Text;
            }
        }
        #endregion

        #region События.
        public event EventHandler AnalyzeButton_Clicked;
        void OnAnalyzeButtonClicked(object sender, EventArgs e)
        {
            // The event is null when nobody subscribes, so the check avoids a
            // NullReferenceException.
            if (AnalyzeButton_Clicked != null)
                AnalyzeButton_Clicked(sender, e);
        }


        /// <summary>
        /// Raised when the user name box validates (the user leaves it).
        /// </summary>
        public event EventHandler UserName_Changed;
        /// <summary>
        /// This is wired to userNameTextBox.Validated, so it fires when focus leaves the box after
        /// validation, not on each keystroke.
        /// </summary>
        void OnUserNameChanged(object sender, EventArgs e)
        {
            if (UserName_Changed != null)
                UserName_Changed(sender, e);
        }
        #endregion

        #region Прочее.
        void analyzeBtn_Click(object sender, EventArgs e)
        {
            // Passes this control, not the button, as the sender, so handlers can read Id and
            // UserName from it.
            OnAnalyzeButtonClicked(this, e);
        }


        public void SelectFstTxtBox()
        {
            GlobalControlFunctions.SelectField(userNameTextBox);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks the user name, structure and text group boxes in rows 0, 1 and 2. In the text
        /// area, the button sits in a 70-pixel first column, and the rich text box spans both
        /// columns below it.
        /// </summary>
        void InitializeComponent()
        {
            mainTableLayoutPanel = new TableLayoutPanel();
            swGroupBox = new GroupBox();
            swTableLayoutPanel = new TableLayoutPanel();
            swTextBox = new TextBox();
            analyzeUserControl = new GroupBox();
            userNameTextBox = new TextBox();
            textGroupBox = new GroupBox();
            textTableLayoutPanel = new TableLayoutPanel();
            analyzeBtn = new Button();
            textBox = new RichTextBox();
            mainTableLayoutPanel.SuspendLayout();
            swGroupBox.SuspendLayout();
            swTableLayoutPanel.SuspendLayout();
            analyzeUserControl.SuspendLayout();
            textGroupBox.SuspendLayout();
            textTableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // mainTableLayoutPanel
            // 
            mainTableLayoutPanel.AutoScroll = true;
            mainTableLayoutPanel.ColumnCount = 1;
            mainTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            mainTableLayoutPanel.Controls.Add(swGroupBox, 0, 1);
            mainTableLayoutPanel.Controls.Add(analyzeUserControl, 0, 0);
            mainTableLayoutPanel.Controls.Add(textGroupBox, 0, 2);
            mainTableLayoutPanel.Dock = DockStyle.Fill;
            mainTableLayoutPanel.Location = new Point(0, 0);
            mainTableLayoutPanel.Name = "mainTableLayoutPanel";
            mainTableLayoutPanel.RowCount = 3;
            mainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            mainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            mainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            mainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            mainTableLayoutPanel.Size = new Size(285, 335);
            mainTableLayoutPanel.TabIndex = 1;
            // 
            // swGroupBox
            // 
            swGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            swGroupBox.Controls.Add(swTableLayoutPanel);
            swGroupBox.Location = new Point(3, 53);
            swGroupBox.Name = "swGroupBox";
            swGroupBox.Size = new Size(279, 44);
            swGroupBox.TabIndex = 8;
            swGroupBox.TabStop = false;
            swGroupBox.Text = "Structure";
            // 
            // swTableLayoutPanel
            // 
            swTableLayoutPanel.ColumnCount = 1;
            swTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            swTableLayoutPanel.Controls.Add(swTextBox, 0, 0);
            swTableLayoutPanel.Dock = DockStyle.Fill;
            swTableLayoutPanel.Location = new Point(3, 16);
            swTableLayoutPanel.Name = "swTableLayoutPanel";
            swTableLayoutPanel.RowCount = 1;
            swTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            swTableLayoutPanel.Size = new Size(273, 25);
            swTableLayoutPanel.TabIndex = 0;
            // 
            // swTextBox
            // 
            swTextBox.BackColor = SystemColors.Menu;
            swTextBox.Dock = DockStyle.Fill;
            swTextBox.Location = new Point(3, 3);
            swTextBox.Name = "swTextBox";
            swTextBox.ReadOnly = true;
            swTextBox.Size = new Size(267, 20);
            swTextBox.TabIndex = 1;
            // 
            // analyzeUserControl
            // 
            analyzeUserControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            analyzeUserControl.Controls.Add(userNameTextBox);
            analyzeUserControl.Location = new Point(3, 3);
            analyzeUserControl.Name = "analyzeUserControl";
            analyzeUserControl.Size = new Size(279, 44);
            analyzeUserControl.TabIndex = 7;
            analyzeUserControl.TabStop = false;
            analyzeUserControl.Text = "User";
            // 
            // userNameTextBox
            // 
            userNameTextBox.Dock = DockStyle.Top;
            userNameTextBox.Location = new Point(3, 16);
            userNameTextBox.Name = "userNameTextBox";
            userNameTextBox.Size = new Size(273, 20);
            userNameTextBox.TabIndex = 0;
            userNameTextBox.Validated += new EventHandler(OnUserNameChanged);
            // 
            // textGroupBox
            // 
            textGroupBox.Controls.Add(textTableLayoutPanel);
            textGroupBox.Dock = DockStyle.Fill;
            textGroupBox.Location = new Point(3, 103);
            textGroupBox.Name = "textGroupBox";
            textGroupBox.Size = new Size(279, 229);
            textGroupBox.TabIndex = 9;
            textGroupBox.TabStop = false;
            textGroupBox.Text = "Text";
            // 
            // textTableLayoutPanel
            // 
            textTableLayoutPanel.ColumnCount = 2;
            textTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            textTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            textTableLayoutPanel.Controls.Add(analyzeBtn, 0, 0);
            textTableLayoutPanel.Controls.Add(textBox, 0, 1);
            textTableLayoutPanel.Dock = DockStyle.Fill;
            textTableLayoutPanel.Location = new Point(3, 16);
            textTableLayoutPanel.Name = "textTableLayoutPanel";
            textTableLayoutPanel.RowCount = 2;
            textTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            textTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            textTableLayoutPanel.Size = new Size(273, 210);
            textTableLayoutPanel.TabIndex = 0;
            // 
            // analyzeBtn
            // 
            analyzeBtn.Dock = DockStyle.Fill;
            analyzeBtn.Location = new Point(3, 3);
            analyzeBtn.Name = "analyzeBtn";
            analyzeBtn.Size = new Size(64, 22);
            analyzeBtn.TabIndex = 0;
            analyzeBtn.Text = "Analyze";
            analyzeBtn.UseVisualStyleBackColor = true;
            analyzeBtn.Click += new EventHandler(analyzeBtn_Click);
            // 
            // textBox
            // 
            textBox.BackColor = SystemColors.Window;
            textTableLayoutPanel.SetColumnSpan(textBox, 2);
            textBox.Dock = DockStyle.Fill;
            textBox.Location = new Point(3, 31);
            textBox.Name = "textBox";
            textBox.ReadOnly = true;
            textBox.Size = new Size(267, 176);
            textBox.TabIndex = 1;
            textBox.Text = string.Empty;
            // 
            // UnanalyzeStructureUserControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mainTableLayoutPanel);
            Name = "UnanalyzeStructureUserControl";
            Size = new Size(285, 335);
            mainTableLayoutPanel.ResumeLayout(false);
            swGroupBox.ResumeLayout(false);
            swTableLayoutPanel.ResumeLayout(false);
            swTableLayoutPanel.PerformLayout();
            analyzeUserControl.ResumeLayout(false);
            analyzeUserControl.PerformLayout();
            textGroupBox.ResumeLayout(false);
            textTableLayoutPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
