/*
 * Shows measurement type definitions in an editable grid and writes each user edit back to the
 * matching definition object in the static measurmentList. The constructor fills the grid while
 * onLoading is true, then clears the flag so the edit, validation and refresh code starts to
 * react. Rows are tied to definitions only by their name text, matched with
 * RtfHelpers.SameTextAndFormatting, so the name cell must stay unique. The family column decides
 * which editor the Other and tolerance cells get: a combo box, a chamfer selector or a read-only
 * text box. The two SetDefaultTolerances overloads let the caller swap the tolerance-name and
 * equipment lists later, refreshing the open rows.
 */
namespace TelmeNix.Settings.Setting_Group_Forms
{
	using TelmeNix.Definitions;
	using TelmeNix.Settings;
	using TelmeNix.Settings.Data_objects;
	using global::Settings.Controls;
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using System.Xml;

	public class MeasTypeListsForm : Form
	{
		private IContainer components;

		/// <summary>
		/// Every toolbar button below is wired to InsertSymbolButton_Click, which inserts the
		/// button's own Text into the name cell being edited.
		/// </summary>
		private ToolStripButton UtilityBul;

		private ToolStripButton GW_kisebbe;

		private ToolStripButton gw_kisjele;

		private ToolStripButton EPS;

		private ToolStripButton toolStripButton5;

		private ToolStripButton Csap_szelesseg;

		private ToolStripButton Tengelytav0_025;

		private DataGridView Szakkepesitesi;

		private ToolStripButton Gw_tav;

		private ToolStripButton Hossz_0_025;

		private ToolStripButton hossz0_01;

		private ToolStripButton Magassag0_025;

		private ToolStripButton felulet_eredmeny_difference;

		private ToolStripButton tavolsag_eredmeny;

		private ToolStripButton norm_hosszt_haromszog;

		private ToolStripLabel Megnevezes1;

		private ToolStripButton tavolsag_eredmeny0_025;

		private TableLayoutPanel tableLayoutPanel;

		private ToolStripButton EPS_szelesseg;

		private ToolStrip ToolStrip;

		private ToolStripButton UtilityToolStripButton2;

		private ToolStripButton toolStripButton1;

		private ToolStripButton norm_hosszt_haromszog0_025;

		private ToolStripButton csapszaggyal_eredmeny;

		/// <summary>
		/// True until the constructor has built all rows; the CellEndEdit and CellValidating
		/// handlers and both SetDefaultTolerances refresh loops do nothing while it is set.
		/// </summary>
		private bool onLoading = true;

		/// <summary>
		/// Names offered in the tolerance combo and chamfer selector cells; rebuilt by
		/// SetDefaultTolerances(List&lt;DefaultToleranceType&gt;).
		/// </summary>
		public List<string> defaultToleranceNames;

		/// <summary>
		/// Refers to the same list passed to SetDefaultTolerances(List&lt;Equipment&gt;); it is
		/// used to fill every equipment combo cell.
		/// </summary>
		private List<Equipment> equipmentList;

		/// <summary>
		/// Options for the Other cell of rows whose family is "Datum".
		/// </summary>
		private StringCollection calculatedDatumTypes;

		private StringCollection textDatumTypes;

		private DescriptionColumn Column1;

		private DataGridViewTextBoxColumn Column2;

		private DataGridViewComboBoxColumn measCathegoryColumn;

		private DataGridViewTextBoxColumn tolerancedFeatureColumn;

		private DataGridViewComboBoxColumn SWDimensionType;

		private DataGridViewTextBoxColumn DatumNevek;

		private DataGridViewComboBoxColumn defaultEquipmentColumn;

		/// <summary>
		/// Static, so all instances share it; each constructor replaces it. Loaded entries are the
		/// same objects as in the caller's measList, so edits in the grid change those objects
		/// directly.
		/// </summary>
		public static List<MeasurmentTypeDefintion> measurmentList;

