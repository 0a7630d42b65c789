using System.Linq;
using System.Xml;
using System;
using System.Collections.Generic;
using AlbIO;
using TelmeNix.Filters;

namespace TelmeNix.Drawing
{
    /// <summary>
    /// This class wraps an extracted XML data file.
    /// </summary>
    public class DrawingObjectCollection
    {
        private List<DrawingObject> _items = new List<DrawingObject>();
        private SortedList<string, string> dic = new SortedList<string, string>();
        private string filePath = string.Empty;

        /// <summary>
        /// Gets the DrawingObject indexed by the given fullName.
        /// </summary>
        /// <param name="fullName">The full name of the drawing object to get.</param>
        /// <returns>The drawing object.</returns>
        public DrawingObject this[string fullName]
        {
            get
            {
                // Finds the first object with the given full name, or returns null when there is
                // none.
                var res = from doo in _items
                          where doo.FullName == fullName
                          select doo;
                return res.Count() > 0 ? res.First() : null;
            }
        }

        /// <summary>
        /// Gets the associated drawing file name.
        /// </summary>
        public string DrawingName { get { return filePath; } }
        /// <summary>
        /// After a reset, every method except Load throws until Load runs again, because the lists
        /// are set to null.
        /// </summary>
        internal void Reset()
        {
            filePath = string.Empty;
            if (_items != null)
            {
                _items.Clear();
                _items = null;
            }
            if (dic != null)
            {
                dic.Clear();
                dic = null;
            }
        }
        /// <summary>
        /// Spot to know if the current drawing object collection contains the custom property given by the parameter name.
        /// </summary>
        /// <param name="name">The name of the property to check its existence.</param>
        /// <returns>True if the given property exists otherwise false.</returns>
        public bool ContainsProperty(string name) { return dic.ContainsKey(name); }
        /// <summary>
        /// Gets the custom property value.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <returns>The value of the property.</returns>
        public string GetCustomPropertyValue(string name)
        {
            // A missing property returns an empty string, the same as a property whose value is
            // empty.
            if (!dic.ContainsKey(name))
                return string.Empty;
            return dic[name];
        }

        /// <summary>
        /// Gets all the full names of the Drawing Objects in this Drawing Objects Collection.
        /// </summary>
        /// <returns>A collection of full names.</returns>
        public IEnumerable<string> GetAllFullNames()
        {
            var names = from dObj in _items
                        select (dObj.FullName);
            return names;
        }
        /// <summary>
        /// Gets all the Drawing Objects in this Drawing Objects Collection with their unique keys as values.
        /// The objects to be excluded from the results are given by the parameter named exluludedObjFullNames.
        /// </summary>
        /// <param name="excludedObjFullNames">The list of the Drawing Objects' full names tobe excluded from the results.</param>
        /// <param name="filter">The object filter used to filter out undesired extracted Drawing Objects.</param>
        /// <returns>The list of Drawing Objects with their unique keys as values.</returns>
        public SortedList<string, object[]> GetAllDimKeysExceptSome(List<string> excludedObjFullNames, ObjectFilter filter)
        {
            // Each call re-runs a linear search of the exclusion list for every object. A
            // duplicate full name makes SortedList.Add throw.
            var dobjects = from dObj in _items
                           where !excludedObjFullNames.Contains(dObj.FullName)
                           select dObj;
            SortedList<string, object[]> newDic = new SortedList<string, object[]>();
            // A LINQ query result is never null, so this check always passes.
            if (dobjects != null)
                foreach (DrawingObject dObj in dobjects)
                    newDic.Add(dObj.FullName, dObj.GetFilteredKeys(filter));
            return newDic;
        }
        /// <summary>
        /// Gets all the Drawing Objects corresponding to the given list of Drawing Objects' full names.
        /// </summary>
        /// <param name="objFullNames">The list of the Drawing Objects' full names.</param>
        /// <returns>The list of Drawing Objects with their unique keys as values.</returns>
        public SortedList<string, object[]> GetKeys(List<string> objFullNames)
        {
            var dobjects = from dObj in _items
                            where objFullNames.Contains(dObj.FullName)
                            select dObj;
            SortedList<string, object[]> newDic = new SortedList<string, object[]>();
            if (dobjects != null)
                foreach (DrawingObject dObj in dobjects)
                    newDic.Add(dObj.FullName, dObj.ComplexKey);
            return newDic;
        }

        /// <summary>
        /// Loads an xml file representing extracted objects from a CAD source.
        /// </summary>
        /// <param name="xmlfile">The xml file containing the extracted values which are the drawing objects.</param>
        /// <returns>A value indicating if the method has succeeded or not.</returns>
        public bool Load(string xmlfile)
        {
            // The collections may be null after Reset, so they are rebuilt here instead of only
            // cleared.
            if (_items == null)
                _items = new List<DrawingObject>();
            else _items.Clear();

            if (dic == null)
                dic = new SortedList<string, string>();
            else dic.Clear();

            filePath = xmlfile;
            string oStr = string.Empty;
            // Throws when the document or its root element is null.
            XmlDocument doc = XmlIO.LoadXmlDoc(xmlfile, ref oStr);
            XmlElement root = doc.DocumentElement;
            XmlNodeList nodes = root.ChildNodes;
            foreach (XmlNode node in nodes)
            {
                if (node.Name.Equals(SW_IGExtractedConstantNames.CUSTOM_PROPERTIES))
                    AddCustomPropertiesXml(node);
                else
                {
                    DrawingObject dobj = DrawingObject.GetDrawingObject(node);
                    // Contains uses DrawingObject.Equals, which compares full names only for the
                    // exact base type. Duplicates of base-class objects are therefore dropped,
                    // while duplicates of subclass objects are all kept.
                    if (!_items.Contains(dobj))
                        _items.Add(dobj);
                }
            }
            return true;
        }

        private void AddCustomPropertiesXml(XmlNode childNode)
        {
            XmlNode xnode, valnode;
            string xname, xval;
            foreach (XmlNode node in childNode)
            {
                xnode = node.SelectSingleNode(SW_IGExtractedConstantNames.NAME);
                valnode = node.SelectSingleNode(SW_IGExtractedConstantNames.CUSTOM_PROPERTIES_VALUE);
                xname = xnode != null ? xnode.InnerText.Trim() : string.Empty;

                // Unnamed properties are skipped. When a name repeats, the first value is kept and
                // later ones are ignored.
                if (xname.Equals(string.Empty) || dic.ContainsKey(xname))
                    continue;

                xval = valnode != null ? valnode.InnerText.Trim() : string.Empty;
                dic.Add(xname, xval);
            }
        }

        internal List<string> GetViews()
        {
            var views = from dObj in _items
                        select (dObj.View);
            return views.Distinct().ToList();
        }

        internal List<string> GetSheets()
        {
            var sheets = from dObj in _items
                         select (dObj.Sheet);
            return sheets.Distinct().ToList();
        }
    }
}
