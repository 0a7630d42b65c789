// Stand-in for the maker's AlbIO library (XML and document I/O), which can't be had: written from its
// callers in 004 (ReportProjectManager, SettingsDB, ReportTemplate, ExternalFile, ConForm, the drawing reader).
// Files are plain XML through System.Xml:
//   <top>                                   the document element, named by the caller (CreateXmlDoc)
//     <name>text</name>                     a value: string, bool ("True"/"False"), number, enum name
//     <name><name>text</name>...</name>     a list: one child per item, read back as List<string>
//     <name><sub1>..</sub1><sub2>..</sub2></name>   one row of a table (InsertObject with rows), repeated
//   </top>
// A "field" (LoadField) is a child element of the base element; GetObject reads the first child of the
// document element with the given name, converted to the type asked for (null when it is missing).
namespace AlbIO
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml;

    public static class XmlIO
    {
        /// <summary>
        /// Writes a new file holding only the document element topElementName (an existing file is
        /// replaced). Returns false with the reason in errMsg when the file can't be written.
        /// </summary>
        public static bool CreateXmlDoc(string filePath, string topElementName, ref string errMsg)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
                doc.AppendChild(doc.CreateElement(topElementName));
                doc.Save(filePath);
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Returns the loaded document, or null with the reason in errMsg when the file is missing or
        /// is not XML. errMsg is left as it was on success.
        /// </summary>
        public static XmlDocument LoadXmlDoc(string filePath, ref string errMsg)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(filePath);
                return doc;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Appends &lt;name&gt;value&lt;/name&gt; to node. The document is not saved.
        /// </summary>
        public static void InsertNode(ref XmlDocument xml, ref XmlNode node, string name, string value)
        {
            XmlElement element = xml.CreateElement(name);
            element.InnerText = value ?? string.Empty;
            node.AppendChild(element);
        }

        /// <summary>
        /// Sets the text of node's first child called name, appending that child when it is missing.
        /// The document is not saved.
        /// </summary>
        public static void UpdateNode(ref XmlNode node, string name, string value)
        {
            XmlNode child = node.SelectSingleNode(name);
            if (child == null)
            {
                child = node.OwnerDocument.CreateElement(name);
                node.AppendChild(child);
            }
            child.InnerText = value ?? string.Empty;
        }

        /// <summary>
        /// Returns the number held in the counter element counterName under topElementName. With save
        /// set, the file then holds that number plus one; without it the file is unchanged. A missing
        /// counter element is created holding 1 (and written), text that is not a number counts as 1.
        /// Returns -1 with the reason in errMsg when the file or its top element can't be read.
        /// </summary>
        public static int IncrementCounter(string path, string topElementName, bool save, string counterName, ref string errMsg)
        {
            XmlDocument doc = LoadXmlDoc(path, ref errMsg);
            if (doc == null)
            {
                return -1;
            }
            XmlNode top = FindTop(doc, topElementName);
            if (top == null)
            {
                errMsg = "No element " + topElementName + " in " + path;
                return -1;
            }
            XmlNode counter = top.SelectSingleNode(counterName);
            bool changed = false;
            if (counter == null)
            {
                counter = doc.CreateElement(counterName);
                counter.InnerText = "1";
                top.AppendChild(counter);
                changed = true;
            }
            int value;
            if (!int.TryParse(counter.InnerText.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                value = 1;
            }
            if (save)
            {
                counter.InnerText = (value + 1).ToString(CultureInfo.InvariantCulture);
                changed = true;
            }
            if (changed)
            {
                doc.Save(path);
            }
            return value;
        }

        /// <summary>
        /// Reads the element name under the document element topElementName. type string gives its
        /// text, bool/int/other simple types its text converted, XmlNode the element itself,
        /// List&lt;string&gt; the texts of its child elements, and object[][] one array per element
        /// called name (each holding the texts of that element's children, in order). Returns null
        /// when the file, the top element or the element is missing or the text doesn't convert;
        /// object[][] then gives an empty array.
        /// </summary>
        public static object GetObject(string path, string topElementName, string name, Type type)
        {
            string errMsg = string.Empty;
            XmlDocument doc = LoadXmlDoc(path, ref errMsg);
            XmlNode top = doc == null ? null : FindTop(doc, topElementName);
            if (type == typeof(object[][]))
            {
                if (top == null)
                {
                    return null;
                }
                List<object[]> rows = new List<object[]>();
                foreach (XmlNode row in top.SelectNodes(name))
                {
                    List<object> cells = new List<object>();
                    foreach (XmlNode cell in row.ChildNodes)
                    {
                        if (cell.NodeType == XmlNodeType.Element)
                        {
                            cells.Add(cell.InnerText);
                        }
                    }
                    rows.Add(cells.ToArray());
                }
                return rows.ToArray();
            }
            return ConvertNode(top == null ? null : top.SelectSingleNode(name), type);
        }

        /// <summary>
        /// Replaces the content of the element name under topElementName with the items of list
        /// (one child element called name per item), appending the element when it is missing, and
        /// saves the file.
        /// </summary>
        public static void UpdateObject(string filePath, string topElementName, string name, List<object> list)
        {
            string errMsg = string.Empty;
            XmlDocument doc = LoadXmlDoc(filePath, ref errMsg);
            XmlNode top = FindTop(doc, topElementName);
            XmlNode node = top.SelectSingleNode(name);
            if (node == null)
            {
                node = doc.CreateElement(name);
                top.AppendChild(node);
            }
            while (node.HasChildNodes)
            {
                node.RemoveChild(node.FirstChild);
            }
            FillElement(doc, node, name, list);
            doc.Save(filePath);
        }

        /// <summary>
        /// Removes everything inside the document element and saves the file. A file that can't be
        /// loaded is left alone.
        /// </summary>
        public static void ClearXmlFile(string file)
        {
            string errMsg = string.Empty;
            XmlDocument doc = LoadXmlDoc(file, ref errMsg);
            if (doc == null || doc.DocumentElement == null)
            {
                return;
            }
            XmlElement root = doc.DocumentElement;
            while (root.HasChildNodes)
            {
                root.RemoveChild(root.FirstChild);
            }
            doc.Save(file);
        }

        /// <summary>
        /// Appends &lt;name&gt; holding value to the document element topElementName and saves the
        /// file. A list (any non-string enumerable) gives one child element called name per item.
        /// </summary>
        public static void InsertObject(string file, string topElementName, string name, object value)
        {
            string errMsg = string.Empty;
            XmlDocument doc = LoadXmlDoc(file, ref errMsg);
            XmlNode top = FindTop(doc, topElementName);
            XmlElement element = doc.CreateElement(name);
            FillElement(doc, element, name, value);
            top.AppendChild(element);
            doc.Save(file);
        }

        /// <summary>
        /// Appends one element called name per row to the document element topElementName, each
        /// holding one child per cell, named by subElemNames in the same order, and saves the file.
        /// </summary>
        public static void InsertObject(string file, string topElementName, string name, ref object[][] xmlObjArr, ref string[] subElemNames)
        {
            string errMsg = string.Empty;
            XmlDocument doc = LoadXmlDoc(file, ref errMsg);
            XmlNode top = FindTop(doc, topElementName);
            foreach (object[] row in xmlObjArr)
            {
                XmlElement element = doc.CreateElement(name);
                for (int i = 0; i < row.Length; i++)
                {
                    XmlElement cell = doc.CreateElement(subElemNames[i]);
                    cell.InnerText = ToText(row[i]);
                    element.AppendChild(cell);
                }
                top.AppendChild(element);
            }
            doc.Save(file);
        }

        /// <summary>
        /// Reads the field element under the element basePath (an XPath from the document, usually the
        /// document element's name), converted as GetObject does; null when either is missing.
        /// </summary>
        public static object LoadField(XmlDocument doc, string field, Type type, string basePath)
        {
            XmlNode baseNode = doc.SelectSingleNode(basePath);
            return ConvertNode(baseNode == null ? null : baseNode.SelectSingleNode(field), type);
        }

        /// <summary>
        /// Appends an empty element under the document element for each name it doesn't have yet, then
        /// saves the document to filename.
        /// </summary>
        public static void CreateNodes(XmlDocument xmlDoc, string filename, string[] names)
        {
            XmlElement root = xmlDoc.DocumentElement;
            foreach (string name in names)
            {
                if (root.SelectSingleNode(name) == null)
                {
                    root.AppendChild(xmlDoc.CreateElement(name));
                }
            }
            xmlDoc.Save(filename);
        }

        private static XmlNode FindTop(XmlDocument doc, string topElementName)
        {
            XmlElement root = doc.DocumentElement;
            return root != null && root.Name.Equals(topElementName) ? root : null;
        }

        private static void FillElement(XmlDocument doc, XmlNode element, string name, object value)
        {
            IEnumerable list = value as IEnumerable;
            if (list == null || value is string)
            {
                element.InnerText = ToText(value);
                return;
            }
            foreach (object item in list)
            {
                XmlElement child = doc.CreateElement(name);
                child.InnerText = ToText(item);
                element.AppendChild(child);
            }
        }

        private static string ToText(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            IFormattable formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
        }

        private static object ConvertNode(XmlNode node, Type type)
        {
            if (node == null)
            {
                return null;
            }
            if (typeof(XmlNode).IsAssignableFrom(type))
            {
                return node;
            }
            if (type == typeof(List<string>))
            {
                List<string> items = new List<string>();
                foreach (XmlNode child in node.ChildNodes)
                {
                    if (child.NodeType == XmlNodeType.Element)
                    {
                        items.Add(child.InnerText);
                    }
                }
                return items;
            }
            string text = node.InnerText;
            if (type == typeof(string) || type == typeof(object))
            {
                return text;
            }
            if (type == typeof(bool))
            {
                bool flag;
                return bool.TryParse(text.Trim(), out flag) ? (object)flag : null;
            }
            try
            {
                return Convert.ChangeType(text.Trim(), type, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return null;
            }
            catch (OverflowException)
            {
                return null;
            }
        }
    }
}