		public MeasTypeListsForm(List<MeasurmentDefinitionObject> measList, List<DefaultToleranceType> defTolList, List<Equipment> defEqList, bool isInProjectSettings)
		{
			// Header texts set by the designer are overwritten here with localized resource
			// strings.
			this.InitializeComponent();
			Megnevezes1.Text = SettingsDB.Resources.GetString("SzerszamosFormGroup_1", IGManager.Culture);
			Column2.HeaderText = SettingsDB.Resources.GetString("SzerszamosFormGroup_0", IGManager.Culture);
			Column1.HeaderText = SettingsDB.Resources.GetString("SzerszamosFormGroup_2", IGManager.Culture);
			measCathegoryColumn.HeaderText = SettingsDB.Resources.GetString("SzerszamosFormGroup_3", IGManager.Culture);
			DatumNevek.HeaderText = SettingsDB.Resources.GetString("SzerszamosFormGroup_4", IGManager.Culture);
			SWDimensionType.HeaderText = SettingsDB.Resources.GetString("SzerszamosFormGroup_5", IGManager.Culture);
			tolerancedFeatureColumn.HeaderText = SettingsDB.Resources.GetString("SzerszamosFormGroup_6", IGManager.Culture);
			defaultEquipmentColumn.HeaderText = SettingsDB.Resources.GetString("SzerszamosFormGroup_7", IGManager.Culture);

			List<string> dimensionSWNames = TelmeNix_Definitions.SW_IG_TagsConvertor.GetDimensionSWNames();
			// "-" is the first SW type option and stands for a definition with no SW type or one
			// not in the known list.
			SWDimensionType.Items.Add("-");
			foreach (string s in dimensionSWNames)
			{
				SWDimensionType.Items.Add(s);
			}

			calculatedDatumTypes = new StringCollection();
			textDatumTypes = new StringCollection();
			this.LoadCalculatedDatumTypes();
			this.LoadTextDatumTypes();

			defaultToleranceNames = new List<string>();
			this.SetDefaultTolerances(defTolList);
			// Resolves to the List<Equipment> overload, which stores equipmentList; this must run
			// before the row loop because setEquipmentComboBoxCell reads that list.
			this.SetDefaultTolerances(defEqList);

			measurmentList = new List<MeasurmentTypeDefintion>();
			int num;
			foreach (MeasurmentDefinitionObject measurmentDefinitionObject in measList)
			{
				// An exact runtime type check, so objects of any other MeasurmentDefinitionObject
				// type, subclasses included, get no row.
				if (measurmentDefinitionObject.GetType().Equals(typeof(MeasurmentTypeDefintion)))
				{
					measurmentList.Add((MeasurmentTypeDefintion)measurmentDefinitionObject);
					num = Szakkepesitesi.Rows.Add();
					Szakkepesitesi[Column1.Index, num].Value = measurmentDefinitionObject.Name;
					Szakkepesitesi[measCathegoryColumn.Index, num].Value = measurmentDefinitionObject.Family;
					// The family column is read-only by default; loaded rows get an editable
					// family cell, while new rows get one only after a name is typed.
					Szakkepesitesi[measCathegoryColumn.Index, num].ReadOnly = false;
					if (((MeasurmentTypeDefintion)measurmentDefinitionObject).Other != null)
					{
						Szakkepesitesi[DatumNevek.Index, num].Value = ((MeasurmentTypeDefintion)measurmentDefinitionObject).Other;
					}
					string swDimType = ((MeasurmentTypeDefintion)measurmentDefinitionObject).SWDimType;
					// A stored SW type not in the combo items is shown as "-", because a combo
					// cell cannot hold a value missing from its items.
					if (swDimType != null && SWDimensionType.Items.Contains(swDimType))
					{
						Szakkepesitesi[SWDimensionType.Index, num].Value = swDimType;
					}
					else
					{
						Szakkepesitesi[SWDimensionType.Index, num].Value = "-";
					}
					Szakkepesitesi[SWDimensionType.Index, num].ReadOnly = false;
					this.setDatumCellReadOnly(num);
					this.initTolNameCell((MeasurmentTypeDefintion)measurmentDefinitionObject, num);
					this.setEquipmentComboBoxCell((MeasurmentTypeDefintion)measurmentDefinitionObject, num);
				}
			}
			// Cleared only after all rows exist, so the handlers ignore the values written while
			// filling the grid.
			this.onLoading = false;
			if (isInProjectSettings)
			{
				// In project settings only the tolerance and equipment columns stay editable;
				// every other column is locked and greyed out.
				for (int i = 0; i < this.Szakkepesitesi.Columns.Count; i++)
				{
					if (i != this.tolerancedFeatureColumn.Index && i != this.defaultEquipmentColumn.Index)
					{
						this.Szakkepesitesi.Columns[i].ReadOnly = true;
						this.Szakkepesitesi.Columns[i].DefaultCellStyle.BackColor = SystemColors.Control;
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the equipment combo of one row with an empty entry first, meaning no equipment,
		/// followed by every item of equipmentList. It selects the definition's DefaultEquipment if
		/// the items contain it, otherwise the empty entry.
		/// </summary>
		private void setEquipmentComboBoxCell(MeasurmentDefinitionObject measDefObj, int rowIndex)
		{
			DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)this.Szakkepesitesi[this.defaultEquipmentColumn.Index, rowIndex];
			cell.Items.Clear();
			cell.Items.Add(string.Empty);
			foreach (Equipment item in equipmentList)
			{
				cell.Items.Add(item);
			}
			Equipment value = ((MeasurmentTypeDefintion)measDefObj).DefaultEquipment;
			if (value != null && cell.Items.Contains(value))
			{
				cell.Value = value;
			}
			else
			{
				cell.Value = string.Empty;
			}
		}

		/// <summary>
		/// Chooses the tolerance cell editor from the family: a combo of unique tolerance names for
		/// "Feature Control Frame", a ChamferDefTolSelectorCell holding both the linear and the
		/// angle tolerance name for "Chamfer", and a read-only cell for any other family. A stored
		/// name not in the list is shown as empty.
		/// </summary>
		private void initTolNameCell(MeasurmentDefinitionObject measDefObj, int rowIndex)
		{
			if (measDefObj.Family.Equals("Feature Control Frame"))
			{
				this.Szakkepesitesi[tolerancedFeatureColumn.Index, rowIndex] = new DataGridViewComboBoxCell();
				DataGridViewComboBoxCell dataGridViewComboBoxCell = (DataGridViewComboBoxCell)this.Szakkepesitesi[tolerancedFeatureColumn.Index, rowIndex];
				dataGridViewComboBoxCell.ReadOnly = false;
				dataGridViewComboBoxCell.Items.Clear();
				dataGridViewComboBoxCell.Items.Add(string.Empty);
				foreach (string text in this.defaultToleranceNames)
				{
					if (!dataGridViewComboBoxCell.Items.Contains(text))
					{
						dataGridViewComboBoxCell.Items.Add(text);
					}
				}
				if (dataGridViewComboBoxCell.Items.Contains(measDefObj.DefaultToleranceName))
				{
					dataGridViewComboBoxCell.Value = measDefObj.DefaultToleranceName;
				}
				else
				{
					dataGridViewComboBoxCell.Value = string.Empty;
				}
			}
			else if (measDefObj.Family.Equals("Chamfer"))
			{
				this.Szakkepesitesi[tolerancedFeatureColumn.Index, rowIndex] = new ChamferDefTolSelectorCell();
				ChamferDefTolSelectorCell obj = (ChamferDefTolSelectorCell)this.Szakkepesitesi[tolerancedFeatureColumn.Index, rowIndex];
				obj.ReadOnly = false;
				obj.FillDefaultToleranceNameList(this.defaultToleranceNames);
				obj.ComposeValue(measDefObj.DefaultToleranceName, measDefObj.AngleDefaultToleranceName);
			}
			else
			{
				this.Szakkepesitesi[tolerancedFeatureColumn.Index, rowIndex].ReadOnly = true;
			}
		}

		/// <summary>
		/// True only when every row passes both the name/family check and the Datum check; the
		/// first failing row ends the loop.
		/// </summary>
		public bool AreAllRowsValid()
		{
			foreach (object obj in this.Szakkepesitesi.Rows)
			{
				DataGridViewRow dataGridViewRow = (DataGridViewRow)obj;
				if (!this.IsNameCellValid(dataGridViewRow) || !this.IsThisRowValid(dataGridViewRow))
				{
					return false;
				}
			}
			return true;
		}

		private bool IsNameCellValid(DataGridViewRow dataRow)
		{
			// A row with an empty or blank name always passes; a named row needs a non-empty
			// family. Example: name "Gap" with no family fails.
			return dataRow.Cells[Column1.Index].Value == null || RtfHelpers.SameTextAndFormatting(dataRow.Cells[Column1.Index].Value.ToString().Trim(), string.Empty) || (dataRow.Cells[measCathegoryColumn.Index].Value != null && !dataRow.Cells[measCathegoryColumn.Index].Value.ToString().Equals(string.Empty));
		}

		/// <summary>
		/// Routes a finished edit by column index, which follows the column order set in
		/// InitializeComponent: 1 name, 2 family, 3 Other, 4 SW type, 5 tolerance, 6 equipment.
		/// Column 0 holds the row number and is read-only.
		/// </summary>
		private void Szakkepesitesi_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (!this.onLoading)
			{
				int columnIndex = e.ColumnIndex;
				if (columnIndex != 1)
				{
					switch (columnIndex)
					{
					case 2:
						this.handleMeasCathegoryColumnChange(e);
						return;
					case 3:
						this.handleOtherChange(e);
						return;
					case 4:
						this.handleSWTypeCellValueChanges(e);
						return;
					case 5:
						this.handleFCFToleranceNameCellChange(e);
						return;
					case 6:
						this.handleDefaultEquipmentCellChange(e);
						return;
					default:
						return;
					}
				}
				else
				{
					this.handleMeasTypeCathegoryChange(e);
				}
			}
		}

		/// <summary>
		/// After a name has been entered the family cell of that row becomes editable.
		/// </summary>
		private void handleMeasTypeCathegoryChange(DataGridViewCellEventArgs e)
		{
			this.Szakkepesitesi[measCathegoryColumn.Index, e.RowIndex].ReadOnly = false;
		}

		private void handleSWTypeCellValueChanges(DataGridViewCellEventArgs e)
		{
			// The row's name finds its definition; only the first match is updated, and a null
			// cell value leaves it unchanged.
			string text = this.Szakkepesitesi[Column1.Index, e.RowIndex].Value.ToString();
			foreach (MeasurmentTypeDefintion measurmentTypeDefintion in measurmentList)
			{
				if (RtfHelpers.SameTextAndFormatting(measurmentTypeDefintion.Name, text) && this.Szakkepesitesi[e.ColumnIndex, e.RowIndex].Value != null)
				{
					measurmentTypeDefintion.SWDimType = this.Szakkepesitesi[e.ColumnIndex, e.RowIndex].Value.ToString();
					break;
				}
			}
		}

		/// <summary>
		/// A chamfer cell yields two names through SplitValue; any other cell gives its value as
		/// the linear name and an empty angle name, so editing a non-chamfer row always clears
		/// AngleDefaultToleranceName.
		/// </summary>
		private void handleFCFToleranceNameCellChange(DataGridViewCellEventArgs e)
		{
			string text;
			string angleDefTolName;
			bool flag = false;
			// The exact type of the cell tells whether this row was given a chamfer selector by
			// initTolNameCell or handleMeasCathegoryColumnChange.
			if (Szakkepesitesi[e.ColumnIndex, e.RowIndex].GetType().Equals(typeof(ChamferDefTolSelectorCell)))
			{
				((ChamferDefTolSelectorCell)Szakkepesitesi[e.ColumnIndex, e.RowIndex]).SplitValue(out text, out angleDefTolName);
				flag = true;
			}
			else
			{
				text = Szakkepesitesi[e.ColumnIndex, e.RowIndex].Value.ToString();
				angleDefTolName = string.Empty;
			}
			string text2 = this.Szakkepesitesi[Column1.Index, e.RowIndex].Value.ToString();
			foreach (MeasurmentTypeDefintion measurmentTypeDefintion in measurmentList)
			{
				if (RtfHelpers.SameTextAndFormatting(measurmentTypeDefintion.Name, text2) && Szakkepesitesi[e.ColumnIndex, e.RowIndex].Value != null)
				{
					measurmentTypeDefintion.DefaultToleranceName = text;
					measurmentTypeDefintion.AngleDefaultToleranceName = (flag ? angleDefTolName : string.Empty);
					break;
				}
			}
		}

		private void handleDefaultEquipmentCellChange(DataGridViewCellEventArgs e)
		{
			// Rows without a name have no definition to update, so the edit is ignored.
			object nameValue = Szakkepesitesi[Column1.Index, e.RowIndex].Value;
			if (nameValue == null)
			{
				return;
			}
			string text = nameValue.ToString();
			object value = Szakkepesitesi[e.ColumnIndex, e.RowIndex].Value;
			MeasurmentTypeDefintion measurmentTypeDefintion = null;
			foreach (MeasurmentTypeDefintion measurmentTypeDefintion2 in measurmentList)
			{
				if (RtfHelpers.SameTextAndFormatting(measurmentTypeDefintion2.Name, text))
				{
					measurmentTypeDefintion = measurmentTypeDefintion2;
					break;
				}
			}
			if (measurmentTypeDefintion == null)
			{
				return;
			}
			// The empty entry, like a null value, clears DefaultEquipment.
			if (value == null || value.ToString().Equals(string.Empty))
			{
				measurmentTypeDefintion.DefaultEquipment = null;
				return;
			}
			// Matched by ToString, which covers a cell value that is either the Equipment object
			// or its text; if nothing matches, the previous DefaultEquipment stays.
			foreach (Equipment equipment in equipmentList)
			{
				if (equipment.ToString().Equals(value.ToString()))
				{
					measurmentTypeDefintion.DefaultEquipment = equipment;
					return;
				}
			}
		}

		/// <summary>
		/// Stores the new family, then resets the Other and tolerance cells to empty read-only text
		/// boxes and unlocks the SW type cell. A "Datum" family then gets an Other combo of
		/// calculated datum types, "Feature Control Frame" a tolerance combo set to empty, and
		/// "Chamfer" a chamfer selector with both names empty.
		/// </summary>
		private void handleMeasCathegoryColumnChange(DataGridViewCellEventArgs e)
		{
			string text = this.Szakkepesitesi[Column1.Index, e.RowIndex].Value.ToString();
			foreach (MeasurmentTypeDefintion measurmentTypeDefintion in measurmentList)
			{
				if (RtfHelpers.SameTextAndFormatting(measurmentTypeDefintion.Name, text) && Szakkepesitesi[e.ColumnIndex, e.RowIndex].Value != null)
				{
					measurmentTypeDefintion.Family = Szakkepesitesi[e.ColumnIndex, e.RowIndex].Value.ToString();
					break;
				}
			}
			// Replacing the cell object, not just its value, drops any combo or chamfer editor
			// left from the earlier family.
			this.Szakkepesitesi[DatumNevek.Index, e.RowIndex] = new DataGridViewTextBoxCell();
			this.Szakkepesitesi[DatumNevek.Index, e.RowIndex].Value = string.Empty;
			this.Szakkepesitesi[DatumNevek.Index, e.RowIndex].ReadOnly = true;
			this.Szakkepesitesi[SWDimensionType.Index, e.RowIndex].ReadOnly = false;
			this.Szakkepesitesi[tolerancedFeatureColumn.Index, e.RowIndex] = new DataGridViewTextBoxCell();
			this.Szakkepesitesi[tolerancedFeatureColumn.Index, e.RowIndex].Value = string.Empty;
			this.Szakkepesitesi[tolerancedFeatureColumn.Index, e.RowIndex].ReadOnly = true;
			if (Szakkepesitesi[e.ColumnIndex, e.RowIndex].Value != null)
			{
				string text2 = Szakkepesitesi[e.ColumnIndex, e.RowIndex].Value.ToString();
				if (text2.Equals("Datum"))
				{
					this.Szakkepesitesi[DatumNevek.Index, e.RowIndex] = new DataGridViewComboBoxCell();
					this.Szakkepesitesi[DatumNevek.Index, e.RowIndex].ReadOnly = false;
					foreach (string item in this.calculatedDatumTypes)
					{
						((DataGridViewComboBoxCell)this.Szakkepesitesi[DatumNevek.Index, e.RowIndex]).Items.Add(item);
					}
					return;
				}
				if (text2.Equals("Feature Control Frame"))
				{
					this.Szakkepesitesi[tolerancedFeatureColumn.Index, e.RowIndex] = new DataGridViewComboBoxCell();
					DataGridViewComboBoxCell dataGridViewComboBoxCell = (DataGridViewComboBoxCell)this.Szakkepesitesi[tolerancedFeatureColumn.Index, e.RowIndex];
					dataGridViewComboBoxCell.ReadOnly = false;
					dataGridViewComboBoxCell.Items.Clear();
					dataGridViewComboBoxCell.Items.Add(string.Empty);
					foreach (string text3 in this.defaultToleranceNames)
					{
						if (!dataGridViewComboBoxCell.Items.Contains(text3))
						{
							dataGridViewComboBoxCell.Items.Add(text3);
						}
					}
					dataGridViewComboBoxCell.Value = string.Empty;
					return;
				}
				if (text2.Equals("Chamfer"))
				{
					this.Szakkepesitesi[tolerancedFeatureColumn.Index, e.RowIndex] = new ChamferDefTolSelectorCell();
					ChamferDefTolSelectorCell obj = (ChamferDefTolSelectorCell)this.Szakkepesitesi[tolerancedFeatureColumn.Index, e.RowIndex];
					obj.ReadOnly = false;
					obj.FillDefaultToleranceNameList(this.defaultToleranceNames);
					obj.ComposeValue(string.Empty, string.Empty);
				}
			}
		}

		/// <summary>
		/// Copies the Other cell text to the first definition with the row's name.
		/// </summary>
		private void handleOtherChange(DataGridViewCellEventArgs e)
		{
			string text = this.Szakkepesitesi[Column1.Index, e.RowIndex].Value.ToString();
			foreach (MeasurmentTypeDefintion measurmentTypeDefintion in measurmentList)
			{
				if (RtfHelpers.SameTextAndFormatting(measurmentTypeDefintion.Name, text) && Szakkepesitesi[e.ColumnIndex, e.RowIndex].Value != null)
				{
					measurmentTypeDefintion.Other = Szakkepesitesi[e.ColumnIndex, e.RowIndex].Value.ToString();
					break;
				}
			}
		}

		/// <summary>
		/// Checks a new or changed name: blank names are rejected, and a name already used by a
		/// definition is rejected unless the text did not change. A name typed into an empty row
		/// creates a new definition; a renamed row renames the definition holding the old name.
		/// </summary>
		private void Szakkepesitesi_CellValidating(DataGridViewCellValidatingEventArgs e)
		{
			object value = this.Szakkepesitesi[e.ColumnIndex, e.RowIndex].Value;
			object formattedValue = e.FormattedValue;
			if (formattedValue == null || RtfHelpers.SameTextAndFormatting(formattedValue.ToString().Trim(), string.Empty))
			{
				MessageBox.Show(SettingsDB.Resources.GetString("SzerszamosForm_2", IGManager.Culture));
				e.Cancel = true;
				return;
			}
			// True when no definition has this exact name yet.
			bool flag = this.DoesThisNameAppearOnlyOnceInTable(formattedValue.ToString());
			string @string = SettingsDB.Resources.GetString("SzerszamosForm_5", IGManager.Culture);
			// An empty old value means the name is typed into a fresh row.
			if (value == null || value.ToString().Equals(string.Empty))
			{
				MeasurmentTypeDefintion item;
				if (!flag)
				{
					MessageBox.Show(@string);
					e.Cancel = true;
					return;
				}
				// The definition gets the typed name and an empty second argument; family and the
				// other fields are filled later by CellEndEdit as those cells are edited.
				item = new MeasurmentTypeDefintion(formattedValue.ToString(), string.Empty);
				MeasTypeListsForm.measurmentList.Add(item);
				return;
			}
			else if (!RtfHelpers.SameTextAndFormatting(formattedValue.ToString(), value.ToString()))
			{
				// The uniqueness check runs only for changed text, so keeping a row's own name is
				// never reported as a duplicate.
				if (!flag)
				{
					MessageBox.Show(@string);
					e.Cancel = true;
					return;
				}
				foreach (MeasurmentTypeDefintion measurmentTypeDefintion in measurmentList)
				{
					// The stored name is compared with the old cell value by object.Equals, so
					// this finds the definition the row pointed to before the edit.
					if (object.Equals(measurmentTypeDefintion.Name, value))
					{
						measurmentTypeDefintion.Name = formattedValue.ToString();
						break;
					}
				}
				return;
			}
		}

		private void handleCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			// Only name-column cells in edit mode are checked, so merely moving through cells or
			// loading rows runs no validation.
			if (!this.onLoading && e.RowIndex != -1 && this.Szakkepesitesi.CurrentCell.IsInEditMode && e.ColumnIndex == this.Column1.Index)
			{
				this.Szakkepesitesi_CellValidating(e);
			}
		}

		private bool DoesThisNameAppearOnlyOnceInTable(string nev)
		{
			// Uses plain string equality, not the RTF-aware compare used elsewhere. Example: with
			// "Len" in the list, typing "Len" gives a count of 1 and so false.
			return MeasTypeListsForm.measurmentList.Where((MeasurmentTypeDefintion measdef) => measdef.Name == nev).Count<MeasurmentTypeDefintion>() <= 0;
		}

		/// <summary>
		/// Keeps the # column in step whenever rows are added or removed.
		/// </summary>
		private void Szakkepesitesi_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			this.RenumberRows();
		}

