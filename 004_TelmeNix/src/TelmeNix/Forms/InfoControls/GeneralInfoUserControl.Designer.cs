namespace TelmeNix.Forms.InfoControls
{
    partial class GeneralInfoUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelGI = new System.Windows.Forms.TableLayoutPanel();
            this.txtTemplateName = new System.Windows.Forms.TextBox();
            this.labelTemplateName = new System.Windows.Forms.Label();
            this.txt_Cat_Name = new System.Windows.Forms.TextBox();
            this.groupBoxMoreInfo = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelMoreInfo = new System.Windows.Forms.TableLayoutPanel();
            this.buttonLoadPicture = new System.Windows.Forms.Button();
            this.txt_Pic_Path = new System.Windows.Forms.TextBox();
            this.pictureBoxPicture = new System.Windows.Forms.PictureBox();
            this.buttonClearPic = new System.Windows.Forms.Button();
            this.labelCustomerName = new System.Windows.Forms.Label();
            this.txt_Order_No = new System.Windows.Forms.TextBox();
            this.labelOrderNo = new System.Windows.Forms.Label();
            this.labelItemNO = new System.Windows.Forms.Label();
            this.txt_Item_No = new System.Windows.Forms.TextBox();
            this.labelRE = new System.Windows.Forms.Label();
            this.txt_RE = new System.Windows.Forms.TextBox();
            this.labelCatNO = new System.Windows.Forms.Label();
            this.txt_Cat_No = new System.Windows.Forms.TextBox();
            this.labelDrgNo = new System.Windows.Forms.Label();
            this.txt_Drg_No = new System.Windows.Forms.TextBox();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelItemDescription = new System.Windows.Forms.Label();
            this.txt_Version = new System.Windows.Forms.TextBox();
            this.rtxt_Item_Description = new System.Windows.Forms.RichTextBox();
            this.groupBox_GI = new System.Windows.Forms.GroupBox();
            this.panelGI = new System.Windows.Forms.Panel();
            this.openPictureDialog = new System.Windows.Forms.OpenFileDialog();
            this.tableLayoutPanelGI.SuspendLayout();
            this.groupBoxMoreInfo.SuspendLayout();
            this.tableLayoutPanelMoreInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPicture)).BeginInit();
            this.groupBox_GI.SuspendLayout();
            this.panelGI.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelGI
            // 
            this.tableLayoutPanelGI.AutoScroll = true;
            this.tableLayoutPanelGI.ColumnCount = 2;
            this.tableLayoutPanelGI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanelGI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelGI.Controls.Add(this.txtTemplateName, 1, 0);
            this.tableLayoutPanelGI.Controls.Add(this.labelTemplateName, 0, 0);
            this.tableLayoutPanelGI.Controls.Add(this.txt_Cat_Name, 1, 8);
            this.tableLayoutPanelGI.Controls.Add(this.groupBoxMoreInfo, 0, 9);
            this.tableLayoutPanelGI.Controls.Add(this.labelCustomerName, 0, 8);
            this.tableLayoutPanelGI.Controls.Add(this.txt_Order_No, 1, 7);
            this.tableLayoutPanelGI.Controls.Add(this.labelOrderNo, 0, 7);
            this.tableLayoutPanelGI.Controls.Add(this.labelItemNO, 0, 1);
            this.tableLayoutPanelGI.Controls.Add(this.txt_Item_No, 1, 1);
            this.tableLayoutPanelGI.Controls.Add(this.labelRE, 0, 2);
            this.tableLayoutPanelGI.Controls.Add(this.txt_RE, 1, 2);
            this.tableLayoutPanelGI.Controls.Add(this.labelCatNO, 0, 3);
            this.tableLayoutPanelGI.Controls.Add(this.txt_Cat_No, 1, 3);
            this.tableLayoutPanelGI.Controls.Add(this.labelDrgNo, 0, 4);
            this.tableLayoutPanelGI.Controls.Add(this.txt_Drg_No, 1, 4);
            this.tableLayoutPanelGI.Controls.Add(this.labelVersion, 0, 5);
            this.tableLayoutPanelGI.Controls.Add(this.labelItemDescription, 0, 6);
            this.tableLayoutPanelGI.Controls.Add(this.txt_Version, 1, 5);
            this.tableLayoutPanelGI.Controls.Add(this.rtxt_Item_Description, 1, 6);
            this.tableLayoutPanelGI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelGI.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelGI.Name = "tableLayoutPanelGI";
            this.tableLayoutPanelGI.RowCount = 10;
            this.tableLayoutPanelGI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelGI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelGI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelGI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelGI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelGI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelGI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanelGI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelGI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelGI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelGI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelGI.Size = new System.Drawing.Size(253, 560);
            this.tableLayoutPanelGI.TabIndex = 1;
            // 
            // txtTemplateName
            // 
            this.txtTemplateName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTemplateName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtTemplateName.Location = new System.Drawing.Point(109, 3);
            this.txtTemplateName.Name = "txtTemplateName";
            this.txtTemplateName.Size = new System.Drawing.Size(141, 21);
            this.txtTemplateName.TabIndex = 25;
            this.txtTemplateName.Validated += new System.EventHandler(this.txt_Template_Name_Validated);
            // 
            // labelTemplateName
            // 
            this.labelTemplateName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelTemplateName.AutoSize = true;
            this.labelTemplateName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.labelTemplateName.Location = new System.Drawing.Point(3, 7);
            this.labelTemplateName.Name = "labelTemplateName";
            this.labelTemplateName.Size = new System.Drawing.Size(96, 15);
            this.labelTemplateName.TabIndex = 24;
            this.labelTemplateName.Text = "Template Name";
            this.labelTemplateName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_Cat_Name
            // 
            this.txt_Cat_Name.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_Cat_Name.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txt_Cat_Name.Location = new System.Drawing.Point(109, 273);
            this.txt_Cat_Name.Name = "txt_Cat_Name";
            this.txt_Cat_Name.Size = new System.Drawing.Size(141, 21);
            this.txt_Cat_Name.TabIndex = 20;
            this.txt_Cat_Name.Validated += new System.EventHandler(this.txt_Cat_Name_Validated);
            // 
            // groupBoxMoreInfo
            // 
            this.groupBoxMoreInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelGI.SetColumnSpan(this.groupBoxMoreInfo, 2);
            this.groupBoxMoreInfo.Controls.Add(this.tableLayoutPanelMoreInfo);
            this.groupBoxMoreInfo.Location = new System.Drawing.Point(5, 305);
            this.groupBoxMoreInfo.Margin = new System.Windows.Forms.Padding(5);
            this.groupBoxMoreInfo.Name = "groupBoxMoreInfo";
            this.groupBoxMoreInfo.Size = new System.Drawing.Size(243, 250);
            this.groupBoxMoreInfo.TabIndex = 23;
            this.groupBoxMoreInfo.TabStop = false;
            this.groupBoxMoreInfo.Text = "More Info";
            // 
            // tableLayoutPanelMoreInfo
            // 
            this.tableLayoutPanelMoreInfo.ColumnCount = 3;
            this.tableLayoutPanelMoreInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMoreInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelMoreInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelMoreInfo.Controls.Add(this.buttonLoadPicture, 2, 0);
            this.tableLayoutPanelMoreInfo.Controls.Add(this.txt_Pic_Path, 0, 0);
            this.tableLayoutPanelMoreInfo.Controls.Add(this.pictureBoxPicture, 0, 1);
            this.tableLayoutPanelMoreInfo.Controls.Add(this.buttonClearPic, 1, 0);
            this.tableLayoutPanelMoreInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMoreInfo.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelMoreInfo.Name = "tableLayoutPanelMoreInfo";
            this.tableLayoutPanelMoreInfo.RowCount = 2;
            this.tableLayoutPanelMoreInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelMoreInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMoreInfo.Size = new System.Drawing.Size(237, 231);
            this.tableLayoutPanelMoreInfo.TabIndex = 0;
            // 
            // buttonLoadPicture
            // 
            this.buttonLoadPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonLoadPicture.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.buttonLoadPicture.Location = new System.Drawing.Point(189, 2);
            this.buttonLoadPicture.Margin = new System.Windows.Forms.Padding(2);
            this.buttonLoadPicture.Name = "buttonLoadPicture";
            this.buttonLoadPicture.Size = new System.Drawing.Size(46, 24);
            this.buttonLoadPicture.TabIndex = 27;
            this.buttonLoadPicture.Text = "Browse";
            this.buttonLoadPicture.UseVisualStyleBackColor = true;
            this.buttonLoadPicture.Click += new System.EventHandler(this.btn_Load_Picture_Click);
            // 
            // txt_Pic_Path
            // 
            this.txt_Pic_Path.BackColor = System.Drawing.Color.White;
            this.txt_Pic_Path.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_Pic_Path.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txt_Pic_Path.Location = new System.Drawing.Point(3, 3);
            this.txt_Pic_Path.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txt_Pic_Path.Name = "txt_Pic_Path";
            this.txt_Pic_Path.ReadOnly = true;
            this.txt_Pic_Path.Size = new System.Drawing.Size(154, 21);
            this.txt_Pic_Path.TabIndex = 25;
            // 
            // pictureBoxPicture
            // 
            this.pictureBoxPicture.BackColor = System.Drawing.Color.White;
            this.pictureBoxPicture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanelMoreInfo.SetColumnSpan(this.pictureBoxPicture, 3);
            this.pictureBoxPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxPicture.Location = new System.Drawing.Point(3, 31);
            this.pictureBoxPicture.Name = "pictureBoxPicture";
            this.pictureBoxPicture.Size = new System.Drawing.Size(231, 197);
            this.pictureBoxPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxPicture.TabIndex = 24;
            this.pictureBoxPicture.TabStop = false;
            // 
            // buttonClearPic
            // 
            this.buttonClearPic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonClearPic.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.buttonClearPic.Location = new System.Drawing.Point(159, 2);
            this.buttonClearPic.Margin = new System.Windows.Forms.Padding(2);
            this.buttonClearPic.Name = "buttonClearPic";
            this.buttonClearPic.Size = new System.Drawing.Size(26, 24);
            this.buttonClearPic.TabIndex = 26;
            this.buttonClearPic.Text = "...";
            this.buttonClearPic.UseVisualStyleBackColor = true;
            this.buttonClearPic.Click += new System.EventHandler(this.btn_Clear_Pic_Click);
            // 
            // labelCustomerName
            // 
            this.labelCustomerName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelCustomerName.AutoSize = true;
            this.labelCustomerName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.labelCustomerName.Location = new System.Drawing.Point(3, 277);
            this.labelCustomerName.Name = "labelCustomerName";
            this.labelCustomerName.Size = new System.Drawing.Size(97, 15);
            this.labelCustomerName.TabIndex = 19;
            this.labelCustomerName.Text = "Customer Name";
            this.labelCustomerName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_Order_No
            // 
            this.txt_Order_No.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_Order_No.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txt_Order_No.Location = new System.Drawing.Point(109, 243);
            this.txt_Order_No.Name = "txt_Order_No";
            this.txt_Order_No.Size = new System.Drawing.Size(141, 21);
            this.txt_Order_No.TabIndex = 18;
            this.txt_Order_No.Validated += new System.EventHandler(this.txt_Order_No_Validated);
            // 
            // labelOrderNo
            // 
            this.labelOrderNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelOrderNo.AutoSize = true;
            this.labelOrderNo.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.labelOrderNo.Location = new System.Drawing.Point(3, 247);
            this.labelOrderNo.Name = "labelOrderNo";
            this.labelOrderNo.Size = new System.Drawing.Size(60, 15);
            this.labelOrderNo.TabIndex = 17;
            this.labelOrderNo.Text = "Order No";
            this.labelOrderNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelItemNO
            // 
            this.labelItemNO.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelItemNO.AutoSize = true;
            this.labelItemNO.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.labelItemNO.Location = new System.Drawing.Point(3, 37);
            this.labelItemNO.Name = "labelItemNO";
            this.labelItemNO.Size = new System.Drawing.Size(50, 15);
            this.labelItemNO.TabIndex = 0;
            this.labelItemNO.Text = "Item No";
            this.labelItemNO.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_Item_No
            // 
            this.txt_Item_No.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_Item_No.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txt_Item_No.Location = new System.Drawing.Point(109, 33);
            this.txt_Item_No.Name = "txt_Item_No";
            this.txt_Item_No.Size = new System.Drawing.Size(141, 21);
            this.txt_Item_No.TabIndex = 6;
            this.txt_Item_No.Validated += new System.EventHandler(this.txt_Item_No_Validated);
            // 
            // labelRE
            // 
            this.labelRE.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelRE.AutoSize = true;
            this.labelRE.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.labelRE.Location = new System.Drawing.Point(3, 67);
            this.labelRE.Name = "labelRE";
            this.labelRE.Size = new System.Drawing.Size(24, 15);
            this.labelRE.TabIndex = 7;
            this.labelRE.Text = "RE";
            this.labelRE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_RE
            // 
            this.txt_RE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_RE.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txt_RE.Location = new System.Drawing.Point(109, 63);
            this.txt_RE.Name = "txt_RE";
            this.txt_RE.Size = new System.Drawing.Size(141, 21);
            this.txt_RE.TabIndex = 8;
            this.txt_RE.Validated += new System.EventHandler(this.txt_RE_Validated);
            // 
            // labelCatNO
            // 
            this.labelCatNO.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelCatNO.AutoSize = true;
            this.labelCatNO.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.labelCatNO.Location = new System.Drawing.Point(3, 97);
            this.labelCatNO.Name = "labelCatNO";
            this.labelCatNO.Size = new System.Drawing.Size(47, 15);
            this.labelCatNO.TabIndex = 9;
            this.labelCatNO.Text = "Cat No";
            this.labelCatNO.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_Cat_No
            // 
            this.txt_Cat_No.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_Cat_No.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txt_Cat_No.Location = new System.Drawing.Point(109, 93);
            this.txt_Cat_No.Name = "txt_Cat_No";
            this.txt_Cat_No.Size = new System.Drawing.Size(141, 21);
            this.txt_Cat_No.TabIndex = 10;
            this.txt_Cat_No.Validated += new System.EventHandler(this.txt_Cat_No_Validated);
            // 
            // labelDrgNo
            // 
            this.labelDrgNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelDrgNo.AutoSize = true;
            this.labelDrgNo.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.labelDrgNo.Location = new System.Drawing.Point(3, 127);
            this.labelDrgNo.Name = "labelDrgNo";
            this.labelDrgNo.Size = new System.Drawing.Size(49, 15);
            this.labelDrgNo.TabIndex = 11;
            this.labelDrgNo.Text = "Drg No";
            this.labelDrgNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_Drg_No
            // 
            this.txt_Drg_No.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_Drg_No.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txt_Drg_No.Location = new System.Drawing.Point(109, 123);
            this.txt_Drg_No.Name = "txt_Drg_No";
            this.txt_Drg_No.Size = new System.Drawing.Size(141, 21);
            this.txt_Drg_No.TabIndex = 12;
            this.txt_Drg_No.Validated += new System.EventHandler(this.txt_Drg_No_Validated);
            // 
            // labelVersion
            // 
            this.labelVersion.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelVersion.AutoSize = true;
            this.labelVersion.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.labelVersion.Location = new System.Drawing.Point(3, 157);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(48, 15);
            this.labelVersion.TabIndex = 13;
            this.labelVersion.Text = "Version";
            this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelItemDescription
            // 
            this.labelItemDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelItemDescription.AutoSize = true;
            this.labelItemDescription.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.labelItemDescription.Location = new System.Drawing.Point(3, 202);
            this.labelItemDescription.Name = "labelItemDescription";
            this.labelItemDescription.Size = new System.Drawing.Size(69, 15);
            this.labelItemDescription.TabIndex = 14;
            this.labelItemDescription.Text = "Description";
            this.labelItemDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_Version
            // 
            this.txt_Version.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_Version.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txt_Version.Location = new System.Drawing.Point(109, 153);
            this.txt_Version.Name = "txt_Version";
            this.txt_Version.Size = new System.Drawing.Size(141, 21);
            this.txt_Version.TabIndex = 15;
            this.txt_Version.Validated += new System.EventHandler(this.txt_Version_Validated);
            // 
            // rtxt_Item_Description
            // 
            this.rtxt_Item_Description.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtxt_Item_Description.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.rtxt_Item_Description.Location = new System.Drawing.Point(109, 183);
            this.rtxt_Item_Description.Name = "rtxt_Item_Description";
            this.rtxt_Item_Description.Size = new System.Drawing.Size(141, 54);
            this.rtxt_Item_Description.TabIndex = 16;
            this.rtxt_Item_Description.Text = "";
            this.rtxt_Item_Description.Validated += new System.EventHandler(this.rtxt_Item_Description_Validated);
            // 
            // groupBox_GI
            // 
            this.groupBox_GI.Controls.Add(this.panelGI);
            this.groupBox_GI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_GI.Location = new System.Drawing.Point(0, 0);
            this.groupBox_GI.Name = "groupBox_GI";
            this.groupBox_GI.Size = new System.Drawing.Size(259, 579);
            this.groupBox_GI.TabIndex = 2;
            this.groupBox_GI.TabStop = false;
            this.groupBox_GI.Text = "General Info";
            // 
            // panelGI
            // 
            this.panelGI.AutoScroll = true;
            this.panelGI.Controls.Add(this.tableLayoutPanelGI);
            this.panelGI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGI.Location = new System.Drawing.Point(3, 16);
            this.panelGI.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.panelGI.Name = "panelGI";
            this.panelGI.Size = new System.Drawing.Size(253, 560);
            this.panelGI.TabIndex = 2;
            // 
            // openPictureDialog
            // 
            this.openPictureDialog.FileName = "openPictureDialog";
            this.openPictureDialog.Filter = "Image Files|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
            this.openPictureDialog.Title = "Load Picture";
            // 
            // GeneralInfoUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.groupBox_GI);
            this.Name = "GeneralInfoUserControl";
            this.Size = new System.Drawing.Size(259, 579);
            this.tableLayoutPanelGI.ResumeLayout(false);
            this.tableLayoutPanelGI.PerformLayout();
            this.groupBoxMoreInfo.ResumeLayout(false);
            this.tableLayoutPanelMoreInfo.ResumeLayout(false);
            this.tableLayoutPanelMoreInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPicture)).EndInit();
            this.groupBox_GI.ResumeLayout(false);
            this.panelGI.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button buttonClearPic;
        private System.Windows.Forms.GroupBox groupBox_GI;
        private System.Windows.Forms.GroupBox groupBoxMoreInfo;
        private System.Windows.Forms.Label labelCatNO;
        private System.Windows.Forms.Label labelCustomerName;
        private System.Windows.Forms.Label labelItemDescription;
        private System.Windows.Forms.Label labelDrgNo;
        private System.Windows.Forms.Label labelItemNO;
        private System.Windows.Forms.Label labelOrderNo;
        private System.Windows.Forms.Label labelRE;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Panel panelGI;
        private System.Windows.Forms.PictureBox pictureBoxPicture;
        private System.Windows.Forms.RichTextBox rtxt_Item_Description;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMoreInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelGI;
        private System.Windows.Forms.TextBox txt_Cat_No;
        private System.Windows.Forms.TextBox txt_Cat_Name;
        private System.Windows.Forms.TextBox txt_Drg_No;
        private System.Windows.Forms.TextBox txt_Item_No;
        private System.Windows.Forms.TextBox txt_Order_No;
        private System.Windows.Forms.TextBox txt_Pic_Path;
        private System.Windows.Forms.TextBox txt_RE;
        private System.Windows.Forms.TextBox txt_Version;
        private System.Windows.Forms.OpenFileDialog openPictureDialog;
        private System.Windows.Forms.Button buttonLoadPicture;
        private System.Windows.Forms.TextBox txtTemplateName;
        private System.Windows.Forms.Label labelTemplateName;
    }
}
