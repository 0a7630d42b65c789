namespace TelmeNix.Forms.InfoControls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using TelmeNix.Settings.Data_objects;

    public partial class MeasurementUserControl : System.Windows.Forms.UserControl
    {
        #region Designer variables
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnEnabled;
        private System.Windows.Forms.ComboBox cb_equip;
        private System.Windows.Forms.ComboBox cb_locX;
        private System.Windows.Forms.GroupBox gb_equip;
        private System.Windows.Forms.GroupBox gb_equipment;
        private System.Windows.Forms.GroupBox gb_location;
        private System.Windows.Forms.GroupBox gb_locY;
        private System.Windows.Forms.GroupBox gb_MeasResult;
        private System.Windows.Forms.GroupBox gb_name;
        private System.Windows.Forms.Label lbl_Locx;
        private System.Windows.Forms.Label lbl_Locy;
        private System.Windows.Forms.Label lbl_measResult;
        private System.Windows.Forms.NumericUpDown nupd_Appearance;
        private System.Windows.Forms.NumericUpDown nupd_locY;
        private System.Windows.Forms.Panel pan_inputTypes;
        private ComboBoxDoubleItems comboMeasurmentType;
        private TableLayoutPanel tlp_MainPage;
        private TableLayoutPanel tlp_location;
        private TableLayoutPanel tlp_measRes;
        private TableLayoutPanel tlp_hostInfo;
        private TextBox tb_sw_name;
        private TextBox tb_mst_name;
        #endregion

        #region Private Methods
        private void appearance_ValueChanged(object sender, System.EventArgs e)
        {
            this.RaiseAppearanceChanged(this, e);

        }

        private void equip_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (cb_equip.SelectedIndex != -1)
            {
                this.RaiseEquipmentChanged(this, e);
            }
        }

        private void btnEnabled_Click(object sender, System.EventArgs e)
        {
            if (btnEnabled.Text.Equals("Delete"))
            {
                this.SetContentEnabled(false);
                gb_name.Enabled = true;
                btnEnabled.Text = "Restore";
                this.RaisePickButton_Clicked(this, measId, false);
            }
            else
            {
                this.SetContentEnabled(true);
                btnEnabled.Text = "Delete";
                this.RaisePickButton_Clicked(this, measId, true);
            }
        }

        private void locX_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (cb_locX.SelectedIndex != -1)
            {
                this.RaiseLocXChanged(this, e);
            }
        }

        private void locY_SelectedValueChanged(object sender, System.EventArgs e)
        {
            this.RaiseLocYChanged(this, e);
        }

        private void measType_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (comboMeasurmentType.SelectedIndex != -1)
            {
                this.RaiseMeasurementType_Changed(this, measId,
                    comboMeasurmentType.Items[comboMeasurmentType.SelectedIndex].ToString());
            }
        }
        #endregion

        #region Protected Methods

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            this.Events.Dispose();
            base.Dispose(disposing);
        }
        #endregion
        #endregion

        #region Private Methods
        #region InitializeComponent
        private void InitializeComponent()
        {
            this.tlp_MainPage = new System.Windows.Forms.TableLayoutPanel();
            this.gb_location = new System.Windows.Forms.GroupBox();
            this.tlp_location = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_Locx = new System.Windows.Forms.Label();
            this.lbl_Locy = new System.Windows.Forms.Label();
            this.nupd_locY = new System.Windows.Forms.NumericUpDown();
            this.cb_locX = new System.Windows.Forms.ComboBox();
            this.gb_name = new System.Windows.Forms.GroupBox();
            this.tlp_hostInfo = new System.Windows.Forms.TableLayoutPanel();
            this.btnEnabled = new System.Windows.Forms.Button();
            this.tb_sw_name = new System.Windows.Forms.TextBox();
            this.gb_equip = new System.Windows.Forms.GroupBox();
            this.cb_equip = new System.Windows.Forms.ComboBox();
            this.gb_MeasResult = new System.Windows.Forms.GroupBox();
            this.tlp_measRes = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_measResult = new System.Windows.Forms.Label();
            this.pan_inputTypes = new System.Windows.Forms.Panel();
            this.gb_equipment = new System.Windows.Forms.GroupBox();
            this.nupd_Appearance = new System.Windows.Forms.NumericUpDown();
            this.gb_locY = new System.Windows.Forms.GroupBox();
            this.tb_mst_name = new System.Windows.Forms.TextBox();
            this.comboMeasurmentType = new ComboBoxDoubleItems();

            this.tlp_MainPage.SuspendLayout();
            this.gb_location.SuspendLayout();
            this.tlp_location.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupd_locY)).BeginInit();
            this.gb_equip.SuspendLayout();
            this.gb_MeasResult.SuspendLayout();
            this.tlp_measRes.SuspendLayout();
            this.gb_equipment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupd_Appearance)).BeginInit();
            this.gb_locY.SuspendLayout();
            this.gb_name.SuspendLayout();
            this.tlp_hostInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlp_MainPage
            // 
            this.tlp_MainPage.AutoScroll = true;
            this.tlp_MainPage.ColumnCount = 2;
            this.tlp_MainPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(
                                                    System.Windows.Forms.SizeType.Percent,50F));
            this.tlp_MainPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(
                                                    System.Windows.Forms.SizeType.Percent,50F));
            this.tlp_MainPage.Controls.Add(this.gb_name,0,1);
            this.tlp_MainPage.Controls.Add(this.gb_location,0,2);
            this.tlp_MainPage.Controls.Add(this.gb_equip,0,4);
            this.tlp_MainPage.Controls.Add(this.gb_MeasResult,0,5);
            this.tlp_MainPage.Controls.Add(this.gb_equipment,1,4);
            this.tlp_MainPage.Controls.Add(this.gb_locY,0,0);
            this.tlp_MainPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_MainPage.Location = new System.Drawing.Point(0,0);
            this.tlp_MainPage.Name = "tlp_MainPage";
            this.tlp_MainPage.RowCount = 6;
            this.tlp_MainPage.RowStyles.Add(new System.Windows.Forms.RowStyle(
                                                System.Windows.Forms.SizeType.Absolute,50F));
            this.tlp_MainPage.RowStyles.Add(new System.Windows.Forms.RowStyle(
                                                System.Windows.Forms.SizeType.Absolute,50F));
            this.tlp_MainPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute,
                                                                              50F));
            this.tlp_MainPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute,
                                                                              10F));
            this.tlp_MainPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute,
                                                                              50F));
            this.tlp_MainPage.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_MainPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute,
                                                                              20F));
            this.tlp_MainPage.Size = new System.Drawing.Size(287,287);
            this.tlp_MainPage.TabIndex = 0;
            // 
            // gb_location
            // 
            this.gb_location.Anchor = ((System.Windows.Forms.AnchorStyles) 
                                                     ((((System.Windows.Forms.AnchorStyles.Top | 
                                                      System.Windows.Forms.AnchorStyles.Bottom)
                                                     | System.Windows.Forms.AnchorStyles.Left) 
                                                     | System.Windows.Forms.AnchorStyles.Right)));
            this.tlp_MainPage.SetColumnSpan(this.gb_location,2);
            this.gb_location.Controls.Add(this.tlp_location);
            this.gb_location.Location = new System.Drawing.Point(3,103);
            this.gb_location.Name = "gb_location";
            this.gb_location.Size = new System.Drawing.Size(281,44);
            this.gb_location.TabIndex = 0;
            this.gb_location.TabStop = false;
            this.gb_location.Text = "Location";
            // 
            // tlp_location
            // 
            this.tlp_location.ColumnCount = 4;
            this.tlp_location.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(
                                                    System.Windows.Forms.SizeType.Absolute,30F));
            this.tlp_location.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(
                                                    System.Windows.Forms.SizeType.Percent,50F));
            this.tlp_location.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(
                                                    System.Windows.Forms.SizeType.Absolute,30F));
            this.tlp_location.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(
                                                    System.Windows.Forms.SizeType.Percent,50F));
            this.tlp_location.Controls.Add(this.lbl_Locx,0,0);
            this.tlp_location.Controls.Add(this.lbl_Locy,2,0);
            this.tlp_location.Controls.Add(this.nupd_locY,3,0);
            this.tlp_location.Controls.Add(this.cb_locX,1,0);
            this.tlp_location.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_location.Location = new System.Drawing.Point(3,16);
            this.tlp_location.Name = "tlp_location";
            this.tlp_location.RowCount = 1;
            this.tlp_location.RowStyles.Add(new System.Windows.Forms.RowStyle(
                                                 System.Windows.Forms.SizeType.Percent,100F));
            this.tlp_location.RowStyles.Add(new System.Windows.Forms.RowStyle(
                                                 System.Windows.Forms.SizeType.Absolute,25F));
            this.tlp_location.Size = new System.Drawing.Size(275,25);
            this.tlp_location.TabIndex = 0;
            // 
            // lbl_Locx
            // 
            this.lbl_Locx.Anchor =
                ((System.Windows.Forms.AnchorStyles) 
                ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                 | System.Windows.Forms.AnchorStyles.Left) 
                 | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Locx.AutoSize = true;
            this.lbl_Locx.Location = new System.Drawing.Point(3,0);
            this.lbl_Locx.Name = "lbl_Locx";
            this.lbl_Locx.Size = new System.Drawing.Size(24,25);
            this.lbl_Locx.TabIndex = 0;
            this.lbl_Locx.Text = "X:";
            this.lbl_Locx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_Locy
            // 
            this.lbl_Locy.Anchor =
                ((System.Windows.Forms.AnchorStyles) 
                ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                 | System.Windows.Forms.AnchorStyles.Left) 
                 | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Locy.AutoSize = true;
            this.lbl_Locy.Location = new System.Drawing.Point(140,0);
            this.lbl_Locy.Name = "lbl_Locy";
            this.lbl_Locy.Size = new System.Drawing.Size(24,25);
            this.lbl_Locy.TabIndex = 1;
            this.lbl_Locy.Text = "Y:";
            this.lbl_Locy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nupd_locY
            // 
            this.nupd_locY.Anchor =
                ((System.Windows.Forms.AnchorStyles) 
                ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                 | System.Windows.Forms.AnchorStyles.Left) 
                 | System.Windows.Forms.AnchorStyles.Right)));
            this.nupd_locY.Location = new System.Drawing.Point(170,3);
            this.nupd_locY.Name = "nupd_locY";
            this.nupd_locY.Size = new System.Drawing.Size(102,20);
            this.nupd_locY.TabIndex = 2;
            this.nupd_locY.Validated += new System.EventHandler(locY_SelectedValueChanged);
            // 
            // cb_locX
            // 
            this.cb_locX.Anchor =
                ((System.Windows.Forms.AnchorStyles) 
                ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                 | System.Windows.Forms.AnchorStyles.Left) 
                 | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_locX.FormattingEnabled = true;
            this.cb_locX.Items.AddRange(new object[]
                                        {
                                         string.Empty, 
                                         "A", 
                                         "B", 
                                         "C", 
                                         "D", 
                                         "E", 
                                         "F", 
                                         "G", 
                                         "H", 
                                         "I", 
                                         "J", 
                                         "K", 
                                         "L", 
                                         "M", 
                                         "N", 
                                         "O", 
                                         "P", 
                                         "Q",
                                         "R", 
                                         "S", 
                                         "T", 
                                         "U", 
                                         "V", 
                                         "W", 
                                         "X", 
                                         "Y", 
                                         "Z", 
                                         "AA", 
                                         "AB", 
                                         "AC", 
                                         "AD", 
                                         "AE", 
                                         "AF", 
                                         "AG", 
                                         "AH", 
                                         "AI", 
                                         "AJ", 
                                         "AK", 
                                         "AL", 
                                         "AM", 
                                         "AN", 
                                         "AO", 
                                         "AP", 
                                         "AQ",
                                         "AR", 
                                         "AS", 
                                         "AT", 
                                         "AU", 
                                         "AV", 
                                         "AW", 
                                         "AX", 
                                         "AY", 
                                         "AZ"
                                        });
            this.cb_locX.Location = new System.Drawing.Point(33,3);
            this.cb_locX.Name = "cb_locX";
            this.cb_locX.Size = new System.Drawing.Size(101,21);
            this.cb_locX.TabIndex = 3;
            this.cb_locX.Validated += new System.EventHandler(locX_SelectedValueChanged);
            // 
            // gb_name
            // 
            this.gb_name.Anchor =
                ((System.Windows.Forms.AnchorStyles) 
                ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                 | System.Windows.Forms.AnchorStyles.Left) 
                 | System.Windows.Forms.AnchorStyles.Right)));
            this.tlp_MainPage.SetColumnSpan(this.gb_name,2);
            this.gb_name.Controls.Add(this.tlp_hostInfo);
            this.gb_name.Location = new System.Drawing.Point(3,53);
            this.gb_name.Name = "gb_name";
            this.gb_name.Size = new System.Drawing.Size(281,44);
            this.gb_name.TabIndex = 8;
            this.gb_name.TabStop = false;
            this.gb_name.Text = "Host Name";
            // 
            // tlp_hostInfo
            // 
            this.tlp_hostInfo.ColumnCount = 2;
            this.tlp_hostInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(
                                                    System.Windows.Forms.SizeType.Percent,100F));
            this.tlp_hostInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(
                                                    System.Windows.Forms.SizeType.Absolute,70F));
            this.tlp_hostInfo.Controls.Add(this.btnEnabled,1,0);
            this.tlp_hostInfo.Controls.Add(this.tb_sw_name,0,0);
            this.tlp_hostInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_hostInfo.Location = new System.Drawing.Point(3,16);
            this.tlp_hostInfo.Name = "tlp_hostInfo";
            this.tlp_hostInfo.RowCount = 1;
            this.tlp_hostInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(
                                                 System.Windows.Forms.SizeType.Percent,100F));
            this.tlp_hostInfo.Size = new System.Drawing.Size(275,25);
            this.tlp_hostInfo.TabIndex = 0;
            // 
            // btnEnabled
            // 
            this.btnEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnEnabled.Location = new System.Drawing.Point(206,1);
            this.btnEnabled.Margin = new System.Windows.Forms.Padding(1);
            this.btnEnabled.Name = "btnEnabled";
            this.btnEnabled.Size = new System.Drawing.Size(68,23);
            this.btnEnabled.TabIndex = 0;
            this.btnEnabled.Text = "Delete";
            this.btnEnabled.UseVisualStyleBackColor = true;
            this.btnEnabled.Click += new System.EventHandler(btnEnabled_Click);
            // 
            // tb_sw_name
            // 
            this.tb_sw_name.BackColor = System.Drawing.SystemColors.Menu;
            this.tb_sw_name.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_sw_name.Location = new System.Drawing.Point(3,3);
            this.tb_sw_name.Name = "tb_sw_name";
            this.tb_sw_name.ReadOnly = true;
            this.tb_sw_name.Size = new System.Drawing.Size(199,20);
            this.tb_sw_name.TabIndex = 1;
            // 
            // gb_equip
            // 
            this.gb_equip.Anchor =
                ((System.Windows.Forms.AnchorStyles) 
                ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                 | System.Windows.Forms.AnchorStyles.Left) 
                 | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_equip.Controls.Add(this.cb_equip);
            this.gb_equip.Location = new System.Drawing.Point(3,163);
            this.gb_equip.Name = "gb_equip";
            this.gb_equip.Size = new System.Drawing.Size(137,44);
            this.gb_equip.TabIndex = 1;
            this.gb_equip.TabStop = false;
            this.gb_equip.Text = "Switch";
            // 
            // cb_equip 
            // 
            this.cb_equip.Anchor =
                ((System.Windows.Forms.AnchorStyles) 
                ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                 | System.Windows.Forms.AnchorStyles.Left) 
                 | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_equip.FormattingEnabled = true;
            this.cb_equip.Location = new System.Drawing.Point(18,17);
            this.cb_equip.Name = "cb_equip";
            this.cb_equip.Size = new System.Drawing.Size(101,21);
            this.cb_equip.TabIndex = 4;
            this.cb_equip.Validated += new System.EventHandler(equip_SelectedValueChanged);
            // 
            // gb_MeasResult
            // 
            this.gb_MeasResult.Anchor =
                ((System.Windows.Forms.AnchorStyles) 
                (((System.Windows.Forms.AnchorStyles.Top 
                 | System.Windows.Forms.AnchorStyles.Left) 
                 | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_MeasResult.AutoSize = true;
            this.tlp_MainPage.SetColumnSpan(this.gb_MeasResult,2);
            this.gb_MeasResult.Controls.Add(this.tlp_measRes);
            this.gb_MeasResult.Location = new System.Drawing.Point(3,213);
            this.gb_MeasResult.MinimumSize = new System.Drawing.Size(265,59);
            this.gb_MeasResult.Name = "gb_MeasResult";
            this.gb_MeasResult.Size = new System.Drawing.Size(281,59);
            this.gb_MeasResult.TabIndex = 6;
            this.gb_MeasResult.TabStop = false;
            this.gb_MeasResult.Text = "Measuring result";
            // 
            // tlp_measRes
            // 
            this.tlp_measRes.AutoSize = true;
            this.tlp_measRes.ColumnCount = 2;
            this.tlp_measRes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(
                                                   System.Windows.Forms.SizeType.Absolute,60F));
            this.tlp_measRes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(
                                                   System.Windows.Forms.SizeType.Percent,100F));
            this.tlp_measRes.Controls.Add(this.lbl_measResult,0,0);
            this.tlp_measRes.Controls.Add(this.comboMeasurmentType,1,0);
            this.tlp_measRes.Controls.Add(this.pan_inputTypes,0,2);
            this.tlp_measRes.Cursor = System.Windows.Forms.Cursors.Default;
            this.tlp_measRes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_measRes.Location = new System.Drawing.Point(3,16);
            this.tlp_measRes.MinimumSize = new System.Drawing.Size(0,40);
            this.tlp_measRes.Name = "tlp_measRes";
            this.tlp_measRes.RowCount = 3;
            this.tlp_measRes.RowStyles.Add(new System.Windows.Forms.RowStyle(
                                               System.Windows.Forms.SizeType.Absolute,25F));
            this.tlp_measRes.RowStyles.Add(new System.Windows.Forms.RowStyle(
                                               System.Windows.Forms.SizeType.Absolute,5F));
            this.tlp_measRes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent,
                                                                             100F));
            this.tlp_measRes.Size = new System.Drawing.Size(275,40);
            this.tlp_measRes.TabIndex = 0;
            // 
            // lbl_measResult
            // 
            this.lbl_measResult.Anchor =
                ((System.Windows.Forms.AnchorStyles) 
                ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                 | System.Windows.Forms.AnchorStyles.Left) 
                 | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_measResult.AutoSize = true;
            this.lbl_measResult.Font = new System.Drawing.Font("Microsoft Sans Serif",9.75F,
                                                               System.Drawing.FontStyle.Regular,
                                                               System.Drawing.GraphicsUnit.Point,((byte) (177)));
            this.lbl_measResult.Location = new System.Drawing.Point(3,0);
            this.lbl_measResult.Name = "lbl_measResult";
            this.lbl_measResult.Size = new System.Drawing.Size(54,25);
            this.lbl_measResult.TabIndex = 0;
            this.lbl_measResult.Text = "Type:";
            this.lbl_measResult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pan_inputTypes
            // 
            this.pan_inputTypes.AutoSize = true;
            this.tlp_measRes.SetColumnSpan(this.pan_inputTypes,2);
            this.pan_inputTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pan_inputTypes.Location = new System.Drawing.Point(3,33);
            this.pan_inputTypes.Name = "pan_inputTypes";
            this.pan_inputTypes.Size = new System.Drawing.Size(269,4);
            this.pan_inputTypes.TabIndex = 2;
            // 
            // gb_equipment
            // 
            this.gb_equipment.Anchor =
                ((System.Windows.Forms.AnchorStyles) 
                ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                 | System.Windows.Forms.AnchorStyles.Left) 
                 | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_equipment.Controls.Add(this.nupd_Appearance);
            this.gb_equipment.Location = new System.Drawing.Point(146,163);
            this.gb_equipment.Name = "gb_equipment";
            this.gb_equipment.Size = new System.Drawing.Size(138,44);
            this.gb_equipment.TabIndex = 5;
            this.gb_equipment.TabStop = false;
            this.gb_equipment.Text = "Port";
            // 
            // nupd_Appearance
            // 
            this.nupd_Appearance.Anchor =
                ((System.Windows.Forms.AnchorStyles) 
                ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                 | System.Windows.Forms.AnchorStyles.Left) 
                 | System.Windows.Forms.AnchorStyles.Right)));
            this.nupd_Appearance.Location = new System.Drawing.Point(18,17);
            this.nupd_Appearance.Name = "nupd_Appearance";
            this.nupd_Appearance.Size = new System.Drawing.Size(102,20);
            this.nupd_Appearance.TabIndex = 3;
            this.nupd_Appearance.Validated += new System.EventHandler(appearance_ValueChanged);
            // 
            // gb_locY
            // 
            this.gb_locY.Anchor =
                ((System.Windows.Forms.AnchorStyles) 
                ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                 | System.Windows.Forms.AnchorStyles.Left) 
                 | System.Windows.Forms.AnchorStyles.Right)));
            this.tlp_MainPage.SetColumnSpan(this.gb_locY,2);
            this.gb_locY.Controls.Add(this.tb_mst_name);
            this.gb_locY.Location = new System.Drawing.Point(3,3);
            this.gb_locY.Name = "gb_locY";
            this.gb_locY.Size = new System.Drawing.Size(281,44);
            this.gb_locY.TabIndex = 7;
            this.gb_locY.TabStop = false;
            this.gb_locY.Text = "Name";
            // 
            // tb_mst_name
            // 
            this.tb_mst_name.Dock = System.Windows.Forms.DockStyle.Top;
            this.tb_mst_name.Location = new System.Drawing.Point(3,16);
            this.tb_mst_name.Name = "tb_mst_name";
            this.tb_mst_name.Size = new System.Drawing.Size(275,20);
            this.tb_mst_name.TabIndex = 0;
            // 
            // comboMeasurmentType
            // 
            this.comboMeasurmentType.Anchor =
                ((AnchorStyles) ((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.comboMeasurmentType.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboMeasurmentType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboMeasurmentType.FormattingEnabled = true;
            this.comboMeasurmentType.Location = new System.Drawing.Point(63,3);
            this.comboMeasurmentType.Name = "cb_MeasurmentType";
            this.comboMeasurmentType.Size = new System.Drawing.Size(209,21);
            this.comboMeasurmentType.TabIndex = 1;
            this.comboMeasurmentType.SelectedValueChanged +=
                new System.EventHandler(this.measType_SelectedValueChanged);

            // 
            // MeasurementUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tlp_MainPage);
            this.Name = "MeasurementUserControl";
            this.Size = new System.Drawing.Size(287,287);
            this.tlp_MainPage.ResumeLayout(false);
            this.tlp_MainPage.PerformLayout();
            this.gb_location.ResumeLayout(false);
            this.tlp_location.ResumeLayout(false);
            this.tlp_location.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupd_locY)).EndInit();
            this.gb_equip.ResumeLayout(false);
            this.gb_MeasResult.ResumeLayout(false);
            this.gb_MeasResult.PerformLayout();
            this.tlp_measRes.ResumeLayout(false);
            this.tlp_measRes.PerformLayout();
            this.gb_equipment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nupd_Appearance)).EndInit();
            this.gb_locY.ResumeLayout(false);
            this.gb_locY.PerformLayout();
            this.gb_name.ResumeLayout(false);
            this.tlp_hostInfo.ResumeLayout(false);
            this.tlp_hostInfo.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