		private void Szakkepesitesi_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
		{
			this.RenumberRows();
		}

		/// <summary>
		/// Drops the first definition whose name matches the deleted row; rows with a blank name
		/// have none to remove.
		/// </summary>
		private void Szakkepesitesi_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
		{
			object value = e.Row.Cells[Column1.Index].Value;
			if (value != null && !RtfHelpers.SameTextAndFormatting(value.ToString().Trim(), string.Empty))
			{
				string text = e.Row.Cells[Column1.Index].Value.ToString();
				for (int i = 0; i < MeasTypeListsForm.measurmentList.Count; i++)
				{
					if (RtfHelpers.SameTextAndFormatting(text, MeasTypeListsForm.measurmentList[i].Name))
					{
						MeasTypeListsForm.measurmentList.RemoveAt(i);
						return;
					}
				}
			}
		}

		/// <summary>
		/// For a loaded "Datum" row that has an Other value, swaps the text cell for a combo of
		/// calculated datum types and puts the saved value back.
		/// </summary>
		private void setDatumCellReadOnly(int rowIndex)
		{
			if (this.Szakkepesitesi[DatumNevek.Index, rowIndex].Value != null && this.Szakkepesitesi[measCathegoryColumn.Index, rowIndex].Value.ToString().Equals("Datum"))
			{
				string value = this.Szakkepesitesi[DatumNevek.Index, rowIndex].Value.ToString();
				this.Szakkepesitesi[DatumNevek.Index, rowIndex] = new DataGridViewComboBoxCell();
				this.Szakkepesitesi[DatumNevek.Index, rowIndex].ReadOnly = false;
				foreach (string item in this.calculatedDatumTypes)
				{
					((DataGridViewComboBoxCell)this.Szakkepesitesi[DatumNevek.Index, rowIndex]).Items.Add(item);
				}
				this.Szakkepesitesi[DatumNevek.Index, rowIndex].Value = value;
			}
		}

