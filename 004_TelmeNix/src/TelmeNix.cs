/*
 * Holds per-field data (title, width, height, text), a pair of display and required-input flags, a
 * combo box that paints each item by rendering it in an off-screen rich text box and drawing the
 * result as a bitmap, and a DataGridView editing control built on that combo box. The editing
 * control stores the grid, row index and a changed flag. Any text change sets the flag and marks
 * the grid's current cell dirty. The selected item is the cell's formatted value, and preparing
 * for edit opens the dropdown.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

#region class ItemInfo
/// <summary>
/// Keeps the title, width and height as set in the constructor; only the text can be replaced
/// afterwards, through SetTitle.
/// </summary>
internal sealed class ItemInfo
{
	#region Variables
	string title;// タイトル
	int columnWidth; // フィールドの長さ
	int columnHeight; // フィールドの高さ
	string text; // フィールド内の文字列

	#endregion Variables

	#region Constructor(引き継ぎ)
	public ItemInfo(string title, int columnWidth, int columnHeight, string text)
	{
		this.title = title;
		this.columnWidth = columnWidth;
		this.columnHeight = columnHeight;
		this.text = text;
	}
	#endregion Constructor(引き継ぎ)

	#region Method
	/// <summary>
	/// タイトルを取得する
	/// </summary>
	/// <returns>タイトル名(string)</returns>
	public string GetName()
	{
		return title;
	}
	/// <summary>
	/// カラムの幅を取得する
	/// </summary>
	/// <returns>カラムの幅(int)</returns>
	public int GetOrder()
	{
		// Returns the field width given to the constructor, whatever the method name says.
		return columnWidth;
	}
	/// <summary>
	/// カラムの高さを取得する
	/// </summary>
	/// <returns>カラムの高さ(int)</returns>
	public int GetIndex() {
		// Returns the field height given to the constructor.
		return columnHeight;
	}
	/// <summary>
	/// フィールドに入力されている文字列を取得する
	/// </summary>
	/// <returns>取得した文字列(string)</returns>
	public string GetTitle()
	{
		// Returns the field text, not the title; the title is read through GetName.
		return text;
	}
	/// <summary>
	/// フィールドの入力内容を変更する
	/// </summary>
	/// <param name="text">変更後の文字列(string)</param>
	public void SetTitle(string text)
	{
		this.text = text;
	}
	#endregion Method

}
#endregion class ItemInfo

#region class SelectionFlags
/// <summary>
/// Both flags start false and change only through the setters below or SetFlag.
/// </summary>
internal sealed class SelectionFlags : StatefulEditorBase
{
	#region variables
	bool visible; // 表示するか
	bool mandatoryInput; // 入力必須か
	#endregion variables

	#region Constructor(引き継ぎ)
	public SelectionFlags()
	{
		visible = false;
		mandatoryInput = false;
	}
	#endregion Constructor(引き継ぎ)

	#region Method
	/// <summary>
	/// 表示するかどうかを取得
	/// </summary>
	/// <returns>表示・非表示(bool)</returns>
	public bool GetEnabled()
	{
		// Reports the visible flag.
		return visible;
	}
	/// <summary>
	/// 表示・非表示を選択する
	/// </summary>
	/// <param name="Flg">表示・非表示(bool)</param>
	public void SetEnabled(bool Flg)
	{
		visible = Flg;
	}
	/// <summary>
	/// 入力必須かを取得する
	/// </summary>
	/// <returns>入力必須(bool)</returns>
	public bool GetReadOnly()
	{
		// Reports the mandatory-input flag.
		return mandatoryInput;
	}
	/// <summary>
	/// 入力必須かを選択する
	/// </summary>
	/// <param name="Flg">入力必須(bool)</param>
	public void SetReadOnly(bool Flg)
	{
		mandatoryInput = Flg;
	}
	/// <summary>
	/// 各フラグをまとめてセットする
	/// </summary>
	/// <param name="flag">セットする値(bool)</param>
	public override void SetFlag(bool flag)
	{
		// Sets both flags to one value, so after SetFlag(true) both getters return true; use the
		// separate setters to make them differ.
		this.visible = flag;
		this.mandatoryInput = flag;
	}
	public override void SetFlagWithReason(bool flag, string reason)
	{
		// Only delegates to the base class; neither flag in this class changes here.
		base.SetFlagWithReason(flag, reason);
	}
	#endregion Method
}
#endregion class SelectionFlags

#region class RichTextComboBox
internal class RichTextComboBox : System.Windows.Forms.ComboBox
{
	#region Constructor
	public RichTextComboBox()
	{
		// OwnerDrawFixed sends every item through DrawItemEvent at a fixed height, and
		// DropDownList stops free text entry.
		this.DrawMode = DrawMode.OwnerDrawFixed;
		this.DropDownStyle = ComboBoxStyle.DropDownList;

		// 呼び出し先のメソッドにて処理を行う
		this.DrawItem += this.DrawItemEvent;
	}
	#endregion Constructor

	#region Method
	/// <summary>
	/// リッチテキスト形式の文字データからBitmapを作成し描画する
	/// </summary>
	/// <param name="e">コンボボックス項目描画時に発生するイベントデータ</param>
	/// <param name="g">描画先のGraphics</param>
	/// <param name="p">描画オフセット</param>
	/// <param name="s">描画する文字列</param>
	/// <param name="b1">背景色</param>
	/// <param name="b2">背景色ブラシ</param>
	/// <param name="c">文字色</param>
	private static void DrawOwnDraw(
		 System.Windows.Forms.DrawItemEventArgs e,
		 Graphics g,
		 int p,
		 string s,
		 System.Drawing.Color b1,
		 System.Drawing.Brush b2,
		 System.Drawing.Color c)
	{
		// リッチテキスト形式データをコンボボック内に表示
		FormatRangeRichTextBox cvText = new FormatRangeRichTextBox
		{
			BackColor = b1,
			Height = e.Bounds.Height - 2,
			Width = e.Bounds.Width - 2
		};

		// If assigning the content throws, the box is emptied so the item paints blank instead of
		// the exception escaping the paint handler.
		try
		{
			// Chooses whether s goes in as RTF markup or as plain text.
			if (RtfHelpers.IsRtfText(s))
			{
				cvText.Rtf = s;
			}
			else
			{
				cvText.Text = s;
			}
		}
		catch (Exception)
		{
			cvText.Text = string.Empty;
		}

		cvText.WordWrap = true;
		// The whole content is selected so the colours set next apply to all of it, replacing any
		// colours inside the RTF.
		cvText.SelectAll();
		cvText.SelectionBackColor = b1;
		cvText.SelectionColor = c;

		// Graphics オブジェクトを作成
		Graphics cg = Graphics.FromHwnd(cvText.Handle);
		// Item の Graphics に渡す Image を作成
		using (Bitmap cvImage = new Bitmap(cvText.Width, cvText.Height, cg))
		{
			// The bitmap matches the rich text box, which is two pixels smaller than the item
			// bounds in each direction; a 120x20 item gives a 118x18 bitmap.
			Graphics newG = Graphics.FromImage(cvImage);

			// 再描画する
			newG.Clear(b1);

			// 四角で切り抜く
			Rectangle src = new Rectangle(0, 0, cvText.Width, cvText.Height);
			// Renders the whole text range into the bitmap's Graphics, passing the bitmap-sized
			// rectangle and the item bounds.
			cvText.PrintRange(0, cvText.TextLength, src, e.Bounds, newG);

			// 後処理
			newG.Dispose();
			// The helpers are disposed before the bitmap is drawn, which is fine because only
			// cvImage is still used, offset by p pixels from the item corner.
			cg.Dispose();
			cvText.Dispose();

			// 再描画
			g.DrawImage(cvImage, new Point(e.Bounds.X + p, e.Bounds.Y + p));
		}
	}
	#endregion Method
	#region OverrideEvent
	protected override void OnLostFocus(EventArgs e)
	{
		base.OnLostFocus(e);
		// Forces a repaint because item colours depend on the focus state.
		this.Invalidate();
	}
	#endregion OverrideEvent
	#region Event
	/// <summary>
	/// コンボボックス項目描画の処理
	/// </summary>
	/// <param name="sender">Object</param>
	/// <param name="e">コンボボックス項目描画時に発生するイベントデータ</param>
	private void DrawItemEvent(
		 object sender,
		 System.Windows.Forms.DrawItemEventArgs e)
	{
		// Index -1, raised when there is no item to draw, is skipped.
		if (e.Index >= 0 && this.Items.Count >= e.Index)
		{
			System.Drawing.Color b1;
			System.Drawing.Brush b2;
			System.Drawing.Color c;
			Graphics g = e.Graphics;
			System.Object s = this.Items[e.Index];

			//Convert object to string
			string str = string.Empty;
			if (s != null)
			{
				str = s.ToString();
			}

			// Colours follow the Focus bit of the state, not the Selected bit.
			if ((e.State & DrawItemState.Focus) == 0)	// Not selected
			{
				b1 = Color.White;
				b2 = Brushes.White;
				c = SystemColors.ControlText;
			}
			else				// Selected
			{
				b1 = SystemColors.Highlight;
				b2 = SystemBrushes.Highlight;
				c = SystemColors.HighlightText;
			}

			// OwnerDrawで指定した描画処理を呼ぶ
			DrawOwnDraw(e, g, 1, str, b1, b2, c);
		}
	}
	#endregion Event

}
#endregion class RichTextComboBox

#region class RichTextEditor
/// <summary>
/// A combo box usable as a DataGridView cell editor. The grid sets EditingControlDataGridView and
/// EditingControlRowIndex through the interface.
/// </summary>
internal sealed class RichTextEditor : RichTextComboBox, IDataGridViewEditingControl
{
	#region Variables
	DataGridView dataGridView;
	int rowIndex;
	bool valueChanged;
	#endregion Variables

	#region IDataGridViewEditingControl メンバ
	/// <summary>
	/// Left empty, so the grid's cell style is never applied and the control keeps its own colours.
	/// </summary>
	public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dgvCellStyle)
	{
	}

	/// <summary>
	/// キーを入力
	/// </summary>
	/// <param name="keyData">キー</param>
	/// <param name="dataGridViewWantsInputKey">使用するキーか判定する。</param>
	public bool EditingControlWantsInputKey(
		Keys keyData, bool dataGridViewWantsInputKey)
	{
		// 以下のキーはコントロール側で処理する
		switch (keyData & Keys.KeyCode)
		{
			// The control keeps paging, Home/End, arrow keys and Enter; any other key returns
			// false and goes to the grid. dataGridViewWantsInputKey is not consulted.
			case Keys.Prior:
			case Keys.Next:
			case Keys.End:
			case Keys.Home:
			case Keys.Left:
			case Keys.Up:
			case Keys.Right:
			case Keys.Down:
			case Keys.Return:
				return true;
			default:
				return false;
		}
	}

	public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
	{
		// Returns the selected item whatever the context.
		return EditingControlFormattedValue;
	}

	/// <summary>
	/// 項目の値が変更された際の処理(変更フラグも立てる)
	/// </summary>
	/// <param name="eventargs">変更内容のイベント</param>
	protected override void OnTextChanged(System.EventArgs eventargs)
	{
		// フラグを立てる
		valueChanged = true;
		// 現在値がdirtyであることを通知する
		this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
		// 項目変更処理に移る
		base.OnTextChanged(eventargs);
	}
	/// <summary>
	/// 初期化処理
	/// </summary>
	/// <param name="selectAll">全選択するか(未使用)</param>
	public void PrepareEditingControlForEdit(bool selectAll)
	{
		// ドロップダウンリストを開く
		this.DroppedDown = true;
	}

	/// <summary>
	/// Must be set before any text change, because OnTextChanged calls NotifyCurrentCellDirty on
	/// this value.
	/// </summary>
	public DataGridView EditingControlDataGridView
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
			return SelectedItem;
		}
		set
		{
			// A value not found in Items clears the selection, so an unknown cell value shows as
			// no choice.
			if (this.Items.Contains(value))
			{
				SelectedItem = value;
			}
			else
			{
				SelectedItem = null;
			}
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

	/// <summary>
	/// Set true by OnTextChanged; it is cleared only through this setter.
	/// </summary>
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

	public Cursor EditingPanelCursor
	{
		get
		{
			// Uses the control's own cursor over the editing panel.
			return Cursor;
		}
	}

	public bool RepositionEditingControlOnValueChange
	{
		get
		{
			// Always true, asking the grid to reposition the control after each value change.
			return true;
		}
	}

	#endregion IDataGridViewEditingControl メンバ
}
#endregion class RichTextEditor
