/*
 * Grid column whose cells come from a fresh ChamferDefTolSelectorCell template built in the
 * constructor, so each cell edits through ChamferEditingControl; any replacement template has to
 * pass the type check in the setter.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
namespace Settings.Controls
{
    public class ChamferDefTolSelectorColumn : DataGridViewColumn
    {
        // defining the type of the column
        public ChamferDefTolSelectorColumn () : base (new ChamferDefTolSelectorCell())
        {
        }

        // checking if the cell template is the 
        // ChamferDefTolSelectorCell cell
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // A null template skips the type check and is handed to the base class unchanged.
                if (value != null && !(value.GetType().IsAssignableFrom(typeof(ChamferDefTolSelectorCell))))
                {
                    throw new InvalidCastException("Must be a ArrTolSelectorCell");
                }
                base.CellTemplate = value;
            }
        }




    }
}