		private bool IsThisRowValid(DataGridViewRow row)
		{
			// Rows of any family but "Datum" pass; a Datum row needs a non-empty Other cell.
			return (row.Cells[measCathegoryColumn.Index].Value == null || !row.Cells[measCathegoryColumn.Index].Value.ToString().Equals("Datum") || (row.Cells[DatumNevek.Index].Value != null && !row.Cells[DatumNevek.Index].Value.ToString().Equals(string.Empty)));
		}

		private void LoadCalculatedDatumTypes()
		{
			// Both lists come from ListLoader under the "DatumTypes" key, one of the CALCULATED
			// kind and one of the TEXT kind.
			this.calculatedDatumTypes = ListLoader.GetStringsFromString(ListLoader.ListKind.CALCULATED, "DatumTypes");
		}

		private void LoadTextDatumTypes()
		{
			this.textDatumTypes = ListLoader.GetStringsFromString(ListLoader.ListKind.TEXT, "DatumTypes");
		}

		/// <summary>
		/// Reads one attribute from each Dimension element under the Dimensions root and collects
		/// the attribute's first child text. Each Dimension element must carry that attribute,
		/// since its first child is read with no null check.
		/// </summary>
		private StringCollection GetDataFromXMLString(string xml, string parameter)
		{
			StringCollection stringCollection = new StringCollection();
			XmlDocument xmlDocument = new XmlDocument();
			// With no resolver, no external resources such as DTDs are fetched while loading.
			xmlDocument.XmlResolver = null;
			xmlDocument.LoadXml(xml);
			foreach (XmlNode xmlNode in xmlDocument.SelectSingleNode("Dimensions").SelectNodes("Dimension"))
			{
				XmlNode namedItem = xmlNode.Attributes.GetNamedItem(parameter);
				stringCollection.Add(namedItem.FirstChild.InnerText);
			}
			return stringCollection;
		}

