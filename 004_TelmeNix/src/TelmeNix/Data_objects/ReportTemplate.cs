/*
 * Holds one report template in memory and moves it between an XML file, drawing data and report
 * outputs. Its state is a table of dimension objects keyed by ID, named general header fields, a
 * picture path, a drawing path, an optional list of external files and the two most recently used
 * reports. LoadXml reads the header fields and then the sync collection, and SaveToXml rewrites
 * both into the same file. Most report builders walk the first-level objects in Ballon order, and
 * the row and table builders insert a view heading each time the view changes. Static handlers
 * registered on construction keep the table in step with DimentionObject events until ClearAll
 * unsubscribes them. The import methods rebuild the table and fields from another template, either
 * as plain copies or by matching against a drawing.
 */
namespace TelmeNix.Data_objects
{
    using System.Collections.Generic;
    using System;
    using System.Collections;
    using System.Xml;
    using System.Linq;
    using System.IO;

    using ExcelEntriesDefinitionSetting.DataObjects;

    using TelmeNix.Drawing;
    using TelmeNix.Forms.InfoControls;
    using TelmeNix.Forms;
    using TelmeNix.Settings.Data_objects;
    using System.Windows.Forms;
    using AlbIO;
    using AlbIO.MSMergable;

    /// <summary>
    /// Each instance subscribes to DimentionObject's static removed and changed events when it is
    /// constructed, and ClearAll is the only call here that unsubscribes it.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    public class ReportTemplate
    {
        #region Memebers

        /// <summary>
        /// Holds the drawing file path; after loading from XML only the part after its folder
        /// remains, and GetMergeFields joins it back onto a save folder.
        /// </summary>
        string _TemplateName;
        string _DrawingPath;
        /// <summary>
        /// Set by the constructor and set to -1 by ClearAll; GetMergeFields writes it as the
        /// revision merge value.
        /// </summary>
        int revision;
        /// <summary>
        /// Holds at most two reports with the oldest at the front; LoadReport enforces the limit
        /// and GetReport moves a hit at the front to the back.
        /// </summary>
        Queue<Report> lastSelectedReport;
        /// <summary>
        /// Stays null until LoadExternalFiles, addDimObject or the setter fills it;
        /// SaveExternalFiles and ClearAll skip it while it is null.
        /// </summary>
        List<ExternalFile> externalFiles;
        /// <summary>
        /// Keyed by object ID and holds first-level and nested objects alike; GetSortedObjectList
        /// narrows it to the first-level ones.
        /// </summary>
        SortedList<int, DimentionObject> dimentionObjects;
        /// <summary>
        /// Kept apart from generalFields and read from and written to its own XML tag.
        /// </summary>
        string picturePath;
        /// <summary>
        /// Keyed by field name, which is the XML tag for the fixed header fields and the company
        /// property key for custom ones.
        /// </summary>
        SortedList<string, GeneralField> generalFields;

        #endregion
        #region C'tor's
        /// <summary>
        /// Creates an empty template for the given revision with an empty drawing path.
        /// </summary>
        public ReportTemplate(int rev)
        {
            initiateFields(rev);
        }

        public ReportTemplate(int rev, string draw)
        {
            initiateFields(rev);
            // Set after initiateFields, because initiateFields resets _DrawingPath to empty.
            _DrawingPath = draw;
        }
        #endregion
        #region Public Properties
        public List<ExternalFile> ExternalFiles
        {
            get
            {
                return externalFiles;
            }
            set
            {
                externalFiles = value;
            }
        }

        /// <summary>
        /// Looks up by object ID, the key of dimentionObjects, so nested objects are found too; an
        /// unknown ID throws KeyNotFoundException.
        /// </summary>
        internal DimentionObject GetDimensionAt(int ballon)
        {
            return dimentionObjects[ballon];
        }

        public int Revision
        {
            get
            {
                return revision;
            }
        }

        /// <summary>
        /// Read-only from outside; SetFieldValue, SetEditedValue, loading and the import methods
        /// change it.
        /// </summary>
        public string PicturePath
        {
            get
            {
                return picturePath;
            }
        }

        public string TemplateName
        {
            get
            {
                return _TemplateName;
            }
            set
            {
                _TemplateName = value;
            }
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Resets every field to an empty state. The report queue's initial capacity of two is not
        /// a limit; LoadReport is what caps it at two entries.
        /// </summary>
        private void initiateFields(int rev)
        {
            this.revision = rev;
            this._TemplateName = string.Empty;
            this.picturePath = string.Empty;
            this._DrawingPath = string.Empty;
            this.dimentionObjects = new SortedList<int, DimentionObject>();
            this.lastSelectedReport = new Queue<Report>(2);
            this.externalFiles = null;
            this.generalFields = new SortedList<string, GeneralField>();

            // These handlers are registered on DimentionObject statically, once per constructed
            // template, until ClearAll removes them.
            DimentionObject.AddRemovedHandler(new DimensionObjectFunc(refrenceObjectUpdated));
            DimentionObject.AddChangedHandler(new DimensionObjectFunc(ballonUpdate));
        }

        /// <summary>
        /// Releases the template: it unsubscribes the two handlers, cleans each first-level object
        /// in Index order and each cached report, then sets the collections to null. After this no
        /// method that touches dimentionObjects or lastSelectedReport works. generalFields and
        /// _TemplateName are left as they are.
        /// </summary>
        internal void ClearAll()
        {
            DimentionObject.RemoveRemovedHandler(new DimensionObjectFunc(refrenceObjectUpdated));
            DimentionObject.RemoveChangedHandler(new DimensionObjectFunc(ballonUpdate));
            this.revision = -1;
            this.picturePath = string.Empty;
            this._DrawingPath = string.Empty;
            // Only first-level objects get a direct clean call here, in Index order.
            IEnumerable<DimentionObject> sortedDimentionObj = GetSortedObjectList(true);

            foreach (DimentionObject dimentionObject in sortedDimentionObj)
                dimentionObject.clean();

            this.dimentionObjects.Clear();
            this.dimentionObjects = null;

            foreach (Report rep in lastSelectedReport)
                rep.clean();

            this.lastSelectedReport.Clear();
            this.lastSelectedReport = null;

            if (this.externalFiles != null)
            {
                this.externalFiles.Clear();
                this.externalFiles = null;
            }
        }

        /// <summary>
        /// Handler for the changed event. When the ID is already in the table it returns the stored
        /// instance. Otherwise it adds the object and returns null.
        /// </summary>
        private object ballonUpdate(DimentionObject dimentionObject)
        {
            if (this.dimentionObjects.ContainsKey(dimentionObject.ID))
                return this.dimentionObjects[dimentionObject.ID];

            this.dimentionObjects.Add(dimentionObject.ID, dimentionObject);
            return null;
        }

        /// <summary>
        /// Handler for the removed event. It goes through RemoveDimension, so an object that
        /// appears more than once loses one appearance instead of being dropped.
        /// </summary>
        private object refrenceObjectUpdated(DimentionObject dimentionObject)
        {
            this.RemoveDimension(dimentionObject.ID);
            return null;
        }

        /// <summary>
        /// Reads the revision counter at reportPath in the file and returns it. With save true it
        /// also writes value + 1 back, so a file starting at 1 yields 1, then 2, then 3. With save
        /// false the counter is only checked: a missing node or empty text is filled with
        /// IGManager.revisionLevel and written to disk, and the value comes back unchanged. For
        /// example, if revisionLevel were 3 and save true on a file without the node, the call
        /// returns 3 and the file stores 4.
        /// </summary>
        internal static int IncrementXmlCounter(bool save, string templateFilePath,string reportPath )
        {
            string errStr = string.Empty;
            System.Xml.XmlDocument doc = XmlIO.LoadXmlDoc(templateFilePath, ref errStr);
            System.Xml.XmlElement root = doc.DocumentElement;

            System.Xml.XmlNode xmlElement = root.SelectSingleNode(reportPath);
            if (xmlElement == null)
            {
                // The element is created under the root with reportPath as its name, so reportPath
                // has to be a plain tag name for CreateElement to accept it.
                XmlElement newNode = doc.CreateElement(reportPath);
                newNode.InnerText = IGManager.revisionLevel + string.Empty;
                root.AppendChild(newNode);
                if (!save)
                    doc.Save(templateFilePath);
                xmlElement = root.SelectSingleNode(reportPath);
            }

            // Verifies that the revision number is there (if it isn't there then the file is corrupted or from an earlier version)
            if (xmlElement.InnerText.Trim().Equals(string.Empty))
            {
                xmlElement.InnerText = IGManager.revisionLevel + string.Empty;

                if (!save)
                    doc.Save(templateFilePath);
            }

            // TryParse sets value to 0 on failure, so the fallback to 1 is assigned again
            // explicitly. Unparsable text therefore returns 1, and with save true it is replaced
            // by 2.
            int value = 1;
            bool success = int.TryParse(xmlElement.InnerText.Trim(), out value);
            if (!success)
                value = 1;

            // Save the next revision number  (if the file is just been checked the number will not increase)
            if (save)
            {
                xmlElement.InnerText = (value + 1) + string.Empty;
                doc.Save(templateFilePath);
            }

            return value;
        }

        /// <summary>
        /// Fills the template from a loaded document. Every child of the flexible-fields node
        /// becomes a GeneralField first. Then picture path, drawing path and template name are read
        /// from under the base path, and the eight fixed header tags are merged in through
        /// setSingleFlexField. Because the flexible-fields node is read first, its values win, and
        /// the separate tags only fill fields that are missing or blank. A repeated name in that
        /// node, or one already in the template, makes Add throw.
        /// </summary>
        private void loadFlexibleFields(ref XmlDocument doc)
        {
            XmlElement root = doc.DocumentElement;
            XmlNode xmlElement = root.SelectSingleNode(XMLStringTables.XML_FLEXFIELDS_TAG_STRING);
            if (xmlElement != null)
            {
                foreach (XmlNode node in xmlElement.ChildNodes)
                {
                    GeneralField generalField = GeneralField.GetGeneralField(node);
                    if (generalField != null)
                        generalFields.Add(generalField.Name, generalField);
                }
            }

            Type type = typeof(string);
            picturePath = (string)XmlIO.LoadField(doc, XMLStringTables.XML_PICTURE_PATH_STRING, type, XMLStringTables.XML_BASE_PATH_STRING);
            _DrawingPath = (string)XmlIO.LoadField(doc, XMLStringTables.XML_SW_FILE_INFO_PATH_TAG_STRING, type, XMLStringTables.XML_BASE_PATH_STRING);
            // Reduces the drawing path to the part after its folder: for "dir" + SEPERATOR +
            // "part.drw" the text "dir" plus the separator is removed, leaving "part.drw". A path
            // with no folder is kept whole.
            string extractFolder = Path.GetDirectoryName(_DrawingPath);
            _DrawingPath = extractFolder.Equals(string.Empty) ? _DrawingPath : _DrawingPath.Replace(extractFolder + XMLStringTables.SEPERATOR, string.Empty);
            _TemplateName = (string)XmlIO.LoadField(doc, XMLStringTables.XML_INFO_TEMPATE_NAME, type, XMLStringTables.XML_BASE_PATH_STRING);

            string info = (string)XmlIO.LoadField(doc, XMLStringTables.XML_ITEM_NO_TAG_STRING, type, XMLStringTables.XML_BASE_PATH_STRING);
            setSingleFlexField(XMLStringTables.XML_ITEM_NO_TAG_STRING, info);

            info = (string)XmlIO.LoadField(doc, XMLStringTables.XML_RE_TAG_STRING, type, XMLStringTables.XML_BASE_PATH_STRING);
            setSingleFlexField(XMLStringTables.XML_RE_TAG_STRING, info);

            info = (string)XmlIO.LoadField(doc, XMLStringTables.XML_CAT_NO_TAG_STRING, type, XMLStringTables.XML_BASE_PATH_STRING);
            setSingleFlexField(XMLStringTables.XML_CAT_NO_TAG_STRING, info);

            info = (string)XmlIO.LoadField(doc, XMLStringTables.XML_DRG_NO_TAG_STRING, type, XMLStringTables.XML_BASE_PATH_STRING);
            setSingleFlexField(XMLStringTables.XML_DRG_NO_TAG_STRING, info);

            info = (string)XmlIO.LoadField(doc, XMLStringTables.XML_VERSION_TAG_STRING, type, XMLStringTables.XML_BASE_PATH_STRING);
            setSingleFlexField(XMLStringTables.XML_VERSION_TAG_STRING, info);

            info = (string)XmlIO.LoadField(doc, XMLStringTables.XML_DESCRIPTION_TAG_STRING, type, XMLStringTables.XML_BASE_PATH_STRING);
            setSingleFlexField(XMLStringTables.XML_DESCRIPTION_TAG_STRING, info);

            info = (string)XmlIO.LoadField(doc, XMLStringTables.XML_ORDER_NO_TAG_STRING, type, XMLStringTables.XML_BASE_PATH_STRING);
            setSingleFlexField(XMLStringTables.XML_ORDER_NO_TAG_STRING, info);

            info = (string)XmlIO.LoadField(doc, XMLStringTables.XML_CUST_NAME_TAG_STRING, type, XMLStringTables.XML_BASE_PATH_STRING);
            setSingleFlexField(XMLStringTables.XML_CUST_NAME_TAG_STRING, info);
        }

        /// <summary>
        /// Adds the field when its name is new, even with a null or empty value. When the name
        /// exists, the stored value is replaced only if the new value is non-blank and the stored
        /// one is null or blank. For example, stored "" with new "12" gives "12", while stored "7"
        /// with new "12" keeps "7".
        /// </summary>
        private void setSingleFlexField(string field, string value)
        {
            if (!generalFields.ContainsKey(field))
                generalFields.Add(field, new GeneralField(field, value));
            else if (value != null && !value.Trim().Equals(string.Empty))
            {
                GeneralField field1 = this.generalFields[field];
                if (field1.Value == null || field1.Value.Trim().Equals(string.Empty))
                    field1.Value = value;
            }
        }

        /// <summary>
        /// Reads each child of the sync collection under the base path into a DimentionObject and
        /// adds it by ID. A missing collection returns quietly, and a child that CreateFromXml
        /// turns into null is skipped. A second object with an ID already in the table is not
        /// added. Instead a message with its SWName and ID is appended to errString, separated from
        /// earlier text by XML_NEW_LINE.
        /// </summary>
        private void loadSyncData(ref XmlDocument doc, ref string errString)
        {
            XmlNode parentNode = doc.SelectSingleNode(XMLStringTables.XML_BASE_PATH_STRING).SelectSingleNode(XMLStringTables.XML_SYNC_PATH_COLLECTION_TAG_STRING);

            if (parentNode == null)
                return;

            foreach (XmlNode elem in parentNode.ChildNodes)
            {
                DimentionObject dimentionObject = DimentionObject.CreateFromXml(elem);

                if (dimentionObject != null && !dimentionObjects.ContainsKey(dimentionObject.ID))
                    dimentionObjects.Add(dimentionObject.ID, dimentionObject);
                else if (dimentionObject != null) // Means that there is an Id that appear in two diffrent master drawing refer to the same physical object
                {
                    if (!errString.Equals(string.Empty) && !errString.EndsWith(XMLStringTables.XML_NEW_LINE))
                        errString = errString + XMLStringTables.XML_NEW_LINE;

                    errString = errString + XMLStringTables.XML_SYNC_PROBLEM + dimentionObject.SWName + XMLStringTables.XML_SYNC_TITLE + dimentionObject.ID + XMLStringTables.XML_DOC_END;
                }
            }
        }

        /// <summary>
        /// Prepares a newly created file: CreateNodes gets every tag this class reads and writes.
        /// The revision tag is then set to 1 so that IncrementXmlCounter finds a number.
        /// </summary>
        private void CreateXMLNodes(ref XmlDocument xmlDoc, string filename)
        {
            string[] reportNavigation = { XMLStringTables.XML_ITEM_NO_TAG_STRING,
                                          XMLStringTables.XML_RE_TAG_STRING,
                                          XMLStringTables.XML_CAT_NO_TAG_STRING,
                                          XMLStringTables.XML_DRG_NO_TAG_STRING,
                                          XMLStringTables.XML_VERSION_TAG_STRING,
                                          XMLStringTables.XML_DESCRIPTION_TAG_STRING,
                                          XMLStringTables.XML_ORDER_NO_TAG_STRING,
                                          XMLStringTables.XML_CUST_NAME_TAG_STRING,
                                          XMLStringTables.XML_PICTURE_PATH_STRING,
                                          XMLStringTables.XML_SW_FILE_INFO_PATH_TAG_STRING,
                                          XMLStringTables.XML_ROOT_REPORT_REVISION_TAG_STRING,
                                          XMLStringTables.XML_SYNC_PATH_COLLECTION_TAG_STRING,
                                          XMLStringTables.XML_INFO_TEMPATE_NAME,
                                          XMLStringTables.XML_FLEXFIELDS_TAG_STRING };
            XmlIO.CreateNodes(xmlDoc, filename, reportNavigation);

            XmlNode tempNode = xmlDoc.SelectSingleNode(XMLStringTables.XML_BASE_PATH_STRING);
            XmlIO.UpdateNode(ref tempNode, XMLStringTables.XML_ROOT_REPORT_REVISION_TAG_STRING, 1 + string.Empty);
        }

        /// <summary>
        /// Replaces externalFiles with the list read from the companion file whose path
        /// getExFilePath derives from filepath; any error text from loadXml is discarded.
        /// </summary>
        internal void LoadExternalFiles(string filepath)
        {
            string errString = string.Empty;
            string externalFilepath = ExternalFile.getExFilePath(filepath);
            externalFiles = ExternalFile.loadXml(externalFilepath, ref errString);
        }

        /// <summary>
        /// Writes only when a list exists, so a template without external files leaves the
        /// companion file untouched; error text is discarded.
        /// </summary>
        internal void SaveExternalFiles(string filepath)
        {
            if (externalFiles != null)
            {
                string errString = string.Empty;
                ExternalFile.saveToXml(ExternalFile.getExFilePath(filepath), externalFiles, ref errString);
            }
        }

        #endregion

        #region public Methods
        /// <summary>
        /// Uses the file when it loads. Otherwise it creates the file with the base element,
        /// reloads it and adds every expected node, and returns false only when creation fails. The
        /// header fields and dimension table are then written into the in-memory document. The
        /// counter in the file on disk is checked without being advanced, and the in-memory
        /// document is saved last, over the file.
        /// </summary>
        public bool SaveToXml(string file, ref string errStr)
        {
            XmlDocument xmlDoc = XmlIO.LoadXmlDoc(file, ref errStr);
            if (xmlDoc == null)
            {
                if (!XmlIO.CreateXmlDoc(@file, XMLStringTables.XML_BASE_PATH_STRING, ref errStr))
                    return false;
                xmlDoc = XmlIO.LoadXmlDoc(file, ref errStr);

                CreateXMLNodes(ref xmlDoc, file);
            }

            updateFlexibleField(ref xmlDoc);

            IncrementXmlCounter(false, file, XMLStringTables.XML_ROOT_REPORT_REVISION_TAG_STRING);

            xmlDoc.Save(file);
            return true;
        }

        /// <summary>
        /// Writes the in-memory state into the document. Picture path and relative drawing path go
        /// under the base path node, and the template name goes under the document element, created
        /// there if absent. The sync collection and flexible-fields node are emptied and rebuilt,
        /// so objects or fields no longer in the template disappear from the file.
        /// </summary>
        private void updateFlexibleField(ref XmlDocument xmlDoc)
        {
            XmlNode baseXmlNode = xmlDoc.SelectSingleNode(XMLStringTables.XML_BASE_PATH_STRING);

            //update Pictue paths
            XmlIO.UpdateNode(ref baseXmlNode, XMLStringTables.XML_PICTURE_PATH_STRING, picturePath);

            //update Drawing paths
            string extractFolder = Path.GetDirectoryName(_DrawingPath);
            // Same folder stripping as on load, so only the part after the drawing's folder is
            // stored.
            string SwDocFilePathRelateive = extractFolder.Equals(string.Empty) ? _DrawingPath : _DrawingPath.Replace(extractFolder + XMLStringTables.SEPERATOR, string.Empty);
            XmlIO.UpdateNode(ref baseXmlNode, XMLStringTables.XML_SW_FILE_INFO_PATH_TAG_STRING, SwDocFilePathRelateive);

            //update Template name
            XmlNode existNodeTemp = xmlDoc.DocumentElement.SelectSingleNode(XMLStringTables.XML_INFO_TEMPATE_NAME);
            if (existNodeTemp != null)
                existNodeTemp.InnerText = _TemplateName;
            else
            {
                XmlElement templateNameNode = xmlDoc.CreateElement(XMLStringTables.XML_INFO_TEMPATE_NAME);
                templateNameNode.InnerText = _TemplateName;
                xmlDoc.DocumentElement.AppendChild(templateNameNode);
            }

            // The sync collection node is created here when missing. CreateXMLNodes already adds
            // it for new files.
            XmlNode syncNode = baseXmlNode.SelectSingleNode(XMLStringTables.XML_SYNC_PATH_COLLECTION_TAG_STRING);
            if (syncNode == null)
                syncNode = xmlDoc.CreateElement(XMLStringTables.XML_SYNC_PATH_COLLECTION_TAG_STRING);

            //saves the data in the COLLECTION_TAG by completly clearing the node and rewritring it.
            syncNode.InnerXml = string.Empty;
            // Only first-level objects are written, in Index order; nested ones appear only as far
            // as each parent's ToXmlElement writes them. The filled node is then attached to the
            // base node, and AppendChild moves it to the end if it was already there.
            foreach (DimentionObject dimentionObject in this.GetSortedObjectList(true))
                syncNode.AppendChild(dimentionObject.ToXmlElement(ref xmlDoc, -1, false));

            //saves the flexible data entry(by creating a new tag if not exist)
            baseXmlNode.AppendChild(syncNode);
            XmlNode flexFieldsNode = baseXmlNode.SelectSingleNode(XMLStringTables.XML_FLEXFIELDS_TAG_STRING);

            // In case the Node does not exist save in the new file type
            if (flexFieldsNode == null)
            {
                XmlElement newNode;
                // Saving for any Flexible Field type
                newNode = xmlDoc.CreateElement(XMLStringTables.XML_FLEXFIELDS_TAG_STRING);
                baseXmlNode.AppendChild(newNode);
                flexFieldsNode = baseXmlNode.SelectSingleNode(XMLStringTables.XML_FLEXFIELDS_TAG_STRING);
            }
            else // Erasing existing data for any field
                flexFieldsNode.InnerXml = string.Empty;

            // Fields are written in key order of generalFields, each through its own GetXml.
            foreach (GeneralField genField in generalFields.Values)
                flexFieldsNode.AppendChild(genField.GetXml(ref xmlDoc));
        }

        /// <summary>
        /// Reads header fields before the sync data. errStr collects load errors from LoadXmlDoc
        /// and duplicate-ID messages from loadSyncData. A document that fails to load leaves the
        /// template unchanged. Objects are added to the current table, so IDs already present are
        /// reported as duplicates.
        /// </summary>
        public void LoadXml(string file, ref string errStr)
        {
            XmlDocument xmlDoc = XmlIO.LoadXmlDoc(file, ref errStr);
            if (xmlDoc != null)
            {
                loadFlexibleFields(ref xmlDoc);
                loadSyncData(ref xmlDoc, ref errStr);
            }
        }

        /// <summary>
        /// Keeps the two most recently loaded reports. A report already cached stays where it is;
        /// otherwise the oldest is dropped once two are held. For example, [A, B] plus C gives [B,
        /// C], and loading B again leaves [B, C].
        /// </summary>
        public void LoadReport(Report lReport)
        {
            if (!lastSelectedReport.Contains(lReport))
            {
                if (lastSelectedReport.Count >= 2)
                    lastSelectedReport.Dequeue();
                lastSelectedReport.Enqueue(lReport);
            }
        }

        /// <summary>
        /// Only objects whose type is exactly MeasurmentData or ShapeData contribute, because
        /// GetType is compared; UnanalyzeStructureObject entries are skipped. A first-level
        /// measurement yields one DimResult with only mid set, and a shape appends its own results.
        /// </summary>
        internal List<Report.DimResult> getDimListForRefresh()
        {
            List<Report.DimResult> retTable = new List<Report.DimResult>();
            
            foreach (DimentionObject dimentionObject in GetSortedObjectList(false))
            {
                Type type = dimentionObject.GetType();

                if (type.Equals(typeof(MeasurmentData)))
                {
                    Report.DimResult res = new Report.DimResult();
                    res.mid = dimentionObject.ID;
                    retTable.Add(res);
                }
                else if (type.Equals(typeof(ShapeData)))
                    ((ShapeData)(dimentionObject)).CollectResults(ref retTable);
            }
            return retTable;
        }

        /// <summary>
        /// Finds a cached report by ReportNumber. The most recent entry at the back is returned as
        /// is, and a hit at the front is moved to the back. Since LoadReport keeps at most two
        /// entries, these two checks cover the whole queue. The rotation loop then turns the queue
        /// once round, restoring its order, and null is returned. For example, with [3, 5] asking
        /// for 3 gives [5, 3], and asking for 9 returns null and leaves [3, 5].
        /// </summary>
        public Report GetReport(int reportNumber)
        {
            Report retVal = null;
            if (lastSelectedReport.Count == 0)
                return null;

            if (lastSelectedReport.Last().ReportNumber == reportNumber)
                return lastSelectedReport.Last();
            if (lastSelectedReport.First().ReportNumber == reportNumber)
            {
                retVal = lastSelectedReport.Dequeue();
                lastSelectedReport.Enqueue(retVal);
                return retVal;
            }

            int currentReportNumber = lastSelectedReport.First().ReportNumber;
            lastSelectedReport.Enqueue(lastSelectedReport.Dequeue());
            while (currentReportNumber != (lastSelectedReport.First().ReportNumber))
            {
                if (lastSelectedReport.First().ReportNumber != reportNumber)
                    lastSelectedReport.Enqueue(lastSelectedReport.Dequeue());
                else
                    retVal = lastSelectedReport.Dequeue();
            }
            return retVal;
        }

        /// <summary>
        /// Builds an unfiltered sheet, view and dimension tree under rootNode in Ballon order.
        /// index is a running node number: each new sheet or view node takes the current value and
        /// advances it, and GetTreeNode advances it further. maxBallon is local here, so the
        /// highest balloon seen is not returned.
        /// </summary>
        internal void BuildTreeNodes(ref MeasurementNode rootNode, ref int index, int blCode, int level)
        {
            IEnumerable<DimentionObject> sortedDimentionObj = GetSortedObjectList(false).OrderBy(entry => entry.Ballon);
            int maxBallon = -1;
            SortedList<string, SheetEntry> tmpLst = new SortedList<string, SheetEntry>();
            MeasurementNode sheetNode;
            MeasurementNode viewNode;

            foreach (DimentionObject dimentionObject in sortedDimentionObj)
            {
                index = ReportTemplate.BuildSheetViewLocationNode(rootNode, index, dimentionObject, out sheetNode, out viewNode, new Filters.ObjectFilter(), ref tmpLst);
                // Relies on the sheet node having a child keyed by the view name, which
                // BuildSheetViewLocationNode attaches when the object passes the filter.
                viewNode = (MeasurementNode)sheetNode.Nodes[dimentionObject.View];
                TreeNode dimNode = dimentionObject.GetTreeNode(ref index, 0, blCode, ref maxBallon);
                viewNode.Nodes.Add(dimNode);
            }
        }

        /// <summary>
        /// Adds an ExternalFile built from sheet and view, creating the list on first use; repeated
        /// entries are not checked.
        /// </summary>
        internal void addDimObject(string sheet, string view)
        {
            if (externalFiles == null)
                externalFiles = new List<ExternalFile>();
            ExternalFile tempEx = new ExternalFile(sheet, view);
            externalFiles.Add(tempEx);
        }

        /// <summary>
        /// Each path becomes an ExternalFile through addDimObject, passed as the sheet argument
        /// with an empty view.
        /// </summary>
        internal void AddExternalFiles(List<string> files)
        {
            foreach (string file in files)
                addDimObject(file, string.Empty);
        }

        /// <summary>
        /// For each path, removes the first external-file entry whose fileName matches exactly,
        /// then deletes the file from disk if it exists. The break after Remove is needed because
        /// changing the list would make the running foreach throw on its next step. Any exception
        /// for one path is swallowed, so the remaining paths are still processed.
        /// </summary>
        internal void removeDimObject(List<string> filesToRemove)
        {
            foreach (string str in filesToRemove)
            {
                try
                {
                    foreach (ExternalFile ee in externalFiles)
                    {
                        if (ee.fileName.Equals(str))
                        {
                            externalFiles.Remove(ee);
                            break;
                        }
                    }

                    if (File.Exists(str))
                        File.Delete(str);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Adds a first-level measurement under objectId and numbers it after the current
        /// first-level objects: with 3 of them the new one gets Index 4. CountDimensions runs
        /// before the Add, so the new object is not counted in its own number. An ID already in the
        /// table makes Add throw ArgumentException.
        /// </summary>
        internal void AddMeasurement(int objectId)
        {

            MeasurmentData newObj = new MeasurmentData(objectId);
            int cInde = CountDimensions();
            newObj.Index = cInde + 1;
            dimentionObjects.Add(objectId, newObj);
        }

        /// <summary>
        /// Creates a measurement under newIndex and attaches it to the object under baseObject,
        /// which must be a StructureObject or the cast throws. With inFirstLevel set, the sheet and
        /// view are first copied from that object. The measurement is also stored in the table
        /// itself, so newIndex must not already be a key.
        /// </summary>
        internal void AddChildMeasurement(int baseObject, int newIndex, bool inFirstLevel)
        {
            MeasurmentData newObj = new MeasurmentData(newIndex);
            if (inFirstLevel)
                newObj.CopySheetAndView((StructureObject)(dimentionObjects[baseObject]));
            ((StructureObject)(dimentionObjects[baseObject])).AddMeasurment(newObj);
            dimentionObjects.Add(newIndex, newObj);
        }

        /// <summary>
        /// Same pattern for a location: the object under baseObject must be a ShapeData. The
        /// location is kept both in the shape and in the table under newIndex.
        /// </summary>
        internal void AddLocation(int baseObject, int newIndex, string swName, string label)
        {
            LocationData newObj = new LocationData(newIndex, swName, label);
            ((ShapeData)(dimentionObjects[baseObject])).AddLocation(newObj);
            dimentionObjects.Add(newIndex, newObj);
        }

        /// <summary>
        /// Stores a new UnanalyzeStructureObject under objId, numbered after the current
        /// first-level objects in the same way as AddMeasurement.
        /// </summary>
        internal void AddUnanalyzedStructure(int objId, string swName, string view, string sheet, string label, bool aproved)
        {
            int cind = CountDimensions();
            UnanalyzeStructureObject newObj = new UnanalyzeStructureObject(objId, swName, view, sheet, label, aproved);
            newObj.Index = cind + 1;
            dimentionObjects.Add(objId, newObj);
        }

        /// <summary>
        /// Attaches the object to the shape under shapeId, and the object must be a MeasurmentData.
        /// It is added to the table only when its ID is new, so attaching a known measurement does
        /// not throw.
        /// </summary>
        internal void AttachMeasurement(int shapeId, DimentionObject newObj)
        {
            ((ShapeData)(dimentionObjects[shapeId])).AddMeasurement((MeasurmentData)newObj);
            if (!dimentionObjects.ContainsKey(newObj.ID))
                dimentionObjects.Add(newObj.ID, newObj);
        }

        /// <summary>
        /// Merges the locations of the shape under shapeId into the shape under newShapeId; both
        /// must be ShapeData. The old shape stays in the table.
        /// </summary>
        internal void LinkShapes(int shapeId, int newShapeId)
        {
            ShapeData sNewshapeData = (ShapeData)dimentionObjects[newShapeId];
            ShapeData oldObject = (ShapeData)dimentionObjects[shapeId];
            sNewshapeData.MergeLocations(oldObject);
        }

        /// <summary>
        /// Replaces the entry under the same ID with a ShapeData built from it; the indexer
        /// overwrites in place, and adds the key if it was absent.
        /// </summary>
        internal void ConvertToShape(UnanalyzeStructureObject swObject)
        {
            dimentionObjects[swObject.ID] = new ShapeData(swObject);
        }

        /// <summary>
        /// Collects the distinct non-empty SWName values of all objects, nested ones included, in
        /// ID order.
        /// </summary>
        internal List<string> GetSWNames()
        {
            List<string> ret = new List<string>();


            foreach (DimentionObject dimentionObject in dimentionObjects.Values)
            {
                string swName = dimentionObject.SWName;

                if (!swName.Equals(string.Empty) && !ret.Contains(swName))
                    ret.Add(swName);
            }

            return ret;
        }

        /// <summary>
        /// Returns the first object in ID order whose SWName matches exactly, nested objects
        /// included, or null.
        /// </summary>
        internal DimentionObject FindBySWName(string swName)
        {
            foreach (DimentionObject dimentionObject in dimentionObjects.Values)
            {
                if (dimentionObject.SWName.Equals(swName))
                    return dimentionObject;
            }
            return null;
        }

        /// <summary>
        /// Detaches the shape's measurements and resets its location states, then removes it
        /// through RemoveDimension, which also removes the IDs listed in its Items.
        /// </summary>
        internal void DeleteShape(ShapeData shape)
        {
            shape.RemoveAllMeasurements();

            shape.ResetLocationStates();

            this.RemoveDimension(shape.ID);            
        }

        /// <summary>
        /// Removes an object by ID with reference counting. While AppCounter is above 1 only the
        /// count drops, so an object appearing twice survives the first call. At the last
        /// appearance every ID in Items is removed by the same rule, and then the object itself.
        /// Unknown IDs are ignored, which also ends the recursion for children already gone.
        /// </summary>
        internal void RemoveDimension(int ballon)
        {
            if (dimentionObjects.ContainsKey(ballon))
            {
                if (dimentionObjects[ballon].AppCounter > 1)
                    dimentionObjects[ballon].DecrementAppearance();
                else
                {
                    foreach (int subBallon in dimentionObjects[ballon].Items)
                        RemoveDimension(subBallon);
                    dimentionObjects.Remove(ballon);
                }
            }
        }

        /// <summary>
        /// Replaces a measurement inside the structure under shapeId. A shapeId of -1 means there
        /// is no owning structure, and nothing happens.
        /// </summary>
        internal void AddMeasurementToStructure(int ballon, int locId, int shapeId, MeasurmentData dim)
        {

            if (shapeId != -1)
                ((StructureObject)(dimentionObjects[shapeId])).ReplaceMeasurment(ballon, locId, dim);
        }

        /// <summary>
        /// Builds the filtered tree and returns the highest balloon number seen. Every first-level
        /// object goes through BuildSheetViewLocationNode, so sheet and view numbering is the same
        /// whatever the filter; only objects that pass are attached. allApproved ends true only
        /// when every object's node reported approval, filtered-out ones included, and
        /// HasMissingCustomFields returns true.
        /// </summary>
        internal int BuildFilteredTree(ref MeasurementNode rootNode, ref int index, int blCode, out bool allApproved, Filters.ObjectFilter lFilter)
        {
            IEnumerable<DimentionObject> sortedDimentionObj = GetSortedObjectList(false).OrderBy(entry => entry.Ballon);
            int maxBallon = -1;
            allApproved = true;
            SortedList<string, SheetEntry> tmpLst = new SortedList<string, SheetEntry>();
            MeasurementNode sheetNode;
            MeasurementNode viewNode;

            foreach (DimentionObject dimentionObject in sortedDimentionObj)
            {
                index = ReportTemplate.BuildSheetViewLocationNode(rootNode, index, dimentionObject, out sheetNode, out viewNode, lFilter, ref tmpLst);
                bool approved = true;
                MeasurementNode dimNode = (MeasurementNode)dimentionObject.GetMeasurmentTreeNode(ref index, 0, blCode, ref maxBallon, ref approved);
                if (lFilter.PassFilter(dimentionObject))
                    viewNode.Nodes.Add(dimNode);
                if (!approved)
                    allApproved = false;
            }

            bool fieldsApproved = HasMissingCustomFields();
            allApproved = allApproved && fieldsApproved;
            return maxBallon;
        }

        /// <summary>
        /// Finds or creates the sheet and view nodes for an object. createdView caches every sheet
        /// and view node made during one tree build, keyed by name, so index is consumed once per
        /// sheet or view. An object that fails the filter gets the cached nodes without attaching
        /// them to parentNode. An object that passes has missing nodes attached, and they are then
        /// re-read by key. That works because createSheet and createView set each node's Name to
        /// the sheet or view name.
        /// </summary>
        private static int BuildSheetViewLocationNode(MeasurementNode parentNode,
            int index, DimentionObject dimentionObject,out MeasurementNode sheetNode, 
            out MeasurementNode viewNode, Filters.ObjectFilter lFilter, ref SortedList<string, SheetEntry> createdView)
        {
            sheetNode = null;
            viewNode = null;
            
            if (!lFilter.PassFilter(dimentionObject))
            {
                if (!createdView.ContainsKey(dimentionObject.Sheet))
                    sheetNode = createSheet(ref index, dimentionObject, ref createdView);
                else
                    sheetNode = createdView[dimentionObject.Sheet].SheetNode;

                if (!createdView[dimentionObject.Sheet].ViewNodes.ContainsKey(dimentionObject.View))
                    viewNode = createView(ref index, dimentionObject, ref createdView);
                else
                    viewNode = createdView[dimentionObject.Sheet].ViewNodes[dimentionObject.View];
            }
            else
            {
                if (!parentNode.Nodes.ContainsKey(dimentionObject.Sheet))
                {
                    if (!createdView.ContainsKey(dimentionObject.Sheet))
                        sheetNode = createSheet(ref index, dimentionObject, ref createdView);
                    else
                        sheetNode = createdView[dimentionObject.Sheet].SheetNode;
                    
                    parentNode.Nodes.Add(sheetNode);
                }
                sheetNode = (MeasurementNode)parentNode.Nodes[dimentionObject.Sheet];
                if (!sheetNode.Nodes.ContainsKey(dimentionObject.View))
                {
                    if (!createdView[dimentionObject.Sheet].ViewNodes.ContainsKey(dimentionObject.View))
                        viewNode = createView(ref index, dimentionObject, ref createdView);
                    else
                        viewNode = createdView[dimentionObject.Sheet].ViewNodes[dimentionObject.View];
                    
                    sheetNode.Nodes.Add(viewNode);
                }
                viewNode = (MeasurementNode)sheetNode.Nodes[dimentionObject.View];
            }
            return index;
        }

        /// <summary>
        /// A struct copied out of the SortedList on each read, but ViewNodes is a reference, so
        /// views added through any copy land in the same shared list.
        /// </summary>
        private struct SheetEntry
        {
            public MeasurementNode SheetNode;
            public SortedList<string, MeasurementNode> ViewNodes;
        }

        /// <summary>
        /// Creates a view node with the current index and then advances it: index 5 gives a node
        /// numbered 5 and leaves 6. The sheet's entry must already be in createdView, and a view
        /// already listed there makes Add throw.
        /// </summary>
        private static MeasurementNode createView(ref int index, DimentionObject dimentionObject, ref SortedList<string, SheetEntry> createdView)
        {
            MeasurementNode viewNode;
            viewNode = new MeasurementNode(dimentionObject.View, index++, MeasurementNode.NodeKind.unApproved, -1, true); 
            viewNode.Name = dimentionObject.View;
            createdView[dimentionObject.Sheet].ViewNodes.Add(viewNode.Name, viewNode);
            return viewNode;
        }

        /// <summary>
        /// Creates a sheet node the same way and registers it with an empty view list. A sheet
        /// already in createdView makes Add throw, which is why callers check first.
        /// </summary>
        private static MeasurementNode createSheet(ref int index, DimentionObject dimentionObject, ref SortedList<string, SheetEntry> createdView)
        {
            MeasurementNode sheetNode;
            sheetNode = new MeasurementNode(dimentionObject.Sheet, index++, MeasurementNode.NodeKind.unApproved, -1, true);
            sheetNode.Name = dimentionObject.Sheet;
            SheetEntry newNode;

            newNode = new SheetEntry();
            newNode.ViewNodes = new SortedList<string, MeasurementNode>();
            newNode.SheetNode = sheetNode;
            createdView.Add(sheetNode.Name, newNode);

            return sheetNode;
        }

        /// <summary>
        /// Searches the first-level ShapeData objects for the one holding a location with this ID,
        /// returning the first in sorted order or null.
        /// </summary>
        internal ShapeData FindShapeById(int objectWithBaloon)
        {
            foreach (DimentionObject dimentionObject in GetSortedObjectList(false))
            {
                if (dimentionObject.GetType().Equals(typeof(ShapeData)) && ((ShapeData)dimentionObject).ContainsLocationId(objectWithBaloon))
                    return (ShapeData)dimentionObject;
            }

            return null;
        }

        /// <summary>
        /// True only for first-level objects; a nested ID that is in the table still yields false.
        /// </summary>
        private bool isBallonExtist(int ballon)
        {
            foreach (DimentionObject dimentionObject in GetSortedObjectList(false))
            {
                if (dimentionObject.ID == ballon)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Selects the first-level objects ordered by their own comparison, so DimentionObject must
        /// be comparable or enumeration throws. With geReport set, the result is sorted again by
        /// Index. LINQ OrderBy is stable, so equal Index values keep the first order. The query is
        /// deferred and reads the table when enumerated.
        /// </summary>
        private IEnumerable<DimentionObject> GetSortedObjectList(bool geReport)
        {
            var dimentionSortedList = (from entry in dimentionObjects.Values
                                                     where entry.IsInFirstLevel == true
                                                     orderby entry
                                                     select entry);

            if (!geReport)
                return dimentionSortedList;

            return (from entry in dimentionSortedList
                    orderby entry.Index
                    select entry);
        }

        /// <summary>
        /// Counts only first-level objects; AddMeasurement and AddUnanalyzedStructure number new
        /// entries from this count.
        /// </summary>
        internal int CountDimensions()
        {
            IEnumerable<DimentionObject> list = GetSortedObjectList(false);

            return list.Count();
        }

        /// <summary>
        /// Pairs each visible company custom property with the general field of the same name, in
        /// OrderIndex order, and labels each pair with the property's display Text. Fields without
        /// a matching property, and properties without a field, are left out. The query is
        /// deferred, so it reads the fields as they are when the control enumerates it.
        /// </summary>
        internal Control CreateInfoControl(string summaryReport)
        {
            SortedList<string, CompanyCustomProperty> flex = ReportProjectManager.CompanySettings.GetCompanyCustomProperties();

            var Sorted = from entry in flex.Values
                            from field in generalFields.Values
                            where field.Name.Equals(entry.Name) && entry.Visible
                            orderby entry.OrderIndex
                            select new {entry, field};

            var custList = Sorted.Select(Customdetails => new KeyValuePair<string, GeneralField>(
                Customdetails.entry.Text, Customdetails.field)
                );
            
            DynamicGenralInfoUserControl retControl = new DynamicGenralInfoUserControl(picturePath, _TemplateName, summaryReport, custList);
            return retControl;
        }

        /// <summary>
        /// Writes a value edited in the general-info control into the matching fixed header field;
        /// picture path and template name go to their own members. The indexer throws
        /// KeyNotFoundException if the header field was never loaded or added. Names outside the
        /// switch are ignored.
        /// </summary>
        internal void SetFieldValue(string value, GeneralInfoUserControl.fieldName flexName)
        {
            switch (flexName)
            {
                case GeneralInfoUserControl.fieldName.Cat_No:
                    generalFields[XMLStringTables.XML_CAT_NO_TAG_STRING].Value = value;
                    break;
                case GeneralInfoUserControl.fieldName.Cust_Name:
                    generalFields[XMLStringTables.XML_CUST_NAME_TAG_STRING].Value = value;
                    break;
                case GeneralInfoUserControl.fieldName.Description:
                    generalFields[XMLStringTables.XML_DESCRIPTION_TAG_STRING].Value = value;
                    break;
                case GeneralInfoUserControl.fieldName.Drg_No:
                    generalFields[XMLStringTables.XML_DRG_NO_TAG_STRING].Value = value;
                    break;
                case GeneralInfoUserControl.fieldName.Item_No:
                    generalFields[XMLStringTables.XML_ITEM_NO_TAG_STRING].Value = value;
                    break;
                case GeneralInfoUserControl.fieldName.Order_No:
                    generalFields[XMLStringTables.XML_ORDER_NO_TAG_STRING].Value = value;
                    break;
                case GeneralInfoUserControl.fieldName.Pic_Path:
                    picturePath = value;
                    break;
                case GeneralInfoUserControl.fieldName.RE:
                    generalFields[XMLStringTables.XML_RE_TAG_STRING].Value = value;
                    break;
                case GeneralInfoUserControl.fieldName.Version:
                    generalFields[XMLStringTables.XML_VERSION_TAG_STRING].Value = value;
                    break;
                case GeneralInfoUserControl.fieldName.TemplateName:
                    _TemplateName = value;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Stores an edited value, not the Value itself. p is the field's key, and the picture path
        /// tag updates picturePath directly. Unknown names are ignored.
        /// </summary>
        internal void SetEditedValue(string value, string p)
        {
            if (p.Equals(XMLStringTables.XML_PICTURE_PATH_STRING))
            {
                picturePath = value;
                return;
            }

            if (!generalFields.ContainsKey(p))
                return;
            generalFields[p].EditedValue = value;
        }

        /// <summary>The value of the general field name (an Excel template's header field), empty when there is none.</summary>
        internal string GetGeneralFieldValue(string name)
        {
            return generalFields.ContainsKey(name) ? generalFields[name].GetUserValue() : string.Empty;
        }

        /// <summary>
        /// Adds balloon details for a shape and the measurements it references. The shape's Tags
        /// are sorted ascending, and balloons are inserted from the last position back to the
        /// first, so each insert leaves earlier positions valid. For text "AB" with tags [1, 0],
        /// sorting gives [0, 1]: sub-balloon 2 goes in at 1, then sub-balloon 1 at 0. The shape's
        /// entry is keyed by SWName, and the measurements are keyed by FullName and skipped when
        /// absent from the drawing.
        /// </summary>
        private void getExtraToolTipInfo(SortedList<string, SWBallonDetails> list, DimentionObject dimList, string txtBalloon, ref DrawingObjectCollection swDoc, bool namingConvention)
        {
            ShapeData sDimLIst = (ShapeData)dimList;
           List<int> SortedKeys = sDimLIst.Tags;
            SortedKeys.Sort();

            for (int loop = SortedKeys.Count - 1; loop >= 0; loop--)
            {
                string balloon;
                if (!namingConvention)
                    balloon = SWBalloon.getSWIGBalloonStr(sDimLIst.Ballon, loop + 1);
                else
                    balloon = XMLStringTables.BUILD_SPLITING + sDimLIst.Ballon + XMLStringTables.BUILD_SPLITING + (loop + 1) + XMLStringTables.BUILD_ENDLINE;

                txtBalloon = txtBalloon.Insert(SortedKeys[loop], balloon);
            }

            SWBallonDetails balDetails = new SWBallonDetails(sDimLIst.SWName, sDimLIst.Sheet, sDimLIst.View, XMLStringTables.FREE_TEXT_CHAR, txtBalloon, string.Empty, string.Empty, string.Empty, sDimLIst.Ballon);
            list.Add(sDimLIst.SWName, balDetails);

            //Add for extenal Items
            foreach (MeasurmentData id in sDimLIst.GetMeasurements().Values)
            {
                DrawingObject tp = swDoc[id.SWName];

                // The Tole Info Could be missing, if the Drg file does not contain this dim.
                if (tp != null)
                {
                    balDetails = getTextBallonInfo(id, ref tp, namingConvention);
                    if (!list.ContainsKey(tp.FullName))
                        list.Add(tp.FullName, balDetails);
                }
            }

            foreach (LocationData loc in sDimLIst.GetLocations().Values)
            {
                List<int> ballons = loc.Items;
                foreach (int ballon in ballons)
                {
                    // Each location item ID must be in the table and be a MeasurmentData, or the
                    // lookup or cast throws.
                    DimentionObject dimO = dimentionObjects[ballon];

                    if (!list.ContainsKey(dimO.SWName))
                    {
                        DrawingObject tp1 = swDoc[dimO.SWName];

                        if (tp1 != null)
                        {
                            balDetails = getTextBallonInfo((MeasurmentData)dimO, ref tp1, namingConvention);
                            
                            list.Add(tp1.FullName, balDetails);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Produces balloon details for every first-level object that has a matching object in the
        /// drawing, keyed by SWName; objects missing from the drawing are skipped. Measurements
        /// give one entry each, and shapes add themselves and their referenced measurements through
        /// getExtraToolTipInfo. Other types add nothing. A repeated key makes Add throw.
        /// </summary>
        internal SortedList<string, SWBallonDetails> BuildBalloonDetails(ref DrawingObjectCollection swDoc, bool lNamingConvention)
        {
            SortedList<string, SWBallonDetails> list = new SortedList<string, SWBallonDetails>();

            foreach (DimentionObject dimentionObject in GetSortedObjectList(false))
            {
                DrawingObject swDispObj = swDoc[dimentionObject.SWName];

                if (swDispObj == null)
                    continue;

                Type t = dimentionObject.GetType();

                if (t.Equals(typeof(MeasurmentData)))
                {
                    SWBallonDetails balDetails = this.getTextBallonInfo((MeasurmentData)dimentionObject, ref swDispObj,
                        lNamingConvention);
                    list.Add(dimentionObject.SWName, balDetails);
                }
                else if (t.Equals(typeof(ShapeData)))
                    this.getExtraToolTipInfo(list, dimentionObject, swDispObj.Text.ToString(), ref swDoc,
                        lNamingConvention);
            }
            return list;
        }

        /// <summary>
        /// Picks the balloon style by the first test that holds. IsMeasurmentEqual gives a
        /// geometric detail, so the drawing object must then be a GeometricDimension.
        /// IsToleranceEqual and IsHidden give annotation details with the reference-model or
        /// reference-location text. Anything else keeps the drawing's text parts and appends the
        /// balloon to the suffix, in the BUILD_SPLITING form or the getSWIGBalloonStr form by
        /// namingConvention.
        /// </summary>
        private SWBallonDetails getTextBallonInfo(MeasurmentData dims, ref DrawingObject swObject, bool namingConvention)
        {
            string above, under, prefix, surfix;

            if (dims.IsMeasurmentEqual())
            {
                GeometricDimension gDim = (GeometricDimension) swObject;
                return new SWGEOBallonDetail(dims.SWName, dims.Sheet, dims.View, gDim.Position, gDim.ToleranceValues, gDim.Datums, dims.Ballon);
            }

            if (dims.IsToleranceEqual())
                return new SWAnnonBalloonDetails(dims.SWName, dims.Sheet, dims.View, 
                    swObject.Position, swObject.Ballon, XMLStringTables.REFRENCE_MODEL_TEXT);

            if (dims.IsHidden())
                return new SWAnnonBalloonDetails(dims.SWName, dims.Sheet, dims.View, 
                    swObject.Position, swObject.Ballon,XMLStringTables.REFRENCE_LOCATION_TEXT);

            above = swObject.Text.GetTextPart(DrawingObjectText.TextParts.Above);
            under = swObject.Text.GetTextPart(DrawingObjectText.TextParts.Under);
            prefix = swObject.Text.GetTextPart(DrawingObjectText.TextParts.Prefix);
            surfix = swObject.Text.GetTextPart(DrawingObjectText.TextParts.Suffix);
            string balloon = namingConvention ?
                XMLStringTables.BUILD_SPLITING + dims.Ballon + XMLStringTables.BUILD_ENDLINE : 
                SWBalloon.getSWIGBalloonStr(dims.Ballon);

            surfix = surfix + balloon;
            return new SWBallonDetails(dims.SWName, dims.Sheet,dims.View,XMLStringTables.FREE_TEXT_CHAR,
                above, prefix, surfix, under, dims.Ballon);
        }

        /// <summary>
        /// Builds the merge values. The fixed keys come first, and every value is text except the
        /// picture, whose type is NONE. The extra-info value joins saveFolder, SEPERATOR and the
        /// relative drawing path. Then each general field whose company property is not marked
        /// default is added under the property Name. Every general field name must be a company
        /// property key or flex[t] throws. The fixed header fields must exist in generalFields, and
        /// a property Name equal to a fixed key makes Add throw.
        /// </summary>
        internal SortedDictionary<string,AlbIO.TypeValueMergePair> GetMergeFields(string saveFolder)
        {
            fieldsTypes itemType = fieldsTypes.TEXT;
            fieldsTypes textType = fieldsTypes.NONE;
            SortedDictionary<string,AlbIO.TypeValueMergePair> list = new SortedDictionary<string, AlbIO.TypeValueMergePair>();
            list.Add(XMLStringTables.MS_WORD_REVISION_NUMBER, new AlbIO.TypeValueMergePair(itemType, revision + string.Empty));
            list.Add(XMLStringTables.MS_WORD_ITEM_NUMBER, new AlbIO.TypeValueMergePair(itemType, generalFields[XMLStringTables.XML_ITEM_NO_TAG_STRING].GetUserValue()));
            list.Add(XMLStringTables.XML_RE_TAG_STRING, new AlbIO.TypeValueMergePair(itemType, generalFields[XMLStringTables.XML_RE_TAG_STRING].GetUserValue()));
            list.Add(XMLStringTables.MS_WORD_CAT_NO, new AlbIO.TypeValueMergePair(itemType, generalFields[XMLStringTables.XML_CAT_NO_TAG_STRING].GetUserValue()));
            list.Add(XMLStringTables.MS_WORD_DRG_NO, new AlbIO.TypeValueMergePair(itemType, generalFields[XMLStringTables.XML_DRG_NO_TAG_STRING].GetUserValue()));
            list.Add(XMLStringTables.MS_WORD_VERSION, new AlbIO.TypeValueMergePair(itemType, generalFields[XMLStringTables.XML_VERSION_TAG_STRING].GetUserValue()));
            list.Add(XMLStringTables.MS_WORD_DESCRIPTION, new AlbIO.TypeValueMergePair(itemType, generalFields[XMLStringTables.XML_DESCRIPTION_TAG_STRING].GetUserValue()));
            list.Add(XMLStringTables.MS_WORD_ORDER_NO, new AlbIO.TypeValueMergePair(itemType, generalFields[XMLStringTables.XML_ORDER_NO_TAG_STRING].GetUserValue()));
            list.Add(XMLStringTables.MS_WORD_CUSTOMER_NAME, new AlbIO.TypeValueMergePair(itemType, generalFields[XMLStringTables.XML_CUST_NAME_TAG_STRING].GetUserValue()));
            list.Add(XMLStringTables.MS_WORD_EXTRA_INFO, new AlbIO.TypeValueMergePair(itemType, saveFolder + XMLStringTables.SEPERATOR + _DrawingPath));
            list.Add(XMLStringTables.MS_WORD_PICTURE, new AlbIO.TypeValueMergePair(textType, picturePath));
            // Today's date, in the current culture's short date format.
            list.Add(XMLStringTables.MS_WORD_REPORT_DATE, new AlbIO.TypeValueMergePair(itemType, DateTime.Today.ToShortDateString()));
            list.Add(XMLStringTables.XML_INFO_TEMPATE_NAME, new AlbIO.TypeValueMergePair(itemType, _TemplateName));

            SortedList<string, CompanyCustomProperty> flex = ReportProjectManager.CompanySettings.GetCompanyCustomProperties();
            foreach (string t in generalFields.Keys)
            {
                 CompanyCustomProperty v = flex[t];
                if (!v.IsDefault)
                    list.Add(v.Name, new TypeValueMergePair(itemType,generalFields[t].GetUserValue()));
            }
            
            return list;
        }

        /// <summary>
        /// Builds the report rows in Ballon order over the first-level objects. A seven-column
        /// heading row with the view name in the second column is inserted whenever the view
        /// differs from the previous object's. Views are therefore not grouped: balloons 1, 2, 3 in
        /// views A, B, A give three headings. A measurement adds its BuildReportRow result unless
        /// it is null, and a shape adds its own rows through CollectRows.
        /// </summary>
        internal ArrayList BuildReportRows(ref Report aRep)
        {
            ArrayList retArray = new ArrayList();

            IEnumerable<DimentionObject> sortedDimentionObj = GetSortedObjectList(false).OrderBy(entry => entry.Ballon);
            string currentView = string.Empty;

            foreach (DimentionObject dim in sortedDimentionObj)
            {
                if (!currentView.Equals(dim.View))
                {
                    currentView = dim.View;
                    retArray.Add(new string[7] { String.Empty, currentView, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty });
                }

                Type dimType = dim.GetType();

                if (dimType.Equals(typeof(MeasurmentData)))
                {
                    string[] mess = ((MeasurmentData)dim).BuildReportRow(ref aRep, dim.Ballon, string.Empty,true, -1);
                    if (mess != null)
                        retArray.Add(mess);
                }

                else if (dimType.Equals(typeof(ShapeData)))
                {
                    ((ShapeData)dim).CollectRows(ref aRep, dim.Ballon, ref retArray, String.Empty, true, (SortedList<int, MeasurmentData>)null);
                }
            }
            return retArray;
        }

        /// <summary>
        /// Same walk as BuildReportRows but with indexed rows, and each heading row holds only the
        /// view name.
        /// </summary>
        internal ArrayList BuildSimpleReportRows(ref Report aRep)
        {
            ArrayList retArray = new ArrayList();

            IEnumerable<DimentionObject> sortedDimentionObj = GetSortedObjectList(false).OrderBy(entry => entry.Ballon);
            string currentView = string.Empty;

            foreach (DimentionObject dim in sortedDimentionObj)
            {
                if (!currentView.Equals(dim.View))
                {
                    currentView = dim.View;
                    retArray.Add(new string[1] { currentView});
                }

                Type dimType = dim.GetType();

                if (dimType.Equals(typeof(MeasurmentData)))
                {
                    string[] mess = ((MeasurmentData)dim).BuildReportRowIndexed(ref aRep, dim.Ballon, string.Empty, true, -1);
                    if (mess != null)
                        retArray.Add(mess);                    
                }

                else if (dimType.Equals(typeof(ShapeData)))
                {
                    ((ShapeData)dim).CollectAlternateRows(ref aRep, dim.Ballon, ref retArray, string.Empty, true, null);
                }
            }
            return retArray;
        }

        /// <summary>
        /// Concatenates each first-level object's report entry in Ballon order, following every
        /// non-empty entry with two LINE_END strings; empty entries add nothing. maxBallon from
        /// each call is discarded.
        /// </summary>
        internal string BuildReportText(ref Report aRep, string [] rowCollection)
        {
            string retString = string.Empty;
            
            IEnumerable<DimentionObject> sortedDimentionObj = GetSortedObjectList(false).OrderBy(entry => entry.Ballon);

            int maxBallon;

            foreach (DimentionObject dim in sortedDimentionObj)
            {
                string temp = dim.WriteReportEntry(string.Empty, ref aRep, -1, out maxBallon, -1, 0);
                if (!temp.Equals(string.Empty))
                {
                    retString = retString + temp;
                    retString += XMLStringTables.LINE_END;
                    retString += XMLStringTables.LINE_END;
                }
            }

            return retString;
        }

        /// <summary>
        /// Builds a seven-column table through XmlFoGenerator.table. Headers run in COL1, COL3,
        /// COL2, COL4 to COL7 order. It adds a view row whenever the view changes, then each
        /// object's own rows, then rowCollection blank rows. Every row gets a matching seven-entry
        /// size array, so tableInfo and colSizes stay the same length.
        /// </summary>
        internal string BuildReportTable(ref Report aRep, int rowCollection, string[] tabSpecs)
        {
            string[] headerStr = new string[] {
                IGManager.Strings.GetString(IGResourceString.MASTER_LIST_HEADER_COL1, IGManager.Culture),
                IGManager.Strings.GetString(IGResourceString.MASTER_LIST_HEADER_COL3, IGManager.Culture),
                IGManager.Strings.GetString(IGResourceString.MASTER_LIST_HEADER_COL2, IGManager.Culture),
                IGManager.Strings.GetString(IGResourceString.MASTER_LIST_HEADER_COL4, IGManager.Culture),
                IGManager.Strings.GetString(IGResourceString.MASTER_LIST_HEADER_COL5, IGManager.Culture),
                IGManager.Strings.GetString(IGResourceString.MASTER_LIST_HEADER_COL6, IGManager.Culture),
                IGManager.Strings.GetString(IGResourceString.MASTER_LIST_HEADER_COL7, IGManager.Culture)
            };
            int[] colSize = new int[] { 30, 20, 40, 22, 22, 44, 12 };
            List<string[]> tableInfo = new List<string[]>();
            List<int[]> colSizes = new List<int[]>();

            IEnumerable<DimentionObject> sortedDimentionObj = GetSortedObjectList(false).OrderBy(entry => entry.Ballon);

            string currentView = string.Empty;
            foreach (DimentionObject dim in sortedDimentionObj)
            {
                if (!currentView.Equals(dim.View))
                {
                    currentView = dim.View;
                    tableInfo.Add(new string[7] { currentView, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty });
                    colSizes.Add(new int[] { 2, 2, 2, 2, 2, 2, 2 });
                }
                // The third column width, 40, is passed on, and rows and their size arrays are
                // appended to both lists by ref.
                dim.WriteReportTables(String.Empty, ref aRep, -1, ref tableInfo, ref colSizes, -1, colSize[2]);
            }

            for (int rowLoop = 0; rowLoop < rowCollection; rowLoop++)
            {
                tableInfo.Add(new string[7] { string.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty });
                colSizes.Add(new int[] { 2, 2, 2, 2, 2, 2, 2 });
            }

            return XmlFoGenerator.table(headerStr, colSize, tableInfo, colSizes, 1);
        }

        /// <summary>
        /// Builds the report front page as three stacked tables. A header row holds a caption, the
        /// nested top box and a picture cell. A middle box nests the summary and signature tables,
        /// and a footer holds the built, delivered and approved lines. Inner tables are generated
        /// first and placed as cell text of the outer ones. valuePrefix goes in front of each value
        /// cell in the summary and signature tables.
        /// </summary>
        internal string BuildXmlReport(ref Report aRep)
        {
            string retStr = string.Empty;
            string retStr1 = string.Empty;
            string retStr2 = string.Empty;
            string valuePrefix = StringResolver.DecodeString(-1831833056);

            string[] nullRow = new string[] { };

            // build the top box
            int[] widthSheet = new int[] { 65 };
            List<string[]> rowCollectionFirst = new List<string[]>();
            List<int[]> colSizesFirst = new List<int[]>();

            rowCollectionFirst.Add(new string[1] { DateTime.Today.ToShortDateString() });
            rowCollectionFirst.Add(new string[1] { IGManager.Strings.GetString(IGResourceString.REPORT_BOX_COMPANY_INFO, IGManager.Culture) + XMLStringTables.LINE_END });
            rowCollectionFirst.Add(new string[1] { IGManager.Strings.GetString(IGResourceString.XML_BOX_INFO_ITEM, IGManager.Culture) + XMLStringTables.LINE_END + generalFields[XMLStringTables.XML_ITEM_NO_TAG_STRING].GetUserValue() });
            rowCollectionFirst.Add(new string[1] { IGManager.Strings.GetString(IGResourceString.XML_BOX_INFO_RE, IGManager.Culture) + XMLStringTables.LINE_END + generalFields[XMLStringTables.XML_RE_TAG_STRING].GetUserValue() });
            rowCollectionFirst.Add(new string[1] { IGManager.Strings.GetString(IGResourceString.XML_BOX_INFO_CAT, IGManager.Culture) + XMLStringTables.LINE_END + generalFields[XMLStringTables.XML_CAT_NO_TAG_STRING].GetUserValue() });
            rowCollectionFirst.Add(new string[1] { IGManager.Strings.GetString(IGResourceString.XML_BOX_INFO_DRG, IGManager.Culture) });
            // One size array per row keeps rowCollectionFirst and colSizesFirst the same length.
            for (int i = 0; i < rowCollectionFirst.Count; i++)
                colSizesFirst.Add(new int[] { 2, 2, 2, 2 });

            string topBox = XmlFoGenerator.table(nullRow, widthSheet, rowCollectionFirst, colSizesFirst, 1);
            //End top box

            // build the header box with the picture
            string[] headerStr = new string[] { };
            int[] headerSize = new int[] { 90, 65, 40 };
            List<string[]> headerRowCollection = new List<string[]>();
            List<int[]> headerColSizes = new List<int[]>();
            // The picture cell is picturePath wrapped between two strings from StringResolver.
            string pictureStr = StringResolver.DecodeString(-1831805744) + picturePath + StringResolver.DecodeString(-1831833061);
            headerRowCollection.Add(new string[3] {
                IGManager.Strings.GetString(StringResolver.DecodeString(-1831803016), IGManager.Culture),
                topBox,
                pictureStr });
            headerColSizes.Add(new int[3] { 2, 0, 0 });
            retStr = XmlFoGenerator.table(headerStr, headerSize, headerRowCollection, headerColSizes, 1);
            retStr += XMLStringTables.LINE_END;
            //End header box

            // build the summary table
            string[] sumHeaderStr = new string[] { };
            int[] sumSize = new int[] { 25, 68, 27, 70 };
            List<string[]> sumRowCollection = new List<string[]>();
            List<int[]> sumSizes = new List<int[]>();
            sumRowCollection.Add(new string[4] {
                IGManager.Strings.GetString(StringResolver.DecodeString(-1831803141), IGManager.Culture),
                valuePrefix + generalFields[XMLStringTables.XML_VERSION_TAG_STRING].GetUserValue(),
                IGManager.Strings.GetString(StringResolver.DecodeString(-1831803188), IGManager.Culture),
                valuePrefix });
            sumRowCollection.Add(new string[4] {
                IGManager.Strings.GetString(StringResolver.DecodeString(-1831803043), IGManager.Culture),
                valuePrefix + generalFields[XMLStringTables.XML_DRG_NO_TAG_STRING].GetUserValue(),
                IGManager.Strings.GetString(StringResolver.DecodeString(-1831803764), IGManager.Culture),
                valuePrefix + generalFields[XMLStringTables.XML_CUST_NAME_TAG_STRING].GetUserValue() });
            sumRowCollection.Add(new string[4] {
                IGManager.Strings.GetString(StringResolver.DecodeString(-1831803099), IGManager.Culture),
                valuePrefix + generalFields[XMLStringTables.XML_ORDER_NO_TAG_STRING].GetUserValue(),
                IGManager.Strings.GetString(StringResolver.DecodeString(-1831803677), IGManager.Culture),
                valuePrefix });
            sumRowCollection.Add(new string[4] {
                IGManager.Strings.GetString(StringResolver.DecodeString(-1831803335), IGManager.Culture),
                valuePrefix + string.Empty,
                IGManager.Strings.GetString(StringResolver.DecodeString(-1831803718), IGManager.Culture),
                valuePrefix + generalFields[XMLStringTables.XML_DESCRIPTION_TAG_STRING].GetUserValue() });
            for (int i = 0; i < sumRowCollection.Count; i++)
                sumSizes.Add(new int[] { 2, 2, 2, 2 });

            string summaryTable = XmlFoGenerator.table(sumHeaderStr, sumSize, sumRowCollection, sumSizes, 0);
            //End summary table

            // build the signature table
            string[] signHeaderStr = new string[] { };
            int[] signSize = new int[] { 25, 38, 25, 38, 25, 39 };
            List<string[]> signRowCollection = new List<string[]>();
            List<int[]> signSizes = new List<int[]>();
            signRowCollection.Add(new string[6] {
                IGManager.Strings.GetString(StringResolver.DecodeString(-1831802928), IGManager.Culture),
                string.Empty, string.Empty, string.Empty, string.Empty, string.Empty });
            signRowCollection.Add(new string[6] {
                IGManager.Strings.GetString(StringResolver.DecodeString(-1831802977), IGManager.Culture),
                valuePrefix,
                IGManager.Strings.GetString(StringResolver.DecodeString(-1831802882), IGManager.Culture),
                valuePrefix,
                IGManager.Strings.GetString(StringResolver.DecodeString(-1831802948), IGManager.Culture),
                valuePrefix });
            signRowCollection.Add(new string[6] {
                IGManager.Strings.GetString(StringResolver.DecodeString(-1831803058), IGManager.Culture),
                valuePrefix,
                IGManager.Strings.GetString(StringResolver.DecodeString(-1831803354), IGManager.Culture),
                valuePrefix,
                string.Empty, string.Empty });
            for (int i = 0; i < signRowCollection.Count; i++)
                signSizes.Add(new int[] { 2, 2, 2, 2, 2, 2 });

            string signTable = XmlFoGenerator.table(signHeaderStr, signSize, signRowCollection, signSizes, 0);
            //End signature table

            // build the middle box
            string[] nillHeaderStr = new string[] { };
            int[] widthSheetSecond = new int[] { 190 };
            List<string[]> rowCollectionSecond = new List<string[]>();
            List<int[]> colSizesSecond = new List<int[]>();

            rowCollectionSecond.Add(new string[1] { summaryTable });
            rowCollectionSecond.Add(new string[1] { signTable });
            // Each nested table's row gets a single-entry size array holding zero.
            colSizesSecond.Add(new int[1]);
            colSizesSecond.Add(new int[1]);
            
            retStr1 = XmlFoGenerator.table(nillHeaderStr, widthSheetSecond, rowCollectionSecond, colSizesSecond, 1);
            retStr1 += XMLStringTables.LINE_END;
            //End middle box

            // build the footer box
            string[] footerHeaderStr = new string[] { };
            int[] footerSheetSecond = new int[] { 190 };
            List<string[]> footerRowCollectionSecond = new List<string[]>();
            List<int[]> footerColSizesSecond = new List<int[]>();
            footerRowCollectionSecond.Add(new string[1] {
                IGManager.Strings.GetString(IGResourceString.XML_FOOTER_REPORT_BUILT, IGManager.Culture) + XMLStringTables.LINE_END});
            footerRowCollectionSecond.Add(new string[1] {
                IGManager.Strings.GetString(IGResourceString.XML_FOOTER_DELIVERED_BY, IGManager.Culture) + XMLStringTables.LINE_END +
                IGManager.Strings.GetString(IGResourceString.XML_FOOTER_APPROVED_BY, IGManager.Culture) + XMLStringTables.LINE_END});
            for (int i = 0; i < footerRowCollectionSecond.Count; i++)
                footerColSizesSecond.Add(new int[] { 2 });
            retStr2 = XmlFoGenerator.table(footerHeaderStr, footerSheetSecond, footerRowCollectionSecond, footerColSizesSecond, 1);

            //End footer box
            return retStr + retStr1 + retStr2;
        }

        /// <summary>
        /// Writes the table part of an Excel template starting at its TableStartingRow and returns
        /// the row after the last one used. Each view change adds view cells through
        /// AddExcelFieldRows and advances one row. A measurement writes its section at
        /// currentXlsRow and then one more row is added. A shape advances the row itself through
        /// AddToReport.
        /// </summary>
        internal int WriteExcelRows(ExcelTemplate ccc, ref Report aRep, ref SortedList<string, string[]> headerSortedList)
        {
            SortedList<string, List<string>> xlsOrderByFields = ccc.GetTableDefinitionByFields();

            int currentXlsRow = ccc.TableStartingRow;

            IEnumerable<DimentionObject> sortedDimentionObj = GetSortedObjectList(false).OrderBy(entry => entry.Ballon);
            
            string currentView = string.Empty;
            foreach (DimentionObject dim in sortedDimentionObj)
            {
                if (!currentView.Equals(dim.View))
                {
                    currentView = dim.View;
                    AddExcelFieldRows(currentXlsRow, currentView, XMLStringTables.XML_VIEW_TAG_STRING, ref headerSortedList, ref xlsOrderByFields);
                    currentXlsRow++;
                }
                Type dimType = dim.GetType();

                if (dimType.Equals(typeof(MeasurmentData)))
                {
                    ((MeasurmentData)dim).AppendReportSection(dim.Ballon,string.Empty,true,-1, ref currentXlsRow, 
                        ref xlsOrderByFields, ref headerSortedList, ref aRep);
                    currentXlsRow++;
                }

                else if (dimType.Equals(typeof(ShapeData)))
                {
                    ((ShapeData)dim).AddToReport(dim.Ballon, string.Empty, true, ref currentXlsRow,ref xlsOrderByFields,
                        ref headerSortedList, ref aRep, (SortedList<int, MeasurmentData>)null);
                }
            }

            return currentXlsRow;
        }

        /// <summary>
        /// Adds one entry per Excel field mapped to fieldKey, keyed by field name plus row number:
        /// field "B" at row 12 gives key "B12" with {"B", "12", value}. An unmapped fieldKey adds
        /// nothing, and a key already present makes Add throw.
        /// </summary>
        internal static void AddExcelFieldRows(int rowIndex, string value, string fieldKey, ref SortedList<string, string[]> retList,
            ref SortedList<string, List<string>> fieldsByKey)
        {
            if (fieldsByKey.ContainsKey(fieldKey))
            {
                List<string> lst=fieldsByKey[fieldKey];
                string row = rowIndex + string.Empty;
                foreach (string field in lst)
                {
                    string[] temp ={field,row,value};
                    retList.Add(field + rowIndex, temp);
                }
            }
        }

        #endregion

        /// <summary>
        /// Copies another template without matching a drawing. Header fields are copied with Clone,
        /// and the table is replaced by a new one filled from the source's first-level objects in
        /// Index order. MeasurmentData and UnanalyzeStructureObject entries come through FindChild
        /// with their own ID. Shapes are cloned with the new table passed by ref, before the shape
        /// itself is added. The old table is dropped without ClearAll.
        /// </summary>
        internal void ImportDimensions(ReportTemplate rTempDoc)
        {
            if (rTempDoc == null)
                return;

            this.cloneFlexFieldNewTemplate(rTempDoc);
            dimentionObjects = new SortedList<int, DimentionObject>();
            IEnumerable<DimentionObject> sortedDimentionObj = rTempDoc.GetSortedObjectList(true);

            foreach (DimentionObject dimentionObject in sortedDimentionObj)
            {
                Type type = dimentionObject.GetType();
                
                if (type.Equals(typeof(MeasurmentData)) || type.Equals(typeof(UnanalyzeStructureObject)))
                {
                    DimentionObject temp = dimentionObject.FindChild(dimentionObject.ID);
                    dimentionObjects.Add(temp.ID, temp);
                }
                else if (type.Equals(typeof(ShapeData)))
                {
                    ShapeData sp = (ShapeData)dimentionObject;
                    ShapeData temp = sp.Clone(ref dimentionObjects);
                    dimentionObjects.Add(temp.ID, temp);
                }
            }

        }

        /// <summary>
        /// Rebuilds this template from another one against the drawing swdoc and the reference
        /// refDoc. Header fields are rebuilt by comparing with refDoc's custom properties.
        /// MeasurmentData and UnanalyzeStructureObject entries are kept only when FindMatch returns
        /// an object. Shapes are not added here but passed to SyncWithDrawing along with the new
        /// table and this template by ref.
        /// </summary>
        internal void ImportFromTemplate(ReportTemplate rTempDoc, 
            ref DrawingObjectCollection swdoc, ref DrawingObjectCollection refDoc,string prefix, string sufix,
            string drgPath, ref ReportProjectManager projectManager)
        {
            if (rTempDoc == null)
                return;

            this.createNewFlexField(rTempDoc, ref refDoc);
            dimentionObjects = new SortedList<int, DimentionObject>();
            IEnumerable<DimentionObject> sortedDimentionObj = rTempDoc.GetSortedObjectList(true);
            foreach (DimentionObject dimentionObject in sortedDimentionObj)
            {
                Type type = dimentionObject.GetType();
                
                if (type.Equals(typeof(MeasurmentData)) || type.Equals(typeof(UnanalyzeStructureObject)))
                {
                    DimentionObject temp = dimentionObject.FindMatch(dimentionObject.ID, ref swdoc, ref refDoc, prefix, sufix);
                    if (temp != null)
                        dimentionObjects.Add(temp.ID, temp);
                }
                else if (type.Equals(typeof(ShapeData)))
                {
                    ShapeData sp = (ShapeData)dimentionObject;
                    ReportTemplate currentTemplate = this;
                    sp.SyncWithDrawing(dimentionObject.ID, ref swdoc, ref refDoc, prefix,
                                  sufix, ref dimentionObjects, drgPath, ref currentTemplate, ref projectManager);
                }
            }
        }

        /// <summary>
        /// For each company custom property, reads its value from refDoc, empty when the property
        /// is absent, and compares it with the source template's stored value. Equal values give a
        /// plain GeneralField. Otherwise a DisapprovedGenralField keeps the new and old values,
        /// including when the source has no such field. generalFields is not cleared first, so a
        /// name already present makes Add throw.
        /// </summary>
        private void createNewFlexField(ReportTemplate rTempDoc, ref DrawingObjectCollection refDoc)
        {
            picturePath = rTempDoc.picturePath;  
            _TemplateName = rTempDoc._TemplateName;
            
            SortedList<string, CompanyCustomProperty> flex = ReportProjectManager.CompanySettings.GetCompanyCustomProperties();

            foreach (string t in flex.Keys)
            {
                CompanyCustomProperty v = flex[t];

                string swValue = v.SwCustomPropertyName;
                string val = string.Empty;

                if (refDoc.ContainsProperty(swValue))
                    val = refDoc.GetCustomPropertyValue(swValue);

                string oldTempVal = string.Empty;

                if (rTempDoc.generalFields.ContainsKey(t)) 
                {
                    oldTempVal = rTempDoc.generalFields[t].Value;
                    if (val.Equals(oldTempVal))
                    {
                        generalFields.Add(t, new GeneralField(t, val));
                        continue;
                    }
                }

                generalFields.Add(t, new DisapprovedGenralField(t, val, oldTempVal));
            }
        }

        /// <summary>
        /// Copies picture path and name, then replaces generalFields with a Clone of each source
        /// field.
        /// </summary>
        private void cloneFlexFieldNewTemplate(ReportTemplate rTempDoc)
        {
            picturePath = rTempDoc.picturePath;  
            _TemplateName = rTempDoc._TemplateName;
            generalFields.Clear();

            foreach (string t in rTempDoc.generalFields.Keys)
            {
                generalFields.Add(t, (GeneralField)rTempDoc.generalFields[t].Clone());
            }
        }

        /// <summary>
        /// Adds a field only when the name is new; otherwise returns false and leaves the existing
        /// value untouched.
        /// </summary>
        internal bool TryAddField(string fieldName, string newValue)
        {
            if (generalFields.ContainsKey(fieldName))
                return false;

            generalFields.Add(fieldName, new GeneralField(fieldName, newValue));
            return true;
        }

        /// <summary>
        /// Replaces an unapproved field with the object returned by Approved(); unknown or already
        /// approved fields are left alone.
        /// </summary>
        internal void ApproveField(string field)
        {
            if (!generalFields.ContainsKey(field))
                 return;

            if (!generalFields[field].IsApproved())
            {
                GeneralField newField = generalFields[field].Approved();
                generalFields[field] = newField;
            }
        }

        /// <summary>
        /// Pulls each company custom property's value from the drawing into generalFields. It
        /// overwrites a differing Value, using empty text when the drawing lacks the property, and
        /// adds missing fields. It then returns the visible fields with their display Text in
        /// OrderIndex order, as a deferred query evaluated when enumerated.
        /// </summary>
        internal IEnumerable<KeyValuePair<string, GeneralField>> SyncCustomFields(ref DrawingObjectCollection swDoc)
        {
            SortedList<string, CompanyCustomProperty> flex = ReportProjectManager.CompanySettings.GetCompanyCustomProperties();
            foreach (string t in flex.Keys)
            {
                CompanyCustomProperty v = flex[t];

                string swValue = v.SwCustomPropertyName;
                string val = string.Empty;

                if (swDoc.ContainsProperty(swValue))
                    val = swDoc.GetCustomPropertyValue(swValue);

                if (generalFields.ContainsKey(t))
                {
                    if (!generalFields[t].Value.Equals(val))
                        generalFields[t].Value = val;
                }
                else
                    TryAddField(t, val);
            }


            var Sorted = from company in flex.Values
                         from field in generalFields.Values
                        where field.Name.Equals(company.Name) && company.Visible
                        orderby company.OrderIndex
                        select new { company, field };

            var custList = Sorted.Select(Customdetails => new KeyValuePair<string, GeneralField>(
                Customdetails.company.Text, Customdetails.field)
                );
            return custList;
        }

        /// <summary>
        /// Fills only fields that are not yet present and keeps existing values, unlike
        /// SyncCustomFields.
        /// </summary>
        internal void LoadCustomFieldValues(ref DrawingObjectCollection swDoc)
        {
            SortedList<string, CompanyCustomProperty> flex = ReportProjectManager.CompanySettings.GetCompanyCustomProperties();
            foreach (string t in flex.Keys)
            {
                string val = string.Empty;
                string swValue = flex[t].SwCustomPropertyName;
                if (swDoc.ContainsProperty(swValue))
                    val = swDoc.GetCustomPropertyValue(swValue);

                TryAddField(t, val);
            }
        }

        /// <summary>
        /// Returns true when no visible company field is unapproved, and also when there are none.
        /// BuildFilteredTree uses it as the approval flag for header fields.
        /// </summary>
        internal bool HasMissingCustomFields()
        {
            SortedList<string, CompanyCustomProperty> flex = ReportProjectManager.CompanySettings.GetCompanyCustomProperties();
            var Sorted = from company in flex.Values
                         from field in generalFields.Values
                         where field.Name.Equals(company.Name) && company.Visible && !field.IsApproved()
                         select field;
            return Sorted.Count() == 0;
        }
    }
}
