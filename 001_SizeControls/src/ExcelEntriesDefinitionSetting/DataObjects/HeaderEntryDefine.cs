using System.Drawing;
using System.Xml;

namespace ExcelEntriesDefinitionSetting.DataObjects
{
    /// <summary>
    /// One header entry of a template: the cell (column letters and row number) that receives a field.
    /// Read from an Entry element of HeaderDefine: &lt;Entry Col="B" Row="3"&gt;&lt;Field Label=".." Type=".." DummyData=".."/&gt;.
    /// </summary>
    public class HeaderEntryDefine
    {
        public class CellPosition
        {
            public string col;
            public int row;

            public CellPosition(string col, int row)
            {
                this.col = col;
                this.row = row;
            }
        }

        public CellPosition cell;
        public Field field;

        public HeaderEntryDefine(CellPosition cell, Field field)
        {
            this.cell = cell;
            this.field = field;
        }

        /// <summary>
        /// A picture field becomes a HeaderEntryDefinePicture with the size kept in its Size element.
        /// </summary>
        internal static HeaderEntryDefine Load(XmlElement entry)
        {
            int row;
            int.TryParse(entry.GetAttribute("Row"), out row);
            CellPosition cell = new CellPosition(entry.GetAttribute("Col"), row);

            XmlElement fieldElement = (XmlElement)entry.SelectSingleNode("Field");
            Field field = ExcelTemplate.LoadField(fieldElement);
            if (field.type != Field.FieldTypes.Picture)
            {
                return new HeaderEntryDefine(cell, field);
            }

            Size size = new Size();
            XmlElement sizeElement = (XmlElement)fieldElement.SelectSingleNode("Size");
            if (sizeElement != null)
            {
                size = new Size(int.Parse(sizeElement.GetAttribute("Width")), int.Parse(sizeElement.GetAttribute("Height")));
            }
            return new HeaderEntryDefinePicture(cell, field, size);
        }
    }

    /// <summary>
    /// A header entry holding a picture, with the size the picture is given in the sheet.
    /// </summary>
    public class HeaderEntryDefinePicture : HeaderEntryDefine
    {
        public Size size;

        public HeaderEntryDefinePicture(CellPosition cell, Field field, Size size) : base(cell, field)
        {
            this.size = size;
        }
    }
}