		private void RenumberRows()
		{
			foreach (object obj in this.Szakkepesitesi.Rows)
			{
				DataGridViewRow dataGridViewRow = (DataGridViewRow)obj;
				// The # column shows the 1-based position. Example: after deleting the second of
				// three rows, the rows read 1 and 2.
				dataGridViewRow.Cells[Column2.Index].Value = dataGridViewRow.Index + 1;
			}
		}

		private void InsertSymbolButton_Click(object sender, EventArgs e)
		{
			// Inserts only while a name cell (column 1) is being edited.
			if (this.Szakkepesitesi.CurrentCell.RowIndex < 0 || this.Szakkepesitesi.CurrentCell.ColumnIndex != 1 || !this.Szakkepesitesi.CurrentCell.IsInEditMode)
			{
				return;
			}
			string text = ((ToolStripItem)sender).Text;
			if (this.Szakkepesitesi.CurrentCell.GetType().Equals(typeof(RichTextBoxCell)))
			{
				RtfEditingControl rtfEditingControl = (RtfEditingControl)this.Szakkepesitesi.EditingControl;
				string text2 = rtfEditingControl.SelectedRtf;
				// Cuts the selected RTF at its last " }" and appends a \superscript control word,
				// the button text and a closing brace. Example: "{\rtf1 abc }" with the "°" button
				// becomes "{\rtf1 abc \superscript ° }".
				text2 = text2.Remove(text2.LastIndexOf(" }")) + " \\superscript " + text + " }";
				rtfEditingControl.SelectedRtf = text2;
				return;
			}
			DataGridViewTextBoxEditingControl dataGridViewTextBoxEditingControl = (DataGridViewTextBoxEditingControl)this.Szakkepesitesi.EditingControl;
			// Plain text cells get the symbol appended at the end, and the caret moves after it.
			dataGridViewTextBoxEditingControl.Text = dataGridViewTextBoxEditingControl.Text + text;
			dataGridViewTextBoxEditingControl.SelectionStart = dataGridViewTextBoxEditingControl.Text.Length;
			dataGridViewTextBoxEditingControl.SelectionLength = 0;
		}

		/// <summary>
		/// Returns a code for the first rule a row breaks, checked in this order: -2 empty family,
		/// -1 empty name, -3 Datum row without Other, otherwise 0.
		/// </summary>
		private int IsThisRowValid_(DataGridViewRow row)
		{
			DataGridViewComboBoxCell dataGridViewComboBoxCell = (DataGridViewComboBoxCell)row.Cells[measCathegoryColumn.Index];
			if (dataGridViewComboBoxCell.Value == null || dataGridViewComboBoxCell.Value.ToString().Equals(string.Empty))
			{
				return -2;
			}
			if (row.Cells[Column1.Index].Value == null || row.Cells[Column1.Index].Value.ToString().Equals(string.Empty))
			{
				return -1;
			}
			if (!this.IsThisRowValid(row))
			{
				return -3;
			}
			return 0;
		}

		internal void SetDefaultTolerances(List<DefaultToleranceType> defTols)
		{
			// The names are copied, so later changes to defTols do not reach the grid until this
			// is called again.
			this.defaultToleranceNames.Clear();
			foreach (DefaultToleranceType defaultToleranceType in defTols)
			{
				this.defaultToleranceNames.Add(defaultToleranceType.Name);
			}
			// During the constructor no rows exist yet, and initTolNameCell reads the new names
			// itself.
			if (this.onLoading)
			{
				return;
			}
			foreach (DataGridViewRow dataGridViewRow in this.Szakkepesitesi.Rows)
			{
				if (dataGridViewRow.Cells[this.tolerancedFeatureColumn.Index].GetType().Equals(typeof(DataGridViewComboBoxCell)))
				{
					DataGridViewComboBoxCell dataGridViewComboBoxCell = (DataGridViewComboBoxCell)dataGridViewRow.Cells[this.tolerancedFeatureColumn.Index];
					object value = dataGridViewComboBoxCell.Value;
					dataGridViewComboBoxCell.Items.Clear();
					dataGridViewComboBoxCell.Items.Add(string.Empty);
					foreach (string text in this.defaultToleranceNames)
					{
						if (!dataGridViewComboBoxCell.Items.Contains(text))
						{
							dataGridViewComboBoxCell.Items.Add(text);
						}
					}
					// The earlier selection is kept only if that name is still in the new list,
					// otherwise the cell falls back to the empty entry.
					dataGridViewComboBoxCell.Value = (dataGridViewComboBoxCell.Items.Contains(value) ? value : string.Empty);
				}
				else if (dataGridViewRow.Cells[this.tolerancedFeatureColumn.Index].GetType().Equals(typeof(ChamferDefTolSelectorCell)))
				{
					ChamferDefTolSelectorCell cell = (ChamferDefTolSelectorCell)dataGridViewRow.Cells[this.tolerancedFeatureColumn.Index];
					object value2 = cell.Value;
					cell.FillDefaultToleranceNameList(this.defaultToleranceNames);
					cell.Value = value2;
				}
			}
		}

