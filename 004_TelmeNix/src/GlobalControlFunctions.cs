/*
 * Shows one layer's settings as a read-only grid of text boxes around a drawn surface symbol, and
 * supplies two DataGridView cells that paint their string value as rich text.
 * SurfaceDiagramControl fills its boxes from LayerSettings once in the constructor, tints boxes
 * whose flags report a change awaiting approval, and redraws the symbol whenever its table panel
 * paints, using the boxes' positions. RichTextBoxCell and ComboBoxEditCell share one paint path:
 * the base class paints the background and border, then an offscreen FormatRangeRichTextBox
 * renders the text into a bitmap that is copied into the cell. GlobalControlFunctions holds the
 * shared approval colour and small tree, focus and gradient helpers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

internal sealed class SurfaceDiagramControl : UserControl
{
    /// <summary>
    /// Black pen, 3 pixels wide, created at the end of the constructor and used for every stroke of
    /// the symbol.
    /// </summary>
    private System.Drawing.Pen pen;
    /// <summary>
    /// Source of the texts and of GetIsEnabled, which decides whether the circle at the top of the
    /// long leg is drawn.
    /// </summary>
    LayerSettings processCategoryInfo;
    /// <summary>
    /// Chooses the symbol variant: Unknown draws nothing, MachingRequired closes the triangle and
    /// MachingProhibited adds an inner circle.
    /// </summary>
    TelmeNix.Definitions.TelmeNix_Definitions.ESurfaceType surfaceType;

    #region 画面項目

    private IContainer components;
    private TableLayoutPanel TableLayout;
    private TextBox textBoxRa;
    private TextBox textBoxAdd4;
    private TextBox textBoxAdd2;
    private TextBox textBoxAdd1;
    private TextBox textBoxAdd3;
    private TextBox textBoxAdd5;
    private TextBox textBoxBlasting;
    private TextBox textBoxAdd6;
    private ToolTip ToolTip_Data;
    private PictureBox pictureBox_Alert_Symbol;

    #endregion
    #region コンストラクタ
    /// <summary>
    /// The boxes are filled only here, so later changes to processCategoryInfo are not shown unless
    /// a new control is built.
    /// </summary>
    public SurfaceDiagramControl(LayerSettings processCategoryInfo
                        , TelmeNix.Definitions.TelmeNix_Definitions.ESurfaceType surfaceType
                        , IFlagSetter cell)
    {
        InitializeComponent();
        this.processCategoryInfo = processCategoryInfo;
        this.surfaceType = surfaceType;
        textBoxRa.Text = processCategoryInfo.GetTitle();
        textBoxAdd1.Text = processCategoryInfo.GetPattern();
        textBoxAdd2.Text = processCategoryInfo.GetColor();
        textBoxAdd3.Text = processCategoryInfo.GetDescription();
        textBoxAdd4.Text = processCategoryInfo.GetWeight();
        textBoxAdd5.Text = processCategoryInfo.GetSpacing();
        textBoxAdd6.Text = processCategoryInfo.GetAngle();
        textBoxBlasting.Text = processCategoryInfo.GetDirection().ToString();
        // Casting through object means the cast throws InvalidCastException unless cell is
        // actually an ApprovalState.
        ApprovalState approvalState = (ApprovalState)(object)cell;
        setStateByWarning(approvalState);


        pen = new System.Drawing.Pen(Color.Black, 3);
    }
    #endregion
    #region ゲッター
    private LayerSettings getProcessCategoryInfo()
    {
        return this.processCategoryInfo;
    }
    private TelmeNix.Definitions.TelmeNix_Definitions.ESurfaceType getType()
    {
        return this.surfaceType;
    }
    #endregion
    #region セッター
    /// <summary>
    /// Each flag can only tint its box, and nothing resets a tint, so boxes without a warning keep
    /// their designer colour.
    /// </summary>
    private void setStateByWarning(ApprovalState cell)
    {
        //ワーク形状面変更
        if(cell.isFormTypeWarningByMachineStruct())
        {
            this.textBoxRa.BackColor = TelmeNix.Forms.GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
        }
        //表面粗さ(Ra値)変更
        if (cell.isRaWarningByMachineStruct())
        {
            // The pairing goes by the code: the Ra flag tints textBoxAdd3, which shows
            // GetDescription, and the form-type flag tints textBoxRa, which shows GetTitle.
            this.textBoxAdd3.BackColor = TelmeNix.Forms.GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
        }
        //追加工１変更
        if (cell.isAddProcess1WarningByMachineStruct())
        {
            this.textBoxAdd1.BackColor = TelmeNix.Forms.GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
        }
        //追加工２変更
        if (cell.isAddProcess2WarningByMachineStruct())
        {
            this.textBoxAdd2.BackColor = TelmeNix.Forms.GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
        }
        //追加工３変更
        if (cell.isAddProcess3WarningByMachineStruct())
        {
            this.textBoxAdd4.BackColor = TelmeNix.Forms.GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
        }
        //追加工４変更
        if (cell.isAddProcess4WarningByMachineStruct())
        {
            this.textBoxAdd5.BackColor = TelmeNix.Forms.GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
        }
        //追加工５変更
        if (cell.isAddProcess5WarningByMachineStruct())
        {
            this.textBoxAdd6.BackColor = TelmeNix.Forms.GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
        }
        //ブラスト変更
        if (cell.isBlastInfoWarningByMachineStruct())
        {
            this.textBoxBlasting.BackColor = TelmeNix.Forms.GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
        }
        // The alert icon's tooltip is replaced with the cell's own message, overriding the text
        // the designer assigned.
        if (cell.isNotExistRelevantTechData())
        {
            this.pictureBox_Alert_Symbol.Visible = true;
            this.ToolTip_Data.SetToolTip(this.pictureBox_Alert_Symbol, cell.getIsNotExistRelevantTechDataMessage());
        }
        else
        {
            this.pictureBox_Alert_Symbol.Visible = false;
        }
    }
    #endregion
    #region コントロール制御
    /// <summary>
    /// Hooked to TableLayout.Paint, so it draws on the panel background behind the child text boxes
    /// and derives every point from their current bounds.
    /// </summary>
    private void SurfaceSymbol_Paint(Object sender, PaintEventArgs e)
    {
        System.Drawing.Graphics g = e.Graphics;
        g.Clear(SystemColors.Control);
        // The panel is already cleared, so an Unknown type leaves an empty background.
        if (TelmeNix.Definitions.TelmeNix_Definitions.ESurfaceType.Unknown == getType())
        {
            return;
        }
        //センターY座標の算出
        int centerY = (textBoxAdd2.Bottom + textBoxAdd4.Top) / 2;
        //Y座標の高さ始点
        int topY = textBoxAdd1.Bottom;
        //Y座標の差
        int gapY = topY - centerY;
        //底辺左端の座標
        System.Drawing.Point baseLeft = new System.Drawing.Point(textBoxAdd1.Right + (int)((textBoxBlasting.Left - textBoxAdd1.Right)/3.3 ), topY); 
        //底辺右端の座標
        System.Drawing.Point baseRight = new System.Drawing.Point(baseLeft.X + (int)(gapY * Math.Tan(19.8 / 180 * Math.PI)), centerY);
        //底辺start～底辺finish
        System.Drawing.Point baseStart = new System.Drawing.Point(((baseLeft.X + baseRight.X) / 2), ((baseLeft.Y + baseRight.Y) / 2));
        // With the designer positions: centerY = (25+33)/2 = 29, topY = 109, baseLeft = (80 +
        // 54/3.3 → 16, 109) = (96,109), baseRight = (96 + 80·tan 19.8° → 28, 29) = (124,29), and
        // baseStart = (110,69). baseFinish mirrors baseStart about baseLeft.X, giving (82,69).
        System.Drawing.Point baseFinish = new System.Drawing.Point((baseLeft.X * 2) - baseStart.X, baseStart.Y);
        // The horizontal bar runs from the top of the long leg to the right edge of textBoxAdd5,
        // which is 230 in the designer layout.
        System.Drawing.Point parkingCirucleEnd = new System.Drawing.Point(textBoxAdd5.Right, baseRight.Y);
        // Drawn as one polyline: a short leg from (82,69) down to (96,109), a long leg up to
        // (124,29), then the bar to (230,29).
        System.Drawing.Point[] pointAry = { baseFinish, baseLeft, baseRight, parkingCirucleEnd };
        // Stays 0 when neither branch below sets it, and in that case no circle is drawn.
        int RadiusCircle = 0;

        // The radius is also needed for the prohibited-machining circle, even when the layer is
        // not enabled.
        if ((this.processCategoryInfo.GetIsEnabled()) || (TelmeNix.Definitions.TelmeNix_Definitions.ESurfaceType.MachingProhibited == getType()) )
        {

            double baseTriangleStartFinish_length = Math.Sqrt((baseLeft.X - baseFinish.X) * (baseLeft.X - baseFinish.X) + (baseLeft.Y - baseFinish.Y) * (baseLeft.Y - baseFinish.Y));
            double baseTriangleStart_length = baseStart.X - baseFinish.X;
            double tangentLength = baseTriangleStartFinish_length + baseTriangleStart_length / 2d;
            // This is the inradius (b/2)·√((s−b)/s) of the isosceles triangle
            // baseFinish–baseLeft–baseStart, where s = leg + b/2. In the example the leg is √1796
            // ≈ 42.38, b = 28 and s ≈ 56.38, giving √0.503 · 14 ≈ 9.93, which truncates to 9.
            RadiusCircle = (int)(Math.Sqrt((tangentLength - baseTriangleStart_length) / tangentLength) * baseTriangleStart_length / 2d);
        }

        g.DrawLines(pen, pointAry);
        //加工禁止の場合とワーク形状変更の場合
        if (TelmeNix.Definitions.TelmeNix_Definitions.ESurfaceType.MachingRequired == getType())
        {
            // Closing the V at half height turns its lower part into a triangle.
            g.DrawLine(pen, baseFinish, baseStart);
        }
        else if (TelmeNix.Definitions.TelmeNix_Definitions.ESurfaceType.MachingProhibited == getType())
        {
            // One pixel smaller, so the 3-pixel stroke stays inside the V. The decrement persists,
            // so the enabled circle below uses it too.
            --RadiusCircle;
            // Centred on baseLeft.X, since (110+82)/2 = 96, with its top on the half-height line:
            // in the example the box is (88,69,16,16).
            g.DrawEllipse(pen, ((baseStart.X + baseFinish.X) / 2) - RadiusCircle, baseFinish.Y, RadiusCircle * 2, RadiusCircle * 2);
        }
        if (processCategoryInfo.GetIsEnabled())
        {
            // Centred on the top of the long leg, which is (124,29) in the example.
            g.DrawEllipse(pen, baseRight.X - RadiusCircle, baseRight.Y - RadiusCircle, RadiusCircle * 2, RadiusCircle * 2);
        }
    }
    #endregion
    #region 処理条件画面クライアント
    /// <summary>
    /// components holds the ToolTip, so disposing it removes the tooltip. The pen is not part of
    /// components.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if(disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion
    #region アクセサーロジック
    /// <summary>
    /// Besides the layout, this attaches SurfaceSymbol_Paint to the panel's Paint event. The symbol
    /// geometry depends on the column widths and row heights set here.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SurfaceDiagramControl));
        this.TableLayout = new System.Windows.Forms.TableLayoutPanel();
        this.textBoxRa = new System.Windows.Forms.TextBox();
        this.textBoxAdd3 = new System.Windows.Forms.TextBox();
        this.textBoxAdd1 = new System.Windows.Forms.TextBox();
        this.textBoxAdd2 = new System.Windows.Forms.TextBox();
        this.textBoxAdd4 = new System.Windows.Forms.TextBox();
        this.textBoxAdd5 = new System.Windows.Forms.TextBox();
        this.textBoxAdd6 = new System.Windows.Forms.TextBox();
        this.textBoxBlasting = new System.Windows.Forms.TextBox();
        this.pictureBox_Alert_Symbol = new System.Windows.Forms.PictureBox();
        this.ToolTip_Data = new System.Windows.Forms.ToolTip(this.components);
        this.TableLayout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Alert_Symbol)).BeginInit();
        this.SuspendLayout();
        // 
        // TableLayout
        // 
        this.TableLayout.ColumnCount = 6;
        this.TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
        this.TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
        this.TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
        this.TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
        this.TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.TableLayout.Controls.Add(this.textBoxRa, 1, 0);
        this.TableLayout.Controls.Add(this.textBoxAdd3, 1, 2);
        this.TableLayout.Controls.Add(this.textBoxAdd1, 1, 3);
        this.TableLayout.Controls.Add(this.textBoxAdd2, 3, 0);
        this.TableLayout.Controls.Add(this.textBoxAdd4, 3, 1);
        this.TableLayout.Controls.Add(this.textBoxAdd5, 4, 1);
        this.TableLayout.Controls.Add(this.textBoxAdd6, 3, 2);
        this.TableLayout.Controls.Add(this.textBoxBlasting, 3, 3);
        this.TableLayout.Controls.Add(this.pictureBox_Alert_Symbol, 2, 3);
        this.TableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
        this.TableLayout.Location = new System.Drawing.Point(0, 0);
        this.TableLayout.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
        this.TableLayout.Name = "TableLayout";
        this.TableLayout.RowCount = 4;
        this.TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
        this.TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
        this.TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
        this.TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
        this.TableLayout.Size = new System.Drawing.Size(235, 114);
        this.TableLayout.TabIndex = 0;
        this.TableLayout.Paint += new System.Windows.Forms.PaintEventHandler(this.SurfaceSymbol_Paint);
        // 
        // textBoxRa
        // 
        this.textBoxRa.CausesValidation = false;
        this.textBoxRa.Dock = System.Windows.Forms.DockStyle.Fill;
        this.textBoxRa.Location = new System.Drawing.Point(4, 5);
        this.textBoxRa.Margin = new System.Windows.Forms.Padding(2, 5, 2, 8);
        this.textBoxRa.Name = "textBoxRa";
        this.textBoxRa.ReadOnly = true;
        this.textBoxRa.Size = new System.Drawing.Size(76, 20);
        this.textBoxRa.TabIndex = 0;
        // 
        // textBoxAdd3
        // 
        this.textBoxAdd3.Dock = System.Windows.Forms.DockStyle.Fill;
        this.textBoxAdd3.Location = new System.Drawing.Point(4, 61);
        this.textBoxAdd3.Margin = new System.Windows.Forms.Padding(2, 5, 2, 2);
        this.textBoxAdd3.Name = "textBoxAdd3";
        this.textBoxAdd3.ReadOnly = true;
        this.textBoxAdd3.Size = new System.Drawing.Size(76, 20);
        this.textBoxAdd3.TabIndex = 1;
        // 
        // textBoxAdd1
        // 
        this.textBoxAdd1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.textBoxAdd1.Location = new System.Drawing.Point(4, 89);
        this.textBoxAdd1.Margin = new System.Windows.Forms.Padding(2, 5, 2, 2);
        this.textBoxAdd1.Name = "textBoxAdd1";
        this.textBoxAdd1.ReadOnly = true;
        this.textBoxAdd1.Size = new System.Drawing.Size(76, 20);
        this.textBoxAdd1.TabIndex = 2;
        // 
        // textBoxAdd2
        // 
        this.TableLayout.SetColumnSpan(this.textBoxAdd2, 2);
        this.textBoxAdd2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.textBoxAdd2.Location = new System.Drawing.Point(134, 5);
        this.textBoxAdd2.Margin = new System.Windows.Forms.Padding(2, 5, 2, 2);
        this.textBoxAdd2.Name = "textBoxAdd2";
        this.textBoxAdd2.ReadOnly = true;
        this.textBoxAdd2.Size = new System.Drawing.Size(96, 20);
        this.textBoxAdd2.TabIndex = 3;
        // 
        // textBoxAdd4
        // 
        this.textBoxAdd4.Dock = System.Windows.Forms.DockStyle.Fill;
        this.textBoxAdd4.Location = new System.Drawing.Point(134, 33);
        this.textBoxAdd4.Margin = new System.Windows.Forms.Padding(2, 5, 2, 2);
        this.textBoxAdd4.Name = "textBoxAdd4";
        this.textBoxAdd4.ReadOnly = true;
        this.textBoxAdd4.Size = new System.Drawing.Size(46, 20);
        this.textBoxAdd4.TabIndex = 4;
        // 
        // textBoxAdd5
        // 
        this.textBoxAdd5.Dock = System.Windows.Forms.DockStyle.Fill;
        this.textBoxAdd5.Location = new System.Drawing.Point(184, 33);
        this.textBoxAdd5.Margin = new System.Windows.Forms.Padding(2, 5, 2, 2);
        this.textBoxAdd5.Name = "textBoxAdd5";
        this.textBoxAdd5.ReadOnly = true;
        this.textBoxAdd5.Size = new System.Drawing.Size(46, 20);
        this.textBoxAdd5.TabIndex = 5;
        // 
        // textBoxAdd6
        // 
        this.TableLayout.SetColumnSpan(this.textBoxAdd6, 2);
        this.textBoxAdd6.Dock = System.Windows.Forms.DockStyle.Fill;
        this.textBoxAdd6.Location = new System.Drawing.Point(134, 61);
        this.textBoxAdd6.Margin = new System.Windows.Forms.Padding(2, 5, 2, 2);
        this.textBoxAdd6.Name = "textBoxAdd6";
        this.textBoxAdd6.ReadOnly = true;
        this.textBoxAdd6.Size = new System.Drawing.Size(96, 20);
        this.textBoxAdd6.TabIndex = 6;
        // 
        // textBoxBlasting
        // 
        this.TableLayout.SetColumnSpan(this.textBoxBlasting, 2);
        this.textBoxBlasting.Dock = System.Windows.Forms.DockStyle.Fill;
        this.textBoxBlasting.Location = new System.Drawing.Point(134, 89);
        this.textBoxBlasting.Margin = new System.Windows.Forms.Padding(2, 5, 2, 2);
        this.textBoxBlasting.Name = "textBoxBlasting";
        this.textBoxBlasting.ReadOnly = true;
        this.textBoxBlasting.Size = new System.Drawing.Size(96, 20);
        this.textBoxBlasting.TabIndex = 7;
        // 
        // pictureBox_Alert_Symbol
        // 
        this.pictureBox_Alert_Symbol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.pictureBox_Alert_Symbol.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_Alert_Symbol.Image")));
        this.pictureBox_Alert_Symbol.Location = new System.Drawing.Point(104, 90);
        this.pictureBox_Alert_Symbol.Margin = new System.Windows.Forms.Padding(22, 6, 8, 2);
        this.pictureBox_Alert_Symbol.Name = "pictureBox_Alert_Symbol";
        this.pictureBox_Alert_Symbol.Size = new System.Drawing.Size(20, 20);
        this.pictureBox_Alert_Symbol.TabIndex = 8;
        this.pictureBox_Alert_Symbol.TabStop = false;
        this.ToolTip_Data.SetToolTip(this.pictureBox_Alert_Symbol, "工程切り替え前に作られた\r\nテクノロジーが使用されています。");
        // 
        // ToolTip_Data
        // 
        this.ToolTip_Data.AutoPopDelay = 32000;
        this.ToolTip_Data.InitialDelay = 500;
        this.ToolTip_Data.IsBalloon = true;
        this.ToolTip_Data.ReshowDelay = 100;
        this.ToolTip_Data.ShowAlways = true;
        // 
        // SurfaceSymbol
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.TableLayout);
        this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
        this.Name = "SurfaceSymbol";
        this.Size = new System.Drawing.Size(235, 114);
        this.TableLayout.ResumeLayout(false);
        this.TableLayout.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Alert_Symbol)).EndInit();
        this.ResumeLayout(false);

    }
    #endregion
}

/// <summary>
/// Class RichTextBoxCell.
/// </summary>
internal sealed class RichTextBoxCell : DataGridViewTextBoxCell
{
    /// <summary>
    /// Constructor
    /// </summary>
    public RichTextBoxCell()
        : base()
    {
    }
    /// <summary>
    /// 編集用のコントロールのセットアップ
    /// セルが編集状態に入ったときに呼ばれる
    /// </summary>
    public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
    {
        //編集用のコントロールの型取得
        base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
        // The grid creates the editing control from EditType, so this is an RtfEditingControl.
        // With any other control the `as` yields null and the assignments below throw.
        RtfEditingControl editingControl =
            this.DataGridView.EditingControl as RtfEditingControl;

        //編集用コントロールに値を入れる
        if (this.Value != null)
        {
            string tmpText = this.Value.ToString();

            // RTF strings go to Rtf so their formatting is kept. Anything else is loaded as
            // literal text.
            if (RtfHelpers.IsRtfText(tmpText) == true)
            {
                editingControl.Rtf = tmpText;
            }
            else
            {
                editingControl.Text = tmpText;
            }

        }
        else
        {
            // Clears text that may remain from an earlier edit if the grid reuses the editing
            // control.
            editingControl.Text = "";
        }
    }
    /// <summary>
    /// The cell draws its value through a hidden rich text box instead of plain text, so RTF
    /// formatting shows outside edit mode. Any exception leaves only what base.Paint drew.
    /// </summary>
    protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds,
                                    System.Drawing.Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState,
                                    object value, object formattedValue, string errorText,
                                    DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                    DataGridViewPaintParts paintParts)
    {
        try
        {
            System.Drawing.Color paintBackColor;
            System.Drawing.Color foreColor;

            // Selection colours apply only outside edit mode, because while editing the editing
            // control covers the cell.
            if (this.Selected && !this.IsInEditMode)
            {
                paintBackColor = this.InheritedStyle.SelectionBackColor;
                foreColor = this.InheritedStyle.SelectionForeColor;
            }
            else
            {
                paintBackColor = this.InheritedStyle.BackColor;
                foreColor = this.InheritedStyle.ForeColor;
            }
            // Clear the cell.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState,
                value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, paintParts & (~DataGridViewPaintParts.ContentForeground));

            // Built on every paint and sized 2 pixels smaller than the cell, which leaves a
            // 1-pixel inset on each side for the drawn image.
            FormatRangeRichTextBox rtb_Temp;
            rtb_Temp = new FormatRangeRichTextBox();
            rtb_Temp.BackColor = paintBackColor;
            rtb_Temp.Height = cellBounds.Height - 2;
            rtb_Temp.Width = cellBounds.Width - 2;
            try
            {
                // A null Value throws here. The catch then renders an empty text.
                string tmpText = this.Value.ToString();
                if (RtfHelpers.IsRtfText(tmpText) == true)
                {
                    rtb_Temp.Rtf = tmpText;
                }
                else
                {
                    rtb_Temp.Text = tmpText;
                }
            }
            catch (Exception e)
            {
                rtb_Temp.Text = "";
            }
            rtb_Temp.WordWrap = true;
            // Selecting all text and setting SelectionColor overrides every colour in the RTF with
            // the cell's fore colour. Select(0, 0) then clears the selection.
            rtb_Temp.SelectAll();
            rtb_Temp.SelectionColor = foreColor;
            rtb_Temp.Select(0, 0);
            // Reading Handle creates the window handle. The bitmap takes its resolution from this
            // Graphics.
            System.Drawing.Graphics backGraphics = System.Drawing.Graphics.FromHwnd(rtb_Temp.Handle);
            using (System.Drawing.Bitmap editingBitmap = new System.Drawing.Bitmap(rtb_Temp.Width, rtb_Temp.Height, backGraphics))
            {
                System.Drawing.Graphics printGraphics = System.Drawing.Graphics.FromImage(editingBitmap);
                printGraphics.Clear(paintBackColor);
                System.Drawing.Rectangle rect_Temp = new System.Drawing.Rectangle(0, 0, rtb_Temp.Width, rtb_Temp.Height);
                // The whole text range is printed into the bitmap, which was cleared to the cell's
                // back colour first.
                rtb_Temp.PrintRange(0, rtb_Temp.TextLength, rect_Temp, cellBounds, printGraphics);
                printGraphics.Dispose();
                backGraphics.Dispose();
                rtb_Temp.Dispose();
                // The offset of 1 matches the 2-pixel size reduction, which centres the image
                // inside the cell border.
                graphics.DrawImage(editingBitmap, new Point(cellBounds.X + 1, cellBounds.Y + 1));
            }
        }
        catch { }

    }

    /// <summary>
    /// プロパティ：新しい行の既定値
    /// </summary>
    public override object DefaultNewRowValue
    {
        get
        {
            // New rows start with an empty string instead of null.
            return string.Empty;
        }
    }

    /// <summary>
    /// プロパティ：編集モードの際に作られるコントロール
    /// </summary>
    public override Type EditType
    {
        get
        {
            // Tells the grid to create an RtfEditingControl when editing starts, which
            // InitializeEditingControl relies on.
            return typeof(RtfEditingControl);
        }
    }
    /// <summary>
    /// value valueの型
    /// </summary>
    public override Type ValueType
    {
        get
        {
            // Values are kept as strings, either plain text or RTF.
            return typeof(string);
        }
    }
}

/// <summary>
/// Class ComboBoxEditCell.
/// </summary>
internal sealed class ComboBoxEditCell : DataGridViewComboBoxCell
{
    /// <summary>
    /// Constructor
    /// </summary>
    public ComboBoxEditCell()
        : base()
    {
    }
    /// <summary>
    /// ComboBoxでなくRichtextBoxにしてComboBox風にする
    /// 
    /// </summary>
    /// <param name="rowIndex"></param>
    /// <param name="initialFormattedValue"></param>
    /// <param name="dataGridViewCellStyle"></param>
    public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
    {
        base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
        // Relies on EditType returning RichTextEditor. Any other editing control makes this null,
        // and the Items access below throws.
        RichTextEditor editingControl =
            this.DataGridView.EditingControl as RichTextEditor;

        //編集中のコントロールにセルの値を入れる
        editingControl.Items.Clear();
        // Items are cleared and copied each time, so entries from an earlier edit do not
        // accumulate in a reused control.
        foreach (object item in Items)
        {
            editingControl.Items.Add(item);
        }
        // The cell value is selected only when present. A null value leaves no preselection.
        if (this.Value != null)
        {
            editingControl.SelectedItem = this.Value;
        }
    }
    /// <summary>
    /// Same rendering path as RichTextBoxCell.Paint: the base paints everything except the content
    /// foreground, then the text is rendered through a hidden rich text box into a bitmap.
    /// </summary>
    protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds,
                                    System.Drawing.Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState,
                                    object value, object formattedValue, string errorText,
                                    DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                    DataGridViewPaintParts paintParts)
    {
        try
        {
            System.Drawing.Color paintBackColor;
            System.Drawing.Color foreColor;

            if (this.Selected && !this.IsInEditMode)
            {
                paintBackColor = this.InheritedStyle.SelectionBackColor;
                foreColor = this.InheritedStyle.SelectionForeColor;
            }
            else
            {
                paintBackColor = this.InheritedStyle.BackColor;
                foreColor = this.InheritedStyle.ForeColor;
            }

            // Clear the cell.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState,
                value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, paintParts & (~DataGridViewPaintParts.ContentForeground));

            FormatRangeRichTextBox rtb_Temp;
            rtb_Temp = new FormatRangeRichTextBox();
            rtb_Temp.BackColor = paintBackColor;
            rtb_Temp.Height = cellBounds.Height - 2;
            // The bitmap is 21 pixels narrower than the cell, unlike the 2 pixels used in
            // RichTextBoxCell, so a strip on the right of what base.Paint drew stays uncovered.
            rtb_Temp.Width = cellBounds.Width - 21;


            try
            {
                // A null Value throws here and is caught below as an empty text.
                string tmpText = this.Value.ToString();
                if (RtfHelpers.IsRtfText(tmpText) == true)
                {
                    rtb_Temp.Rtf = tmpText;
                }
                else
                {
                    rtb_Temp.Text = tmpText;
                }
            }
            catch (Exception e)
            {
                rtb_Temp.Text = "";
            }
            rtb_Temp.WordWrap = true;
            rtb_Temp.SelectAll();
            rtb_Temp.SelectionColor = foreColor;
            rtb_Temp.Select(0, 0);
            System.Drawing.Graphics backGraphics = System.Drawing.Graphics.FromHwnd(rtb_Temp.Handle);
            // The bitmap width is cellBounds.Width − 21, so a cell narrower than 22 pixels gives a
            // non-positive size. The constructor then throws, and the outer catch leaves the cell
            // unpainted.
            using (System.Drawing.Bitmap editingBitmap = new System.Drawing.Bitmap(rtb_Temp.Width, rtb_Temp.Height, backGraphics))
            {
                System.Drawing.Graphics printGraphics = System.Drawing.Graphics.FromImage(editingBitmap);
                printGraphics.Clear(paintBackColor);
                System.Drawing.Rectangle rect_Temp = new System.Drawing.Rectangle(0, 0, rtb_Temp.Width, rtb_Temp.Height);
                rtb_Temp.PrintRange(0, rtb_Temp.TextLength, rect_Temp, cellBounds, printGraphics);
                printGraphics.Dispose();
                backGraphics.Dispose();
                rtb_Temp.Dispose();
                graphics.DrawImage(editingBitmap, new Point(cellBounds.X + 1, cellBounds.Y + 1));
            }
        }
        catch { }

    }

    /// <summary>
    /// プロパティ：新しい行の既定値
    /// </summary>
    public override object DefaultNewRowValue
    {
        get
        {
            return string.Empty;

        }
    }

    /// <summary>
    /// プロパティ：編集モードの際に作られるコントロール
    /// </summary>
    public override Type EditType
    {
        get
        {
            return typeof(RichTextEditor);
        }
    }
    /// <summary>
    /// value valueの型
    /// </summary>
    public override Type ValueType
    {
        get
        {
            return typeof(string);
        }
    }
}

namespace TelmeNix.Forms
{
    /// <summary>
    /// Helpers shared by the main pane's trees and info panels: the "needs approval" colour, tree
    /// node drawing and lookup, focus helpers and gradient title painting.
    /// </summary>
    internal static class GlobalControlFunctions
    {
        /// <summary>
        /// Back colour of a field or node whose value changed and waits for approval.
        /// </summary>
        public static readonly Color NEED_2_APPROVED_BKCOLOR = Color.LightSalmon;

        /// <summary>
        /// Draws a node's text for trees in OwnerDrawText mode: the selected node in the
        /// highlight colours (also when the tree has no focus), others in the node's own colours.
        /// </summary>
        public static void DrawNode(DrawTreeNodeEventArgs e, NoToolTipTreeView treeView)
        {
            // Zero-size bounds mean there is nothing visible to draw.
            if (e.Node == null || e.Bounds.Width == 0 || e.Bounds.Height == 0)
                return;
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            // An empty node colour falls back to the tree's colour. Selection overrides both
            // whether or not the tree has focus.
            Color back = selected ? SystemColors.Highlight : (e.Node.BackColor.IsEmpty ? treeView.BackColor : e.Node.BackColor);
            Color fore = selected ? SystemColors.HighlightText : (e.Node.ForeColor.IsEmpty ? treeView.ForeColor : e.Node.ForeColor);
            // A node without its own font is drawn with the tree's font.
            Font font = e.Node.NodeFont ?? treeView.Font;
            using (SolidBrush brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }
            // NoPrefix shows '&' literally instead of turning it into a mnemonic underline.
            TextRenderer.DrawText(e.Graphics, e.Node.Text, font, e.Bounds, fore,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
        }

        /// <summary>
        /// Gives the tree the input focus, as a click on it would.
        /// </summary>
        public static void ClickControl(NoToolTipTreeView treeView)
        {
            // Only focus is moved. No click event or node selection is raised.
            treeView.Focus();
        }

        /// <summary>
        /// Depth-first search from root for the first node that carries the measurement id.
        /// </summary>
        public static MeasurementNode FindNode(int id, MeasurementNode root)
        {
            if (root == null)
                return null;
            // A match at the root wins before any child is searched, so the first hit in pre-order
            // is returned.
            if (root.GetMeasurementId() == id)
                return root;
            foreach (TreeNode child in root.Nodes)
            {
                // Children that are not MeasurementNode become null and return null at once, so
                // their whole subtrees are skipped.
                MeasurementNode found = FindNode(id, child as MeasurementNode);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Fills the panel with a vertical gradient from the first brush's colour to the second's.
        /// </summary>
        public static void PaintTYPGradient(PaintEventArgs e, TableLayoutPanel tableLayoutPanel, Brush top, Brush bottom)
        {
            // One pixel is taken from each size so the gradient covers the panel's client area
            // without overrunning its last row and column.
            Rectangle rect = new Rectangle(0, 0, tableLayoutPanel.Width - 1, tableLayoutPanel.Height - 1);
            // LinearGradientBrush throws for an empty rectangle, so a collapsed panel paints
            // nothing.
            if (rect.Width <= 0 || rect.Height <= 0)
                return;
            // Only a SolidBrush has a single colour to take. Any other brush falls back to fixed
            // light greys.
            Color topColor = top is SolidBrush ? ((SolidBrush)top).Color : Color.WhiteSmoke;
            Color bottomColor = bottom is SolidBrush ? ((SolidBrush)bottom).Color : Color.Gainsboro;
            using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, topColor, bottomColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, rect);
            }
        }

        /// <summary>
        /// Focuses a text box and selects its whole text.
        /// </summary>
        public static void SelectField(TextBox textBox)
        {
            // The selection follows the focus, so typing replaces the whole text.
            textBox.Focus();
            textBox.SelectAll();
        }

        /// <summary>
        /// Focuses the control; a text box also gets its whole text selected.
        /// </summary>
        public static void SelectTextBox(Control entry)
        {
            // Only text boxes get their text selected. Other controls just receive the focus.
            if (entry is TextBox)
                SelectField((TextBox)entry);
            else
                entry.Focus();
        }
    }
}
