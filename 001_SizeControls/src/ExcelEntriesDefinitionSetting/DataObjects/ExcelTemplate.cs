using System;
using System.Collections.Generic;
using System.Xml;

namespace ExcelEntriesDefinitionSetting.DataObjects
{
    /// <summary>
    /// An Excel report template: a workbook kept in the template's own folder and the definition file
    /// &lt;dir&gt;\&lt;name&gt;\&lt;name&gt;.xml beside it. The definition holds BasicExcelFileName, Type,
    /// Company, HeaderDefine (cells that receive header fields) and TableDefine (StartingRow and the
    /// columns that receive table fields); ExcelEntriesDefinitionForm writes the last three on submit.
    /// </summary>
    public class ExcelTemplate
    {
        public enum TemplateType
        {
            Template,
            History
        }

        /// <summary>
        /// Company name of a template meant for every company; the editor compares it with its own
        /// fieldOfCompanyName.
        /// </summary>
        public const string ALLCOMPANIES = "会社名";

        private string excelFile;
        private TemplateType type;
        private string company;
        private int tableStartingRow = 1;
        private List<HeaderEntryDefine> headerDefintion = new List<HeaderEntryDefine>();
        private List<TableEntryDefine> tableDefinition = new List<TableEntryDefine>();

        /// <summary>
        /// A new template with no entries yet; only the workbook's file name is kept, as the workbook
        /// lies in the template's folder.
        /// </summary>
        public ExcelTemplate(string templateName, string excelFilePath, TemplateType type, string company)
        {
            this.excelFile = excelFilePath.Substring(excelFilePath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
            this.type = type;
            this.company = company;
        }

        /// <summary>
        /// Reads a template from the root element of its definition file.
        /// </summary>
        public ExcelTemplate(string templateName, XmlElement root)
        {
            excelFile = ChildText(root, "BasicExcelFileName", string.Empty);
            type = (TemplateType)Enum.Parse(typeof(TemplateType), ChildText(root, "Type", TemplateType.Template.ToString()));
            company = ChildText(root, "Company", ALLCOMPANIES);

            XmlNode header = root.SelectSingleNode("HeaderDefine");
            if (header != null)
            {
                foreach (XmlElement entry in header.SelectNodes("Entry"))
                {
                    headerDefintion.Add(HeaderEntryDefine.Load(entry));
                }
            }

            XmlElement table = root.SelectSingleNode("TableDefine") as XmlElement;
            if (table != null)
            {
                if (table.HasAttribute("StartingRow"))
                {
                    tableStartingRow = (int)decimal.Parse(table.GetAttribute("StartingRow"));
                }
                foreach (XmlElement entry in table.SelectNodes("Entry"))
                {
                    Field field = LoadField((XmlElement)entry.SelectSingleNode("Field"));
                    tableDefinition.Add(new TableEntryDefine(entry.GetAttribute("Col"), field));
                }
            }
        }

        public string ExcelFile
        {
            get { return excelFile; }
        }

        public TemplateType Type
        {
            get { return type; }
        }

        public string Company
        {
            get { return company; }
        }

        public int TableStartingRow
        {
            get { return tableStartingRow; }
        }

        public List<HeaderEntryDefine> HeaderDefintion
        {
            get { return headerDefintion; }
        }

        public List<TableEntryDefine> TableDefinition
        {
            get { return tableDefinition; }
        }

        /// <summary>
        /// Writes the definition file of a new template: its workbook, type and company, an empty
        /// header definition and a table starting at row 1.
        /// </summary>
        public void CreateBasicTemplate(string xmlPath)
        {
            XmlDocument document = new XmlDocument();
            document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = document.CreateElement("ExcelTemplate");
            document.AppendChild(root);

            AppendText(root, "BasicExcelFileName", excelFile);
            AppendText(root, "Type", type.ToString());
            AppendText(root, "Company", company);
            root.AppendChild(document.CreateElement("HeaderDefine"));
            XmlElement table = document.CreateElement("TableDefine");
            table.SetAttribute("StartingRow", tableStartingRow.ToString());
            root.AppendChild(table);

            document.Save(xmlPath);
        }

        /// <summary>
        /// The table columns grouped by field name: each field gives the columns it is written to.
        /// </summary>
        public SortedList<string, List<string>> GetTableDefinitionByFields()
        {
            SortedList<string, List<string>> columnsByField = new SortedList<string, List<string>>();
            foreach (TableEntryDefine entry in tableDefinition)
            {
                if (!columnsByField.ContainsKey(entry.field.name))
                {
                    columnsByField.Add(entry.field.name, new List<string>());
                }
                columnsByField[entry.field.name].Add(entry.col);
            }
            return columnsByField;
        }

        internal static Field LoadField(XmlElement fieldElement)
        {
            Field.FieldTypes fieldType = (Field.FieldTypes)Enum.Parse(typeof(Field.FieldTypes), fieldElement.GetAttribute("Type"));
            return new Field(fieldElement.GetAttribute("Label"), fieldType, fieldElement.GetAttribute("DummyData"));
        }

        private static string ChildText(XmlElement root, string name, string defaultText)
        {
            XmlNode node = root.SelectSingleNode(name);
            return node == null ? defaultText : node.InnerText;
        }

        private static void AppendText(XmlElement root, string name, string text)
        {
            XmlElement element = root.OwnerDocument.CreateElement(name);
            element.InnerText = text;
            root.AppendChild(element);
        }
    }
}