		/// <summary>
		/// Stores the equipment list and, once loaded, rebuilds every equipment combo with the
		/// empty entry first and no duplicate items.
		/// </summary>
		internal void SetDefaultTolerances(List<Equipment> equipments)
		{
			this.equipmentList = equipments;
			if (this.onLoading)
			{
				return;
			}
			foreach (DataGridViewRow dataGridViewRow in this.Szakkepesitesi.Rows)
			{
				if (dataGridViewRow.Cells[this.defaultEquipmentColumn.Index].GetType().Equals(typeof(DataGridViewComboBoxCell)))
				{
					DataGridViewComboBoxCell obj = (DataGridViewComboBoxCell)dataGridViewRow.Cells[this.defaultEquipmentColumn.Index];
					object val = obj.Value;
					obj.Items.Clear();
					obj.Items.Add(string.Empty);
					foreach (Equipment item in this.equipmentList)
					{
						if (!obj.Items.Contains(item))
						{
							obj.Items.Add(item);
						}
					}
					// A previous choice missing from the new list is replaced by the empty entry
					// so the combo never holds a value outside its items.
					dataGridViewRow.Cells[this.defaultEquipmentColumn.Index].Value = ((val != null && obj.Items.Contains(val)) ? val : string.Empty);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Releases the designer's component container before the base form cleans up.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the borderless layout: a toolbar row of fixed height above the grid. The order of
		/// the columns passed to AddRange fixes the indices used in Szakkepesitesi_CellEndEdit and
		/// InsertSymbolButton_Click.
		/// </summary>
		private void InitializeComponent()
		{
			this.Szakkepesitesi = new DataGridView();
			this.tableLayoutPanel = new TableLayoutPanel();
			this.ToolStrip = new ToolStrip();
			this.Megnevezes1 = new ToolStripLabel();
			this.GW_kisebbe = new ToolStripButton();
			this.gw_kisjele = new ToolStripButton();
			this.Csap_szelesseg = new ToolStripButton();
			this.EPS_szelesseg = new ToolStripButton();
			this.EPS = new ToolStripButton();
			this.toolStripButton5 = new ToolStripButton();
			this.Tengelytav0_025 = new ToolStripButton();
			this.Gw_tav = new ToolStripButton();
			this.Hossz_0_025 = new ToolStripButton();
			this.Magassag0_025 = new ToolStripButton();
			this.felulet_eredmeny_difference = new ToolStripButton();
			this.tavolsag_eredmeny = new ToolStripButton();
			this.norm_hosszt_haromszog = new ToolStripButton();
			this.tavolsag_eredmeny0_025 = new ToolStripButton();
			this.UtilityBul = new ToolStripButton();
			this.csapszaggyal_eredmeny = new ToolStripButton();
			this.norm_hosszt_haromszog0_025 = new ToolStripButton();
			this.hossz0_01 = new ToolStripButton();
			this.toolStripButton1 = new ToolStripButton();
			this.UtilityToolStripButton2 = new ToolStripButton();
			this.Column1 = new DescriptionColumn();
			this.Column2 = new DataGridViewTextBoxColumn();
			this.measCathegoryColumn = new DataGridViewComboBoxColumn();
			this.DatumNevek = new DataGridViewTextBoxColumn();
			this.SWDimensionType = new DataGridViewComboBoxColumn();
			this.tolerancedFeatureColumn = new DataGridViewTextBoxColumn();
			this.defaultEquipmentColumn = new DataGridViewComboBoxColumn();
			((ISupportInitialize)this.Szakkepesitesi).BeginInit();
			this.tableLayoutPanel.SuspendLayout();
			this.ToolStrip.SuspendLayout();
			base.SuspendLayout();
			this.Szakkepesitesi.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom);
			this.Szakkepesitesi.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.Szakkepesitesi.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.Szakkepesitesi.Columns.AddRange(new DataGridViewColumn[]
			{
				this.Column2,
				this.Column1,
				this.measCathegoryColumn,
				this.DatumNevek,
				this.SWDimensionType,
				this.tolerancedFeatureColumn,
				this.defaultEquipmentColumn
			});
			this.Szakkepesitesi.Location = new Point(3, 53);
			this.Szakkepesitesi.Name = "Szakkepesitesi";
			this.Szakkepesitesi.ShowCellToolTips = false;
			this.Szakkepesitesi.Size = new Size(847, 252);
			this.Szakkepesitesi.TabIndex = 0;
			this.Szakkepesitesi.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.Szakkepesitesi_UserDeletingRow);
			this.Szakkepesitesi.CellValidating += new DataGridViewCellValidatingEventHandler(this.handleCellValidating);
			this.Szakkepesitesi.RowsAdded += new DataGridViewRowsAddedEventHandler(this.Szakkepesitesi_RowsAdded);
			this.Szakkepesitesi.CellEndEdit += new DataGridViewCellEventHandler(this.Szakkepesitesi_CellEndEdit);
			this.Szakkepesitesi.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.Szakkepesitesi_RowsRemoved);
			this.tableLayoutPanel.BackColor = SystemColors.Control;
			this.tableLayoutPanel.ColumnCount = 1;
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel.Controls.Add(this.Szakkepesitesi, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.ToolStrip, 0, 0);
			this.tableLayoutPanel.Dock = DockStyle.Fill;
			this.tableLayoutPanel.Location = new Point(0, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 2;
			this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 50f));
			this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel.Size = new Size(853, 308);
			this.tableLayoutPanel.TabIndex = 1;
			this.ToolStrip.Items.AddRange(new ToolStripItem[]
			{
				this.Megnevezes1,
				this.GW_kisebbe,
				this.gw_kisjele,
				this.Csap_szelesseg,
				this.EPS_szelesseg,
				this.EPS,
				this.toolStripButton5,
				this.Tengelytav0_025,
				this.Gw_tav,
				this.Hossz_0_025,
				this.Magassag0_025,
				this.felulet_eredmeny_difference,
				this.tavolsag_eredmeny,
				this.norm_hosszt_haromszog,
				this.tavolsag_eredmeny0_025,
				this.UtilityBul,
				this.csapszaggyal_eredmeny,
				this.norm_hosszt_haromszog0_025,
				this.hossz0_01,
				this.toolStripButton1,
				this.UtilityToolStripButton2
			});
			this.ToolStrip.LayoutStyle = ToolStripLayoutStyle.Flow;
			this.ToolStrip.Location = new Point(0, 0);
			this.ToolStrip.Name = "toolStrip1";
			this.ToolStrip.Size = new Size(853, 23);
			this.ToolStrip.TabIndex = 1;
			this.ToolStrip.Text = "toolStrip1";
			this.Megnevezes1.Name = "Megnevezes1";
			this.Megnevezes1.Size = new Size(85, 15);
			this.Megnevezes1.Text = "Placeholders:";
			this.GW_kisebbe.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.GW_kisebbe.Font = new Font("Arial", 9.749999f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.GW_kisebbe.ImageTransparentColor = Color.Magenta;
			this.GW_kisebbe.Name = "GW_kisebbe";
			this.GW_kisebbe.Size = new Size(23, 20);
			this.GW_kisebbe.Text = "O";
			this.GW_kisebbe.ToolTipText = "Outcome";
			this.GW_kisebbe.Click += new EventHandler(this.InsertSymbolButton_Click);
			this.gw_kisjele.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.gw_kisjele.Font = new Font("Arial", 9.749999f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.gw_kisjele.ImageTransparentColor = Color.Magenta;
			this.gw_kisjele.Name = "gw_kisjele";
			this.gw_kisjele.Size = new Size(29, 20);
			this.gw_kisjele.Text = "△";
			this.gw_kisjele.ToolTipText = "Upper triangle deviation";
			this.gw_kisjele.Click += new EventHandler(this.InsertSymbolButton_Click);
			this.Csap_szelesseg.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.Csap_szelesseg.Font = new Font("Arial", 9.749999f);
			this.Csap_szelesseg.ImageTransparentColor = Color.Magenta;
			this.Csap_szelesseg.Name = "Csap_szelesseg";
			this.Csap_szelesseg.Size = new Size(29, 20);
			this.Csap_szelesseg.Text = "0-45°";
			this.Csap_szelesseg.ToolTipText = "0-45°";
			this.Csap_szelesseg.Click += new EventHandler(this.InsertSymbolButton_Click);
			this.EPS_szelesseg.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.EPS_szelesseg.Font = new Font("Arial", 9.749999f);
			this.EPS_szelesseg.ImageTransparentColor = Color.Magenta;
			this.EPS_szelesseg.Name = "EPS_szelesseg";
			this.EPS_szelesseg.Size = new Size(25, 20);
			this.EPS_szelesseg.Text = "80μ";
			this.EPS_szelesseg.ToolTipText = "80μ";
			this.EPS_szelesseg.Click += new EventHandler(this.InsertSymbolButton_Click);
			this.EPS.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.EPS.Font = new Font("Arial", 9.749999f);
			this.EPS.ImageTransparentColor = Color.Magenta;
			this.EPS.Name = "EPS";
			this.EPS.Size = new Size(29, 20);
			this.EPS.Text = "Outcome";
			this.EPS.ToolTipText = "Outcome";
			this.EPS.Click += new EventHandler(this.InsertSymbolButton_Click);
			this.toolStripButton5.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolStripButton5.Font = new Font("Arial", 9.749999f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.toolStripButton5.ImageTransparentColor = Color.Magenta;
			this.toolStripButton5.Name = "toolStripButton5";
			this.toolStripButton5.Size = new Size(29, 20);
			this.toolStripButton5.Text = "±H7";
			this.toolStripButton5.ToolTipText = "Description";
			this.toolStripButton5.Click += new EventHandler(this.InsertSymbolButton_Click);
			this.Tengelytav0_025.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.Tengelytav0_025.Font = new Font("Arial", 9.749999f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.Tengelytav0_025.ImageTransparentColor = Color.Magenta;
			this.Tengelytav0_025.Name = "Tengelytav0_025";
			this.Tengelytav0_025.Size = new Size(29, 20);
			this.Tengelytav0_025.Text = "Point";
			this.Tengelytav0_025.ToolTipText = "Point-Point";
			this.Tengelytav0_025.Click += new EventHandler(this.InsertSymbolButton_Click);
			this.Gw_tav.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.Gw_tav.Font = new Font("Arial", 9.749999f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.Gw_tav.ImageTransparentColor = Color.Magenta;
			this.Gw_tav.Name = "Gw_tav";
			this.Gw_tav.Size = new Size(29, 20);
			this.Gw_tav.Text = "Dim";
			this.Gw_tav.ToolTipText = "Dimension";
			this.Gw_tav.Click += new EventHandler(this.InsertSymbolButton_Click);
			this.Hossz_0_025.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.Hossz_0_025.Font = new Font("Arial", 9.749999f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.Hossz_0_025.ImageTransparentColor = Color.Magenta;
			this.Hossz_0_025.Name = "Hossz_0_025";
			this.Hossz_0_025.Size = new Size(29, 20);
			this.Hossz_0_025.Text = "°";
			this.Hossz_0_025.ToolTipText = "Degree";
			this.Hossz_0_025.Click += new EventHandler(this.InsertSymbolButton_Click);
			this.Magassag0_025.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.Magassag0_025.Font = new Font("Arial", 9.749999f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.Magassag0_025.ImageTransparentColor = Color.Magenta;
			this.Magassag0_025.Name = "Magassag0_025";
			this.Magassag0_025.Size = new Size(25, 20);
			this.Magassag0_025.Text = "∥";
			this.Magassag0_025.ToolTipText = "Parallel";
			this.Magassag0_025.Click += new EventHandler(this.InsertSymbolButton_Click);
			this.felulet_eredmeny_difference.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.felulet_eredmeny_difference.Font = new Font("Arial", 9.749999f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.felulet_eredmeny_difference.ImageTransparentColor = Color.Magenta;
			this.felulet_eredmeny_difference.Name = "felulet_eredmeny_difference";
			this.felulet_eredmeny_difference.Size = new Size(29, 20);
			this.felulet_eredmeny_difference.Text = "⊥";
			this.felulet_eredmeny_difference.ToolTipText = "Perpendicular";
			this.felulet_eredmeny_difference.Click += new EventHandler(this.InsertSymbolButton_Click);
			this.tavolsag_eredmeny.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.tavolsag_eredmeny.Font = new Font("Arial", 9.749999f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.tavolsag_eredmeny.ImageTransparentColor = Color.Magenta;
			this.tavolsag_eredmeny.Name = "tavolsag_eredmeny";
			this.tavolsag_eredmeny.Size = new Size(24, 20);
			this.tavolsag_eredmeny.Text = "∠";
			this.tavolsag_eredmeny.ToolTipText = "Average Angle";
			this.tavolsag_eredmeny.Click += new EventHandler(this.InsertSymbolButton_Click);
			this.norm_hosszt_haromszog.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.norm_hosszt_haromszog.Font = new Font("Arial", 9.749999f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.norm_hosszt_haromszog.ImageTransparentColor = Color.Magenta;
			this.norm_hosszt_haromszog.Name = "norm_hosszt_haromszog";
			this.norm_hosszt_haromszog.Size = new Size(25, 20);
			this.norm_hosszt_haromszog.Text = "Ø10";
			this.norm_hosszt_haromszog.ToolTipText = "Diameter";
			this.norm_hosszt_haromszog.Click += new EventHandler(this.InsertSymbolButton_Click);
			this.norm_hosszt_haromszog0_025.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.norm_hosszt_haromszog0_025.Font = new Font("Arial", 9.749999f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.norm_hosszt_haromszog0_025.ImageTransparentColor = Color.Magenta;
			this.norm_hosszt_haromszog0_025.Name = "norm_hosszt_haromszog0_025";
			this.norm_hosszt_haromszog0_025.Size = new Size(32, 20);
			this.norm_hosszt_haromszog0_025.Text = "M24";
			this.norm_hosszt_haromszog0_025.ToolTipText = "Threaded hole";
			this.norm_hosszt_haromszog0_025.Click += new EventHandler(this.InsertSymbolButton_Click);
			this.tavolsag_eredmeny0_025.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.tavolsag_eredmeny0_025.Font = new Font("Arial", 9.749999f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.tavolsag_eredmeny0_025.ImageTransparentColor = Color.Magenta;
			this.tavolsag_eredmeny0_025.Name = "tavolsag_eredmeny0_025";
			this.tavolsag_eredmeny0_025.Size = new Size(25, 20);
			this.tavolsag_eredmeny0_025.Text = "L";
			this.tavolsag_eredmeny0_025.ToolTipText = "Length";
			this.tavolsag_eredmeny0_025.Click += new EventHandler(this.InsertSymbolButton_Click);
			this.UtilityBul.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.UtilityBul.Font = new Font("Arial", 9.749999f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.UtilityBul.ImageTransparentColor = Color.Magenta;
			this.UtilityBul.Name = "UtilityBul";
			this.UtilityBul.Size = new Size(25, 20);
			this.UtilityBul.Text = "H";
			this.UtilityBul.ToolTipText = "Height";
			this.UtilityBul.Click += new EventHandler(this.InsertSymbolButton_Click);
			this.csapszaggyal_eredmeny.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.csapszaggyal_eredmeny.Font = new Font("Arial", 9.749999f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.csapszaggyal_eredmeny.ImageTransparentColor = Color.Magenta;
			this.csapszaggyal_eredmeny.Name = "csapszaggyal_eredmeny";
			this.csapszaggyal_eredmeny.Size = new Size(25, 20);
			this.csapszaggyal_eredmeny.Text = "CD";
			this.csapszaggyal_eredmeny.ToolTipText = "Center Distance";
			this.csapszaggyal_eredmeny.Click += new EventHandler(this.InsertSymbolButton_Click);
			this.hossz0_01.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.hossz0_01.Font = new Font("Arial", 9.749999f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.hossz0_01.ImageTransparentColor = Color.Magenta;
			this.hossz0_01.Name = "hossz0_01";
			this.hossz0_01.Size = new Size(23, 20);
			this.hossz0_01.Text = "R";
			this.hossz0_01.ToolTipText = "Radius";
			this.hossz0_01.Click += new EventHandler(this.InsertSymbolButton_Click);
			this.toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolStripButton1.Font = new Font("Arial", 9.749999f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.toolStripButton1.ImageTransparentColor = Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new Size(23, 20);
			this.toolStripButton1.Text = "S";
			this.toolStripButton1.ToolTipText = "Spherical";
			this.toolStripButton1.Click += new EventHandler(this.InsertSymbolButton_Click);
			this.UtilityToolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.UtilityToolStripButton2.Font = new Font("Arial", 9.749999f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.UtilityToolStripButton2.ImageTransparentColor = Color.Magenta;
			this.UtilityToolStripButton2.Name = "UtilityToolStripButton2";
			this.UtilityToolStripButton2.Size = new Size(23, 20);
			this.UtilityToolStripButton2.Text = "T";
			this.UtilityToolStripButton2.ToolTipText = "Thickness";
			this.UtilityToolStripButton2.Click += new EventHandler(this.InsertSymbolButton_Click);
			this.Column1.HeaderText = "Name";
			this.Column1.Name = "Column1";
			this.Column2.HeaderText = "#";
			this.Column2.Name = "Column2";
			this.Column2.ReadOnly = true;
			this.measCathegoryColumn.HeaderText = "Family";
			this.measCathegoryColumn.Items.AddRange(new object[]
			{
				"2D",
				"Feature Control Frame",
				"Distance between two planes",
				"Datum",
				"Chamfer",
				"Distance from point to line",
				"Distance from point to plane",
				"3D"
			});
			this.measCathegoryColumn.Name = "measCathegoryColumn";
			this.measCathegoryColumn.ReadOnly = true;
			this.measCathegoryColumn.Resizable = DataGridViewTriState.True;
			this.measCathegoryColumn.SortMode = DataGridViewColumnSortMode.Automatic;
			this.DatumNevek.HeaderText = "Other";
			this.DatumNevek.Name = "DatumNevek";
			this.DatumNevek.ReadOnly = true;
			this.SWDimensionType.HeaderText = "SWTyp";
			this.SWDimensionType.Name = "SWDimensionType";
			this.SWDimensionType.ReadOnly = true;
			this.tolerancedFeatureColumn.HeaderText = "Tolernaced Features";
			this.tolerancedFeatureColumn.Name = "tolerancedFeatureColumn";
			this.tolerancedFeatureColumn.ReadOnly = true;
			this.defaultEquipmentColumn.HeaderText = "Equipment";
			this.defaultEquipmentColumn.Name = "defaultEquipmentColumn";
			this.defaultEquipmentColumn.Resizable = DataGridViewTriState.True;
			this.defaultEquipmentColumn.SortMode = DataGridViewColumnSortMode.Automatic;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.AutoScroll = true;
			this.BackColor = Color.FromArgb(192, 216, 254);
			base.ClientSize = new Size(853, 308);
			this.ControlBox = false;
			base.Controls.Add(this.tableLayoutPanel);
			this.FormBorderStyle = FormBorderStyle.None;
			base.Name = "Szakkepesitesi";
			((ISupportInitialize)this.Szakkepesitesi).EndInit();
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.ToolStrip.ResumeLayout(false);
			this.ToolStrip.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
