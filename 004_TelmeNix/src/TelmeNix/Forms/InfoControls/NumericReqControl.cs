/*
 * A Windows Forms user control that shows a numeric requirement: a nominal value with its
 * precision, lower and upper tolerance bounds, a read-only fit text and a tolerance-type combo.
 * One constructor also fills a numbered grid of tolerance lines. Each constructor builds the child
 * controls, loads localized captions and combo items, fills in the values, checks the bounds and
 * then paints highlight colors on fields flagged as needing approval. Edits to the value or the
 * bounds are reported through ValueChanged and RangeChanged once the edited box is validated, with
 * this control as sender. The combo enables the bound boxes only for the regular tolerance type,
 * and LockInputs disables every editable input.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using static TelmeNix.Definitions.MeasurmentFamilies;
using TelmeNix.Tools;

namespace TelmeNix.Forms.InfoControls
{
	public class NumericReqControl : UserControl
	{
		#region - Controls -
		private IContainer components;
		private GroupBox m_grpMain;
		private Label m_lblMinValueTol;
		private Label m_lblMaxValueTol;
		private Label m_lblValue;
		private NumericUpDown m_nudMinValueTol;
		private NumericUpDown m_nudMaxValueTol;
		private NumericUpDown m_nudValue;
		private TableLayoutPanel m_tlpMain;
		/// <summary>
		/// Read-only grid that only the constructor taking a list of tolerance strings fills; the
		/// other constructor leaves it empty.
		/// </summary>
		private DataGridView m_dgvTolerance;
		private DataGridViewTextBoxColumn m_colNumber;
		private DescriptionColumn m_colTolerance;
		private Label m_lblFit;
		private TextBox m_txtFit;
		private Label m_lblTolType;
		private ComboBox m_cmbTolType;
		#endregion

		#region - Initialize -
		/// <summary>
		/// Inicializar el control
		/// </summary>
		/// <param name="value">Valor a mostrar</param>
		/// <param name="valPrec">Precisión del valor</param>
		/// <param name="minTol">Tolerancia inferior</param>
		/// <param name="maxTol">Tolerancia Superior</param>
		/// <param name="fit">Ajuste</param>
		/// <param name="tolType">Tipo de tolerancia</param>
		/// <param name="highlightVal">Indica si se deberá resaltar el valor</param>
		/// <param name="highlightMinTol">Indica si se deberá resaltar la tolerancia inferior</param>
		/// <param name="highlightMaxTol">Indica si se deberá resaltar la tolerancia superior</param>
		/// <param name="highlightFit">Indica si se deberá resaltar el ajuste</param>
		/// <param name="highlightTolType">Indica si se deberá resaltar el tipo de tolerancia</param>
		public NumericReqControl(double value, int valPrec, double minTol, double maxTol, string fit, ToleranceType tolType, bool highlightVal, bool highlightMinTol, bool highlightMaxTol, bool highlightFit, bool highlightTolType)
		{
			// InitializeComponent must run first because every later step writes to the child
			// controls it creates. InitializeLanguage then fills the combo, so FillOutControl can
			// select an item by index.
			InitializeComponent();
			InitializeLanguage();
			// Setting values here does not raise RangeChanged or ValueChanged, because those
			// handlers are attached to the boxes' Validated events, not to their ValueChanged
			// events.
			FillOutControl(value, valPrec, minTol, maxTol, highlightVal, tolType);

			// Bounds are checked before highlighting so the white or red painted here does not
			// overwrite a highlight color. Any later edit of a bound repaints both boxes white or
			// red again.
			CheckNudMinMax();

			m_txtFit.Text = fit;

			FillOutColors(highlightMinTol, highlightMaxTol, highlightTolType);
			FillOutColors(highlightFit);
		}

		/// <summary>
		/// Inicializar el contorl
		/// Se usa en el caso en el que se introducen tolerancias de tipo básico
		/// </summary>
		/// <param name="value">Valor a mostrar</param>
		/// <param name="valPrec">Precisión del valor</param>
		/// <param name="minTol">Tolerancia inferior</param>
		/// <param name="maxTol">Tolerancia Superior</param>
		/// <param name="tolStringList">Lista con el la cadena de tolerancia completa a mostrar en caso de que se trate de una tolerancia básica</param>
		/// <param name="fit">Ajuste</param>
		/// <param name="tolType">Tipo de tolerancia</param>
		/// <param name="highlightVal">Indica si se deberá resaltar el valor</param>
		/// <param name="highlightMinTol">Indica si se deberá resaltar la tolerancia inferior</param>
		/// <param name="highlightMaxTol">Indica si se deberá resaltar la tolerancia superior</param>
		/// <param name="highlightFit">Indica si se deberá resaltar el ajuste</param>
		/// <param name="highlightTolType">Indica si se deberá resaltar el tipo de tolerancia</param>
		public NumericReqControl(double value, int valPrec, double minTol, double maxTol, List<string> tolStringList, string fit, ToleranceType tolType, bool highlightVal, bool highlightMinTol, bool highlightMaxTol, bool highlightFit, bool highlightTolType)
		{
			InitializeComponent();
			InitializeLanguage();
			FillOutControl(value, valPrec, minTol, maxTol, highlightVal, tolType);

			CheckNudMinMax();

			m_txtFit.Text = fit;

			//Rellenar el grid de las tolderancias
			int counter = 1;
			int pos;
			// Each string becomes one row, and column 0 gets its 1-based position as text. A list
			// of three lines gives rows numbered 1, 2 and 3. An empty list leaves the grid empty,
			// and a null list throws before the highlights are applied.
			foreach (string stringLine in tolStringList)
			{
				pos = m_dgvTolerance.Rows.Add();
				m_dgvTolerance[0, pos].Value = string.Concat(counter, string.Empty);
				m_dgvTolerance[1, pos].Value = stringLine;
				counter++;
			}

			FillOutColors(highlightMinTol, highlightMaxTol, highlightTolType);
			FillOutColors(highlightFit);
		}

		/// <summary>
		/// Cargar los textos del control según el idioma
		/// Rellenar el comboBox de las tolerancias
		/// </summary>
		private void InitializeLanguage()
		{
			m_lblValue.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831822083), IGManager.Culture);
			m_lblMinValueTol.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831804866), IGManager.Culture);
			m_lblMaxValueTol.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831804895), IGManager.Culture);
			m_lblFit.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831804728), IGManager.Culture);
			m_lblTolType.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831804692), IGManager.Culture);

			// Cleared first so a repeated call does not duplicate entries. The order of the four
			// items must match the indices used in FillOutControl and the index 3 test in
			// m_cmbTolType_SelectedIndexChanged.
			m_cmbTolType.Items.Clear();
			m_cmbTolType.Items.Add(IGManager.Strings.GetString("TOLERANCE_TYPE_BASIC", IGManager.Culture));
			m_cmbTolType.Items.Add(IGManager.Strings.GetString("TOLERANCE_TYPE_MIN", IGManager.Culture));
			m_cmbTolType.Items.Add(IGManager.Strings.GetString("TOLERANCE_TYPE_MAX", IGManager.Culture));
			m_cmbTolType.Items.Add(IGManager.Strings.GetString("TOLERANCE_TYPE_REGULAR", IGManager.Culture));

			m_colNumber.HeaderText = IGManager.Strings.GetString(StringResolver.DecodeString(-1831804156), IGManager.Culture);
			m_colTolerance.HeaderText = IGManager.Strings.GetString(StringResolver.DecodeString(-1831804122), IGManager.Culture);
		}
		#endregion

		#region - Properties -
		/// <summary>
		/// Valor tolerancia superior
		/// </summary>
		public double MaxValueTolerance
		{
			// Reflects the box's current value, including user edits, converted from decimal to
			// double.
			get { return Convert.ToDouble(m_nudMaxValueTol.Value); }
		}

		/// <summary>
		/// Valor tolerancia inferior
		/// </summary>
		public double MinValueTolerance
		{
			get { return Convert.ToDouble(m_nudMinValueTol.Value); }
		}

		/// <summary>
		/// Valor
		/// </summary>
		public double Value
		{
			get { return Convert.ToDouble(m_nudValue.Value); }
		}
		#endregion

		#region - Events -
		/// <summary>
		/// El rango de tolerancia ha cambiado
		/// </summary>
		public event EventHandler RangeChanged;
		/// <summary>
		/// Raises RangeChanged only when there is a subscriber. The handlers inside the control
		/// pass this control as sender, not the inner NumericUpDown.
		/// </summary>
		public void OnRangeChanged(object sender, EventArgs e)
		{
			if(RangeChanged != null)
			{
				RangeChanged(sender, e);
			}
		}

		/// <summary>
		/// El valor ha cambiado
		/// </summary>
		public event EventHandler ValueChanged;
		public void OnValueChanged(object sender, EventArgs e)
		{
			if(ValueChanged != null)
			{
				ValueChanged(sender, e);
			}
		} 
		#endregion

		#region - Private -
		#region - FillOutColors -
		/// <summary>
		/// Rellenar los colores de los controles del control
		/// </summary>
		/// <param name="c">Indica si se deberá resaltar el ajuste</param>
		private void FillOutColors(bool c)
		{
			// Only sets the highlight. A false flag leaves the text box's existing back color.
			if(c)
			{
				m_txtFit.BackColor = GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
			}
		}

		/// <summary>
		/// Rellenar los colores de los controles del control
		/// </summary>
		/// <param name="c">Indica si se deberá resaltar la tolerancia inferior</param>
		/// <param name="e">Indica si se deberá resaltar la tolerancia superior</param>
		/// <param name="i">Indica si se deberá resaltar el tipo de tolerancia</param>
		private void FillOutColors(bool c, bool e, bool i)
		{
			if (c)
			{
				m_nudMinValueTol.BackColor = GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
			}

			if (e)
			{
				m_nudMaxValueTol.BackColor = GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
			}

			if (i)
			{
				m_cmbTolType.BackColor = GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
			}
		}
		#endregion

		#region - FillOutControl -

		/// <summary>
		/// Rellenar el control con los valores recibidos
		/// </summary>
		/// <param name="value">Valor prinipal a mostrar</param>
		/// <param name="valPrec">Valor precisión del valor</param>
		/// <param name="minTol">Tolerancia inferior</param>
		/// <param name="maxTol">Tolerancia superior</param>
		/// <param name="highlightVal">Indica si se debe de destacar el valor principal</param>
		/// <param name="tolType">Tipo de tolerancia</param>
		private void FillOutControl(double value, int valPrec, double minTol, double maxTol, bool highlightVal, ToleranceType tolType)
		{
			// Precision is set before the value so the box shows it at that many decimals.
			// NumericUpDown throws ArgumentOutOfRangeException for a value outside its Minimum and
			// Maximum, which InitializeComponent sets to -100000 and 100000. A value of 150000
			// therefore fails here, and the same holds for both bounds.
			m_nudValue.DecimalPlaces = valPrec;
			m_nudValue.Value = Convert.ToDecimal(value);

			if(highlightVal)
			{
				m_nudValue.BackColor = GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
			}

			m_nudMinValueTol.DecimalPlaces = GlobalFunctions.GetDecimalPlaces(minTol);
			m_nudMinValueTol.Value = Convert.ToDecimal(minTol);

			m_nudMaxValueTol.DecimalPlaces = GlobalFunctions.GetDecimalPlaces(maxTol);
			m_nudMaxValueTol.Value = Convert.ToDecimal(maxTol);

			// Setting SelectedIndex raises SelectedIndexChanged, which enables the bound boxes
			// only for Regular. A value outside these four cases leaves the selection at -1, so no
			// event fires and the bound boxes stay enabled.
			switch (tolType)
            {
				case ToleranceType.Basic:
        	    	m_cmbTolType.SelectedIndex = 0;
					break;
    	    	case ToleranceType.Min:
					m_cmbTolType.SelectedIndex = 1;
					break;
        	    case ToleranceType.Max:
					m_cmbTolType.SelectedIndex = 2;
					break;
				case ToleranceType.Regular:
					m_cmbTolType.SelectedIndex = 3;
					break;
			}
		} 
		#endregion

		#region - Events -
		#region - Masks -
		/// <summary>
		/// Wired to Validated, so it runs when focus leaves the box after validation, not on every
		/// spin. It rechecks the bounds and then reports the new range.
		/// </summary>
		private void m_nudMinValueTol_ValueChanged(object sender, EventArgs e)
		{
			CheckNudMinMax();
			OnRangeChanged(this, e);
		}

		private void m_nudMaxValueTol_ValueChanged(object sender, EventArgs e)
		{
			CheckNudMinMax();
			OnRangeChanged(this, e);
		}

		private void m_nudValue_ValueChanged(object sender, EventArgs e)
		{
			OnValueChanged(this, e);
		} 
		#endregion

		/// <summary>
		/// Comprobar que est correcto el rengo de tolerancia
		/// </summary>
		private void CheckNudMinMax()
		{
			// Equal bounds count as valid. With min 0.2 and max 0.1 both boxes turn red; with min
			// 0.1 and max 0.1 both turn white.
			if(m_nudMinValueTol.Value <= m_nudMaxValueTol.Value)
			{
				m_nudMaxValueTol.BackColor = Color.White;
				m_nudMinValueTol.BackColor = Color.White;
			}
			else
			{
				m_nudMaxValueTol.BackColor = Color.Red;
				m_nudMinValueTol.BackColor = Color.Red;
			}
		}
		#endregion
		#endregion

		#region - Internal -
		/// <summary>
		/// No se debe poder modificar ningún campo de este control
		/// </summary>
		internal void LockInputs()
		{
			// The fit text box is not touched because it is read-only from creation.
			m_nudValue.Enabled = false;
			m_nudMinValueTol.Enabled = false;
			m_nudMaxValueTol.Enabled = false;
			m_cmbTolType.Enabled = false;
		} 
		#endregion

		#region - Tolerance type -
		private void m_cmbTolType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 3 is the fourth combo item, the regular type. Basic, min and max all disable
			// both bound boxes.
			m_nudMinValueTol.Enabled = m_cmbTolType.SelectedIndex == 3;
			m_nudMaxValueTol.Enabled = m_cmbTolType.SelectedIndex == 3;
		}
		#endregion

		#region - Designer -
		/// <summary>
		/// Liberar los recursos utilizados
		/// </summary>
		/// <param name="disposing">Indica si se deben liberar los recursos administrados</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the components container only on an explicit dispose, then lets the base
			// class release the child controls.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out a two-column table: a fixed 110-pixel label column and a filling input column.
		/// Value, fit, type, upper bound and lower bound occupy rows 0 to 4, and the grid spans
		/// both columns in row 5. The three numeric boxes start with two decimals, a 0.5 step and a
		/// range of -100000 to 100000, and their Validated events carry the change handlers.
		/// </summary>
		private void InitializeComponent()
		{
			m_grpMain = new GroupBox();
			m_tlpMain = new TableLayoutPanel();
			m_lblTolType = new Label();
			m_lblFit = new Label();
			m_lblValue = new Label();
			m_nudValue = new NumericUpDown();
			m_lblMaxValueTol = new Label();
			m_lblMinValueTol = new Label();
			m_nudMaxValueTol = new NumericUpDown();
			m_nudMinValueTol = new NumericUpDown();
			m_dgvTolerance = new DataGridView();
			m_colNumber = new DataGridViewTextBoxColumn();
			m_colTolerance = new DescriptionColumn();
			m_txtFit = new TextBox();
			m_cmbTolType = new ComboBox();
			m_grpMain.SuspendLayout();
			m_tlpMain.SuspendLayout();
			((ISupportInitialize)(m_nudValue)).BeginInit();
			((ISupportInitialize)(m_nudMaxValueTol)).BeginInit();
			((ISupportInitialize)(m_nudMinValueTol)).BeginInit();
			((ISupportInitialize)(m_dgvTolerance)).BeginInit();
			SuspendLayout();
			// 
			// m_grpMain
			// 
			m_grpMain.Controls.Add(m_tlpMain);
			m_grpMain.Dock = DockStyle.Fill;
			m_grpMain.Location = new Point(0, 0);
			m_grpMain.Margin = new Padding(0);
			m_grpMain.Name = StringResolver.DecodeString(-1831803961);
			m_grpMain.Size = new Size(252, 225);
			m_grpMain.TabIndex = 0;
			m_grpMain.TabStop = false;
			// 
			// m_tlpMain
			// 
			m_tlpMain.ColumnCount = 2;
			m_tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
			m_tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			m_tlpMain.Controls.Add(m_lblTolType, 0, 2);
			m_tlpMain.Controls.Add(m_lblFit, 0, 1);
			m_tlpMain.Controls.Add(m_lblValue, 0, 0);
			m_tlpMain.Controls.Add(m_nudValue, 1, 0);
			m_tlpMain.Controls.Add(m_lblMaxValueTol, 0, 3);
			m_tlpMain.Controls.Add(m_lblMinValueTol, 0, 4);
			m_tlpMain.Controls.Add(m_nudMaxValueTol, 1, 3);
			m_tlpMain.Controls.Add(m_nudMinValueTol, 1, 4);
			m_tlpMain.Controls.Add(m_dgvTolerance, 0, 5);
			m_tlpMain.Controls.Add(m_txtFit, 1, 1);
			m_tlpMain.Controls.Add(m_cmbTolType, 1, 2);
			m_tlpMain.Dock = DockStyle.Fill;
			m_tlpMain.Location = new Point(3, 16);
			m_tlpMain.Margin = new Padding(0);
			m_tlpMain.Name = StringResolver.DecodeString(-1831815961);
			m_tlpMain.RowCount = 6;
			m_tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			m_tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			m_tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			m_tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			m_tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			m_tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			m_tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			m_tlpMain.Size = new Size(246, 206);
			m_tlpMain.TabIndex = 0;
			// 
			// m_lblTolType
			// 
			m_lblTolType.AutoSize = true;
			m_lblTolType.Dock = DockStyle.Fill;
			m_lblTolType.Font = new Font(StringResolver.DecodeString(-1831813284), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
			m_lblTolType.Location = new Point(3, 50);
			m_lblTolType.Name = StringResolver.DecodeString(-1831803923);
			m_lblTolType.Size = new Size(104, 25);
			m_lblTolType.TabIndex = 9;
			m_lblTolType.Text = StringResolver.DecodeString(-1831804007);
			m_lblTolType.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// m_lblFit
			// 
			m_lblFit.AutoSize = true;
			m_lblFit.Dock = DockStyle.Fill;
			m_lblFit.Font = new Font(StringResolver.DecodeString(-1831813284), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
			m_lblFit.Location = new Point(3, 25);
			m_lblFit.Name = StringResolver.DecodeString(-1831804025);
			m_lblFit.Size = new Size(104, 25);
			m_lblFit.TabIndex = 8;
			m_lblFit.Text = StringResolver.DecodeString(-1831803977);
			m_lblFit.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// m_lblValue
			// 
			m_lblValue.AutoSize = true;
			m_lblValue.Dock = DockStyle.Fill;
			m_lblValue.Font = new Font(StringResolver.DecodeString(-1831813284), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
			m_lblValue.Location = new Point(3, 0);
			m_lblValue.Name = StringResolver.DecodeString(-1831803989);
			m_lblValue.Size = new Size(104, 25);
			m_lblValue.TabIndex = 0;
			m_lblValue.Text = StringResolver.DecodeString(-1831804331);
			m_lblValue.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// m_nudValue
			// 
			m_nudValue.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			m_nudValue.DecimalPlaces = 2;
			m_nudValue.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
			m_nudValue.Location = new Point(113, 3);
			m_nudValue.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
			m_nudValue.Minimum = new decimal(new int[] { 100000, 0, 0, int.MinValue });
			m_nudValue.Name = StringResolver.DecodeString(-1831804341);
			m_nudValue.Size = new Size(130, 20);
			m_nudValue.TabIndex = 3;
			m_nudValue.ThousandsSeparator = true;
			m_nudValue.Validated += new EventHandler(m_nudValue_ValueChanged);
			// 
			// m_lblMaxValueTol
			// 
			m_lblMaxValueTol.AutoSize = true;
			m_lblMaxValueTol.Dock = DockStyle.Fill;
			m_lblMaxValueTol.Font = new Font(StringResolver.DecodeString(-1831813284), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
			m_lblMaxValueTol.Location = new Point(3, 75);
			m_lblMaxValueTol.Name = StringResolver.DecodeString(-1831804301);
			m_lblMaxValueTol.Size = new Size(104, 25);
			m_lblMaxValueTol.TabIndex = 2;
			m_lblMaxValueTol.Text = StringResolver.DecodeString(-1831804389);
			m_lblMaxValueTol.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// m_lblMinValueTol
			// 
			m_lblMinValueTol.AutoSize = true;
			m_lblMinValueTol.Dock = DockStyle.Fill;
			m_lblMinValueTol.Font = new Font(StringResolver.DecodeString(-1831813284), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
			m_lblMinValueTol.Location = new Point(3, 100);
			m_lblMinValueTol.Name = StringResolver.DecodeString(-1831804415);
			m_lblMinValueTol.Size = new Size(104, 25);
			m_lblMinValueTol.TabIndex = 1;
			m_lblMinValueTol.Text = StringResolver.DecodeString(-1831804375);
			m_lblMinValueTol.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// m_nudMaxValueTol
			// 
			m_nudMaxValueTol.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			m_nudMaxValueTol.DecimalPlaces = 2;
			m_nudMaxValueTol.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
			m_nudMaxValueTol.Location = new Point(113, 78);
			m_nudMaxValueTol.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
			m_nudMaxValueTol.Minimum = new decimal(new int[] { 100000, 0, 0, int.MinValue });
			m_nudMaxValueTol.Name = StringResolver.DecodeString(-1831804201);
			m_nudMaxValueTol.Size = new Size(130, 20);
			m_nudMaxValueTol.TabIndex = 5;
			m_nudMaxValueTol.ThousandsSeparator = true;
			m_nudMaxValueTol.Validated += new EventHandler(m_nudMaxValueTol_ValueChanged);
			// 
			// m_nudMinValueTol
			// 
			m_nudMinValueTol.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			m_nudMinValueTol.DecimalPlaces = 2;
			m_nudMinValueTol.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
			m_nudMinValueTol.Location = new Point(113, 103);
			m_nudMinValueTol.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
			m_nudMinValueTol.Minimum = new decimal(new int[] { 100000, 0, 0, int.MinValue });
			m_nudMinValueTol.Name = StringResolver.DecodeString(-1831804167);
			m_nudMinValueTol.Size = new Size(130, 20);
			m_nudMinValueTol.TabIndex = 4;
			m_nudMinValueTol.ThousandsSeparator = true;
			m_nudMinValueTol.Validated += new EventHandler(m_nudMinValueTol_ValueChanged);
			// 
			// m_dgvTolerance
			// 
			m_dgvTolerance.AllowUserToAddRows = false;
			m_dgvTolerance.AllowUserToDeleteRows = false;
			m_dgvTolerance.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			m_dgvTolerance.Columns.AddRange(new DataGridViewColumn[] { m_colNumber, m_colTolerance });
			m_tlpMain.SetColumnSpan(m_dgvTolerance, 2);
			m_dgvTolerance.Dock = DockStyle.Fill;
			m_dgvTolerance.Location = new Point(3, 128);
			m_dgvTolerance.Name = StringResolver.DecodeString(-1831804189);
			m_dgvTolerance.ReadOnly = true;
			m_dgvTolerance.RowHeadersVisible = false;
			m_dgvTolerance.Size = new Size(240, 75);
			m_dgvTolerance.TabIndex = 6;
			// 
			// m_colNumber
			// 
			m_colNumber.HeaderText = StringResolver.DecodeString(-1831804275);
			m_colNumber.Name = StringResolver.DecodeString(-1831804282);
			m_colNumber.ReadOnly = true;
			m_colNumber.Width = 40;
			// 
			// m_colTolerance
			// 
			m_colTolerance.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			m_colTolerance.HeaderText = StringResolver.DecodeString(-1831804239);
			m_colTolerance.Name = StringResolver.DecodeString(-1831801509);
			m_colTolerance.ReadOnly = true;
			// 
			// m_txtFit
			// 
			m_txtFit.Dock = DockStyle.Fill;
			m_txtFit.Location = new Point(113, 28);
			m_txtFit.Name = StringResolver.DecodeString(-1831801536);
			m_txtFit.ReadOnly = true;
			m_txtFit.Size = new Size(130, 20);
			m_txtFit.TabIndex = 7;
			// 
			// m_cmbTolType
			// 
			m_cmbTolType.Dock = DockStyle.Fill;
			m_cmbTolType.FormattingEnabled = true;
			m_cmbTolType.Location = new Point(113, 53);
			m_cmbTolType.Name = StringResolver.DecodeString(-1831801486);
			m_cmbTolType.Size = new Size(130, 21);
			m_cmbTolType.TabIndex = 10;
			m_cmbTolType.SelectedIndexChanged += new EventHandler(m_cmbTolType_SelectedIndexChanged);
			// 
			// NumericReqControl
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(m_grpMain);
			Name = StringResolver.DecodeString(-1831801573);
			Size = new Size(252, 225);
			m_grpMain.ResumeLayout(false);
			m_tlpMain.ResumeLayout(false);
			m_tlpMain.PerformLayout();
			((ISupportInitialize)(m_nudValue)).EndInit();
			((ISupportInitialize)(m_nudMaxValueTol)).EndInit();
			((ISupportInitialize)(m_nudMinValueTol)).EndInit();
			((ISupportInitialize)(m_dgvTolerance)).EndInit();
			ResumeLayout(false);
		}
		#endregion
	}
}
