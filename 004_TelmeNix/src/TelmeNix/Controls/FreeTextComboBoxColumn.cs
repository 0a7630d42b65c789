/*
 * Grid column whose cells are built from a FreeTextComboBoxCell template passed to the base
 * constructor. Items exposes the template cell's list, and the CellTemplate setter rejects other
 * cell types with an InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TelmeNix.Controls
{
    public class FreeTextComboBoxColumn : DataGridViewColumn
    {
        public FreeTextComboBoxColumn()
            : base(new FreeTextComboBoxCell())
        {
            
        }

        /// <summary>
        /// The list belongs to the template cell, so items added here reach new cells through the
        /// template's Clone rather than changing existing cells.
        /// </summary>
        public List<string> Items
        {
            get
            {
                if (CellTemplate == null)
                {
                    throw new InvalidOperationException("Can't get Items when CellTemplate is null");
                }
                return (CellTemplate as FreeTextComboBoxCell).Items; 
            }
        }

        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                // Ensure that the cell used for the template is a FreeTextComboBoxCell.
                if (value != null &&
                    !value.GetType().IsAssignableFrom(typeof(FreeTextComboBoxCell)))
                {
                    throw new InvalidCastException("Must be a FreeTextComboBoxCell");
                }
                base.CellTemplate = value;
            }
        }
    }
}
