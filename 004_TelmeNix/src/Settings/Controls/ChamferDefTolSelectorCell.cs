using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Settings.Controls
{
    /// <summary>
    /// Grid cell that stores a chamfer default tolerance as one string, "+p/-n", "+p" or "-n", and
    /// splits it back into its two parts.
    /// </summary>
    public class ChamferDefTolSelectorCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// the List that contains the default tolerances names
        /// </summary>
        private List<string> dbl; // default tolerance list

        /// <summary>
        /// A constructor. doing the initial settings
        /// </summary>
        public ChamferDefTolSelectorCell()
        {


            dbl = new List<string>();



        }

        /// <summary>
        /// initiate the default tolerances names from the data base (the list is initialized in 
        /// the main application according to the current Measure_id and the measurement_defaults table). 
        /// this method take the default names from the list and pass them.
        /// </summary>
        /// <param name="list">list that contains the default tolerances names</param>
        public void FillDefaultToleranceNameList(List<string> list)
        {
            // we clear the data list
            dbl.Clear();
            // Copies the entries, so later changes to the caller's list do not reach this cell.
            foreach (string s in list)
            {
                dbl.Add(s);
            }
        }

        /// <summary>
        /// overridden method used to pass the value to the EditingControl.  
        /// this method is called when the first click is generated on the cell. 
        /// we are using this method to pass the ListDataBase and value.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="initialFormattedValue"></param>
        /// <param name="dataGridViewCellStyle"></param>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue,
            DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The grid creates the editor from EditType, so this cast holds while EditType stays
            // ChamferEditingControl.
            ChamferEditingControl _arrtool =
                DataGridView.EditingControl as ChamferEditingControl;

            // pass the default names from the main application data base to the EditingControl.
            _arrtool.InitTheDefaultToleranceList(dbl);

            // A new or cleared cell has a null Value, so the editor gets the empty default
            // instead.
            if (Value == null)
            {
                _arrtool.Value = DefaultNewRowValue; // the value in the control
            }
            else
            {
                _arrtool.Value = Value;
            }



        }

        /// <summary>
        /// override method of the type of the EditControl
        /// </summary>
        public override Type EditType
        {
            get
            {
                return typeof(ChamferEditingControl);
            }
        }

        /// <summary>
        /// override method of the Value type
        /// </summary>
        public override Type ValueType
        {
            get
            {
                return typeof(string);
            }
        }

        /// <summary>
        /// override method of the default value of a new row
        /// </summary>
        public override object DefaultNewRowValue
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds the stored text from the upper part s and the lower part d. An empty or null part
        /// is left out, and "/" is added only when both are present. For example s "0.1" and d
        /// "0.2" give "+0.1/-0.2", and only d "0.2" gives "-0.2".
        /// </summary>
        internal void ComposeValue(string s, string d)
        {


            // This local hides the Value property, so the property is set only once, at the end.
            string Value = string.Empty;

            if (!(s == null) && !s.Equals(string.Empty))
            {
                Value = "+" + s;
            }
            if (!(d == null) && !d.Equals(string.Empty))
            {
                if (!Value.Equals(string.Empty))
                {
                    Value += "/";
                }
                Value = Value + "-" + d;
            }

            this.Value = Value;


        }

        /// <summary>
        /// Reverses ComposeValue. For example "+0.1/-0.2" splits into p "0.1" and n "0.2", and any
        /// parse failure leaves both empty.
        /// </summary>
        internal void SplitValue(out string p, out string n)
        {
            try
            {
                // Concat turns a null Value into an empty string, so Split never sees null.
                string chamferDefTolName = string.Concat(this.Value, string.Empty); // empty string,
                // if this field is null.

                // spliting with the sign characters
                string[] splitDefLow = chamferDefTolName.Split(new string[] { "+", "-", "/" }
                     , StringSplitOptions.RemoveEmptyEntries);

                p = string.Empty;
                n = string.Empty;

                // only the positive tolerance
                if (splitDefLow.Length == 1 && chamferDefTolName.Contains("+"))
                {
                    p = splitDefLow[0];
                    n = string.Empty;
                }
                else if (splitDefLow.Length == 1)
                {
                    p = string.Empty;
                    n = splitDefLow[0];
                }
                else if (splitDefLow.Length == 2)
                {
                    p = splitDefLow[0];
                    n = splitDefLow[1];
                }

            }
            catch (Exception)
            {
                p = string.Empty;
                n = string.Empty;
            }




        }



    }


}
