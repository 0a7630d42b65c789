/*
 * Stores one texture symbol as a shape plus upper and lower texts, and moves that data between
 * several places. It reads from a JisSurfaceObject or an XML node, writes XML, fills a
 * DataGridView and renders a picture through SurfaceTextureRenderer. It also builds edit controls,
 * and before building one it compares itself with an original and reports differences through the
 * flag setter. The explicit IDrawingSurfaceProvider members at the end map the interface names
 * onto these methods. ChamferEditingControl is separate: it hosts a chamfer tolerance selector as
 * a DataGridView editing control and shows its two values as one line of text.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using TelmeNix;
using TelmeNix.Definitions;

#region "TextureInfo"

/// <summary>
/// A new or initialized instance holds shape None and two empty texts; rendering, XML and grid
/// output all read these three fields.
/// </summary>
internal sealed class SurfaceTextureSettings : IDrawingSurfaceProvider
{
    #region "Interfaceを使った関数(関数、サブルーチン)"

    //♦SurfaceTextureSettingsプライベートメンバ

    /// <summary>
    /// 面の和の形状
    /// </summary>
    private TelmeNix_Definitions.EJisSurfaceTexture texture;
    /// <summary>
    /// 面の和の上にくる数値
    /// </summary>
    private string upperText;
    /// <summary>
    /// 面の和の下にくる数値
    /// </summary>
    private string lowerText;
    
    //♦SurfaceTextureSettingsコンストラクタ
    
    public SurfaceTextureSettings()
    {
        // These defaults match Initialize, so a new instance and a reset one are
        // indistinguishable.
        texture = 
                    TelmeNix_Definitions.EJisSurfaceTexture.None;
        upperText = string.Empty;
        lowerText = string.Empty;
    }

    /// <summary>
    /// The source's values are read through its getters, so the new instance does not stay linked
    /// to the source's fields.
    /// </summary>
    public SurfaceTextureSettings(SurfaceTextureSettings source)
    {
        texture = source.GetTexture();
        upperText = source.GetUpperText();
        lowerText = source.GetLowerText();
    }

    //♦クラスを使った関数(関数、サブルーチン)

    /// <summary>
    /// 面の和の形状を取得する
    /// </summary>
    /// <returns>面の和の形状</returns>
    public TelmeNix_Definitions.EJisSurfaceTexture GetTexture()
    {
        return texture;
    }

    /// <summary>
    /// 面の和の上にくる数値を取得する
    /// </summary>
    /// <returns>面の和の上にくる数値</returns>
    public string GetUpperText()
    {
        return upperText;
    }

    /// <summary>
    /// 面の和の下にくる数値を取得する
    /// </summary>
    /// <returns>面の和の下にくる数値</returns>
    public string GetLowerText()
    {
        return lowerText;
    }

    //♦SurfaceTextureSettingsオーバーライド

    public object Clone()
    {
        // Clone goes through the copy constructor, so the clone has the same shape and texts but
        // changes to one do not affect the other.
        return new SurfaceTextureSettings(this);
    }

    /// <summary>
    /// 面の和を初期化する
    /// </summary>
    public void Initialize()
    {
        texture =
                    TelmeNix_Definitions.EJisSurfaceTexture.None;
        upperText = string.Empty;
        lowerText = string.Empty;
    }

    public void LoadFromDrawingObject(TelmeNix.Drawing.DrawingObject drawingObject)
    {
        // The cast throws InvalidCastException when the drawing object is not a JisSurfaceObject;
        // nothing is assigned in that case.
        JisSurfaceObject surface = (JisSurfaceObject)drawingObject;
        texture = surface.GetTexture();
        upperText = surface.GetUpperText();
        lowerText = surface.GetLowerText();
    }

    /// <summary>
    /// 面の和をXMLから更新する
    /// </summary>
    /// <param name="node">XML文章ノード</param>
    public void LoadFromXml(ref XmlNode node)
    {
        // A missing parent element returns at once and leaves all three fields as they were.
        XmlNode textureNode = node.SelectSingleNode(StringResolver.DecodeString(-1831799568));
        if (textureNode == null)
            return;

        XmlNode child = textureNode.SelectSingleNode(StringResolver.DecodeString(-1831821885));
        // A missing shape child keeps the current shape. Text that matches none of the four
        // resolved names resets the shape to None.
        if (child != null)
        {
            string shape = child.InnerText.Trim();

            if (shape == StringResolver.DecodeString(-1831821839))
            {
                texture = TelmeNix_Definitions.EJisSurfaceTexture.One;
            }
            else if (shape == StringResolver.DecodeString(-1831821845))
            {
                texture = TelmeNix_Definitions.EJisSurfaceTexture.Two;
            }
            else if (shape == StringResolver.DecodeString(-1831821923))
            {
                texture = TelmeNix_Definitions.EJisSurfaceTexture.Three;
            }
            else if (shape == StringResolver.DecodeString(-1831821935))
            {
                texture = TelmeNix_Definitions.EJisSurfaceTexture.Four;
            }
            else
            {
                texture = TelmeNix_Definitions.EJisSurfaceTexture.None;
            }
        }

        // The upper and lower texts are trimmed; a missing child keeps the current text.
        child = textureNode.SelectSingleNode(StringResolver.DecodeString(-1831821942));
        if (child != null)
        {
            upperText = child.InnerText.Trim();
        }

        child = textureNode.SelectSingleNode(StringResolver.DecodeString(-1831821904));
        if (child != null)
        {
            lowerText = child.InnerText.Trim();
        }
    }

    /// <summary>
    /// 面の和を直列化する
    /// </summary>
    /// <returns>直列化された面の和</returns>
    public XmlElement SaveToXml(ref XmlDocument document)
    {
        // The same element names as LoadFromXml are used. The shape is written as its enum name
        // via ToString, and the texts are written as stored.
        XmlElement textureElement = document.CreateElement(StringResolver.DecodeString(-1831799568));

        XmlElement shapeElement = document.CreateElement(StringResolver.DecodeString(-1831821885));
        shapeElement.InnerText = texture.ToString();
        textureElement.AppendChild(shapeElement);
        
        XmlElement upperElement = document.CreateElement(StringResolver.DecodeString(-1831821942));
        upperElement.InnerText = upperText;
        textureElement.AppendChild(upperElement);

        XmlElement lowerElement = document.CreateElement(StringResolver.DecodeString(-1831821904));
        lowerElement.InnerText = lowerText;
        textureElement.AppendChild(lowerElement);

        return textureElement;
    }

    /// <summary>
    /// 加工方法に応じた図表示の画像を作成する。
    /// </summary>
    /// <param name="surfaceType">加工方法識別子</param>
    /// <returns>画像ファイルのパス</returns>
    public string GetImagePath(TelmeNix_Definitions.ESurfaceType surfaceType)
    {
        TelmeNix_Definitions.ESurfaceType type = surfaceType;

        bool isTexture = true;

        // The order matches what RenderTextureBitmap reads: index 0 is the shape, 1 the upper text
        // and 2 the lower text. isTexture true sends the array down that path.
        object[] values = new object[]{
            texture,
            upperText,
            lowerText};

        return SurfaceTextureRenderer.RenderSurfaceImagePath(type, isTexture, values);
    }

    /// <summary>
    /// 面の和情報をDataGridViewに表示させる
    /// </summary>
    /// <param name="grid">表示させるDataGridView</param>
    public void ShowInGrid(ref DataGridView grid, string name)
    {
        string[] row;

        // Three rows are added, each pairing a localized label with a value. The shape appears as
        // its enum name.
        row = new string[]{
            IGManager.Strings.GetString(StringResolver.DecodeString(-1831809263),
            IGManager.Culture), texture.ToString()};
        grid.Rows.Add(row);

        row = new string[]{
            IGManager.Strings.GetString(StringResolver.DecodeString(-1831809223),
            IGManager.Culture), upperText};
        grid.Rows.Add(row);

        row = new string[]{
            IGManager.Strings.GetString(StringResolver.DecodeString(-1831809063),
            IGManager.Culture), lowerText};
        grid.Rows.Add(row);
    }

    /// <summary>
    /// 加工方法に対応したUserControlを返す。
    /// </summary>
    /// <param name="surfaceType">加工方法識別子</param>
    /// <param name="flagSetter">図面的面の変更情報を扱うクラス</param>
    public System.Windows.Forms.Control
        CreateEditControl(TelmeNix_Definitions.ESurfaceType surfaceType, IFlagSetter flagSetter)
    {
        Control control = null;
        // Basic and Prohibited share TextureEditor and Required uses ArrowEditor. Any other
        // surface type returns null.
        if (TelmeNix_Definitions.ESurfaceType.Basic == surfaceType ||
            TelmeNix_Definitions.ESurfaceType.MachingProhibited == surfaceType)
        {
            control = new TextureEditor(this, surfaceType, flagSetter);
        }
        else if (TelmeNix_Definitions.ESurfaceType.MachingRequired == surfaceType)
        {
            control = new ArrowEditor(this, surfaceType, flagSetter);
        }
        return control;
    }

    /// <summary>
    /// 加工方法に対応したUserControlを返す。
    /// </summary>
    /// <param name="surfaceType">加工方法識別子</param>
    /// <param name="original">面の理論的情報</param>
    /// <param name="flagSetter">面の変更情報</param>
    public System.Windows.Forms.Control CreateEditControl(TelmeNix_Definitions.ESurfaceType surfaceType,
        IDrawingSurfaceProvider original, IFlagSetter flagSetter)
    {
        // The cast throws InvalidCastException unless the flag setter is a SelectionFlags.
        // selectionFlags and flagSetter refer to the same object.
        SelectionFlags selectionFlags = (SelectionFlags)flagSetter;
        bool changed = false;
        string message = string.Empty;
        //数値変更があるか判定
        if (GetType().Equals(original.GetType()))
        {
            SurfaceTextureSettings other = (SurfaceTextureSettings)original;
            if (!GetUpperText().Equals(other.GetUpperText()))
            {
                // A different upper text calls SetEnabled and a different lower text calls
                // SetReadOnly. Neither sets changed, so neither produces a message.
                selectionFlags.SetEnabled(true);
            }

            if (!GetLowerText().Equals(other.GetLowerText()))
            {
                selectionFlags.SetReadOnly(true);
            }

            // A different shape marks a change. The message is the localized prefix plus a suffix
            // for the new shape; a new shape of None leaves the message empty but still marks the
            // change.
            if (!GetTexture().Equals(other.GetTexture()))
            {
                changed = true;
                if (GetTexture() == TelmeNix_Definitions.EJisSurfaceTexture.One)
                {
                    message = IGManager.Strings.GetString(
                        StringResolver.DecodeString(-1831809027), IGManager.Culture) + StringResolver.DecodeString(-1831809127);
                }
                else if (GetTexture() == TelmeNix_Definitions.EJisSurfaceTexture.Two)
                {
                    message = IGManager.Strings.GetString(
                        StringResolver.DecodeString(-1831809027), IGManager.Culture) + StringResolver.DecodeString(-1831809135);
                }
                else if (GetTexture() == TelmeNix_Definitions.EJisSurfaceTexture.Three)
                {
                    message = IGManager.Strings.GetString(
                        StringResolver.DecodeString(-1831809027), IGManager.Culture) + StringResolver.DecodeString(-1831809143);
                }
                else if (GetTexture() == TelmeNix_Definitions.EJisSurfaceTexture.Four)
                {
                    message = IGManager.Strings.GetString(
                        StringResolver.DecodeString(-1831809027), IGManager.Culture) + StringResolver.DecodeString(-1831809151);
                }
            }

            // A message already held by the flags also counts as a change. It is placed before
            // this method's message, joined by a resolved separator.
            if (selectionFlags.GetMessage().Length > 0)
            {
                changed = true;
                message = selectionFlags.GetMessage() + StringResolver.DecodeString(-1831801118) + message;
            }
        }

        // SetFlagWithReason runs only when something changed, and then always with true. Otherwise
        // the flag setter keeps whatever it held.
        if (changed)
        {
            flagSetter.SetFlagWithReason(changed, message);
        }

        // After the comparison, control creation is identical to the overload without an original.
        return CreateEditControl(surfaceType, flagSetter);
    }

    #endregion

    /// <summary>
    /// These explicit interface members forward to the public methods, so both names lead to the
    /// same behaviour.
    /// </summary>
    void IDrawingSurfaceProvider.XmlBuilding(TelmeNix.Drawing.DrawingObject drawData) { LoadFromDrawingObject(drawData); }
    void IDrawingSurfaceProvider.XmlBuilding(ref XmlNode node) { LoadFromXml(ref node); }
    XmlElement IDrawingSurfaceProvider.XmlTranslator(ref XmlDocument xDoc) { return SaveToXml(ref xDoc); }
    void IDrawingSurfaceProvider.XmlBuilding(ref DataGridView dgv, string header) { ShowInGrid(ref dgv, header); }
    Control IDrawingSurfaceProvider.CreateDefaultMeasureCheckPanel(TelmeNix_Definitions.ESurfaceType type, IFlagSetter rc) { return CreateEditControl(type, rc); }
    Control IDrawingSurfaceProvider.CreateDefaultMeasureCheckPanel(TelmeNix_Definitions.ESurfaceType type, IDrawingSurfaceProvider rc, IFlagSetter rcRefTol) { return CreateEditControl(type, rc, rcRefTol); }
    string IDrawingSurfaceProvider.CreatePictureForMeasureUpdateXml(TelmeNix_Definitions.ESurfaceType eType) { return GetImagePath(eType); }
}

#endregion

#region "TextureInfoSpecialTransitControl"

/// <summary>
/// Hosts a chamfer tolerance selector inside a DataGridView cell. The grid assigns the DataGridView
/// and the row index through the properties below.
/// </summary>
internal sealed class ChamferEditingControl : Settings.Controls.ChamferDefaultToleraceSelector, System.Windows.Forms.IDataGridViewEditingControl
{
    private System.Windows.Forms.DataGridView dataGridView;
    private bool valueChanged;
    private int rowIndex;

    public ChamferEditingControl()
    {
        // Setting TabStop to false keeps the Tab key moving between grid cells instead of into
        // this control.
        this.TabStop = false;
    }

    public void ApplyCellStyleToEditingControl(System.Windows.Forms.DataGridViewCellStyle cellStyle)
    {
        this.Font = cellStyle.Font;
        this.BackColor = cellStyle.BackColor;
        this.ForeColor = cellStyle.ForeColor;
    }

    public System.Windows.Forms.DataGridView EditingControlDataGridView
    {
        get
        {
            return dataGridView;
        }
        set
        {
            dataGridView = value;
        }
    }

    public object EditingControlFormattedValue
    {
        get
        {
            // Value must be a string array of at least two items. Each non-empty item gets its own
            // resolved label, and a resolved separator goes between them only when both are
            // present; with both empty the text is empty.
            string[] values = (string[])Value;
            string text = string.Empty;
            if (!values[0].Equals(string.Empty))
                text = StringResolver.DecodeString(-1831798126) + values[0];
            if (!values[1].Equals(string.Empty))
            {
                if (!text.Equals(string.Empty))
                    text = text + StringResolver.DecodeString(-1831821975);
                text = text + StringResolver.DecodeString(-1831798140) + values[1];
            }
            return text;
        }
        set
        {
            // Only string values are applied, through SetText; any other type is ignored.
            if (value is string)
                SetText((string)value);
        }
    }

    public int EditingControlRowIndex
    {
        get
        {
            return rowIndex;
        }
        set
        {
            rowIndex = value;
        }
    }

    public bool EditingControlValueChanged
    {
        get
        {
            return valueChanged;
        }
        set
        {
            valueChanged = value;
        }
    }

    public bool EditingControlWantsInputKey(
        System.Windows.Forms.Keys keyData, bool dataGridViewWantsInputKey)
    {
        // Modifier bits are masked off, so the control keeps paging, Home, End and arrow keys in
        // any combination. All other keys go to the grid.
        switch (keyData & System.Windows.Forms.Keys.KeyCode)
        {
            case System.Windows.Forms.Keys.Prior:
            case System.Windows.Forms.Keys.Next:
            case System.Windows.Forms.Keys.End:
            case System.Windows.Forms.Keys.Home:
            case System.Windows.Forms.Keys.Left:
            case System.Windows.Forms.Keys.Up:
            case System.Windows.Forms.Keys.Right:
            case System.Windows.Forms.Keys.Down:
                return true;
            default:
                return false;
        }
    }

    public System.Windows.Forms.Cursor EditingPanelCursor
    {
        get
        {
            return System.Windows.Forms.Cursors.Default;
        }
    }
    
    public object GetEditingControlFormattedValue
        (System.Windows.Forms.DataGridViewDataErrorContexts context)
    {
        return EditingControlFormattedValue;
    }

    public void PrepareEditingControlForEdit(bool selectAll)
    {
    }

    /// <summary>
    /// False tells the grid not to move the control when its value changes.
    /// </summary>
    public bool RepositionEditingControlOnValueChange
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Every value change marks the current cell dirty so the grid will commit it. This relies on
    /// the grid having assigned EditingControlDataGridView before any change occurs.
    /// </summary>
    protected override void OnValueChanged(System.EventArgs eventArgs)
    {
        valueChanged = true;
        EditingControlDataGridView.NotifyCurrentCellDirty(true);
        base.OnValueChanged(eventArgs);
    }
}

#endregion
