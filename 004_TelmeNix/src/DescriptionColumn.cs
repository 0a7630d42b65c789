/*
 * Grid column whose cells are RichTextBoxCell by default. Setting CellTemplate throws
 * InvalidCastException unless a RichTextBoxCell can be assigned to the new template's type; a null
 * template is passed on to the base column.
 */
using System.Windows.Forms;
using System;
using System.Runtime.CompilerServices;
using System.Drawing.Design;
using System.Collections.Concurrent;
using TelmeNix.Data_objects;
using TelmeNix.Definitions;
using TelmeNix.Forms.InfoControls;
using TelmeNix.Tools;
using TelmeNix.Settings.Data_objects;

sealed class DescriptionColumn : DataGridViewColumn
{
	public DescriptionColumn() : base(new RichTextBoxCell()) { }

	public override DataGridViewCell CellTemplate
	{
		get
		{
			return base.CellTemplate;
		}
		set
		{
			// Ensure that the cell used for the template is a RichTextBoxCell.
			if ((value != null) &&
				!value.GetType().IsAssignableFrom(typeof(RichTextBoxCell)))
			{
				throw new System.InvalidCastException(StringResolver.DecodeString(-1831808262));
			}
			base.CellTemplate = value;
		}
	}
}
