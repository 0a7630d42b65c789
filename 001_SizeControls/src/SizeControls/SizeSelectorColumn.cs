/*
 * A grid column whose cells are SizeSelectorCell; the constructor installs one as the template,
 * and the CellTemplate setter checks any replacement.
 */
using System;
using System.Windows.Forms;

namespace SizeControls
{
    public class SizeSelectorColumn : DataGridViewColumn
    {
        public SizeSelectorColumn() : base(new SizeSelectorCell()) { }

       public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // make sure that the cell can actually be assigned to this type.
                if ((value != null) &&
                    (!value.GetType().IsAssignableFrom(typeof(SizeSelectorCell))))
                {
                    // This throws when the template's type is neither SizeSelectorCell nor one of
                    // its base types; a null template passes through.
                    throw new InvalidCastException("Must be a SizeSelectorCell");
                }
                base.CellTemplate = value;
            }
        }

         
    }
}
