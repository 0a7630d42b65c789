/*
 * Collects the callouts of a SolidWorks drawing and writes them to XML. Scan activates each sheet,
 * and Scan_Drawing sorts each view's dimensions, tolerance frames, datum tags and surface symbols
 * by angle around the view centre, then gives them balloon numbers in a SortedList. ScanToFile
 * writes two new XML files from that list and the document's custom properties; ScanAndSaveXml
 * writes one and merges into an existing info XML, marking vanished balloons deleted. Fields like
 * drwViewName, drwSheetName, DrwNotePath2 and callouts carry context that addError reports in a
 * results dialog. Numbering past a threshold depends on values decoded from a setup file and on
 * WMI queries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Collections;
using System.Globalization;
using System.Text.RegularExpressions;
using SldWorks;
using SwConst;
using TelmeNix;
using VellaDor;
using System.Management;
using DrawingScan.Objects;
namespace DrawingScan
{
    public partial class Scanner
    {
        #region Definitions
        /// <summary>
        /// Jagged table built in the constructor. key[0][0] is the prefix of every ManagementClass
        /// path, key[0][2] is the Decipher pass for the setup file, and in rows 1 to 6 element 0 is
        /// a class-name suffix while later elements are property names read from each instance. The
        /// third character of key[4][0], minus 64, is the balloon threshold in Scan_Drawing.
        /// </summary>
        private string[][] key;
        /// <summary>
        /// Incremented once per display dimension and once per tolerance frame visited, including
        /// ones that fail. It is never reset, so it accumulates across every scan run on the same
        /// Scanner instance and feeds the totals in Display_ScanResultsForm.
        /// </summary>
        private int callouts = 0;
        /// <summary>
        /// Shares the caller's list object passed to ScanAndSaveXml. Scan_Drawing removes each
        /// balloon number it reuses from hash, so after Scan the list holds only numbers no longer
        /// on the drawing, and those are the ones marked DELETED.
        /// </summary>
        private List<int> drwBalloons;
        /// <summary>
        /// Maps an object name, cut after its last '@', to an existing balloon number stored as a
        /// boxed int. When null, Scan_Drawing numbers objects from scratch in angle order;
        /// otherwise known names keep their numbers and new names get numbers above maxBalloon.
        /// </summary>
        private Hashtable hash;
        /// <summary>
        /// Highest balloon number in use. It starts at the caller's maxBal and grows by one for
        /// each new object numbered while hash is set; ScanAndSaveXml compares it with maxBal
        /// afterwards to set fullList.
        /// </summary>
        private int maxBalloon = 0;
        private string drwNameShort;
        private string drawfileNameShort;
        private string userRev;
        /// <summary>
        /// Preference ids passed to Get/SetUserPreferenceIntegerValue in Scan. Scan forces the
        /// first to 0 and the next two to NotToReferenced for the duration of the sheet loop.
        /// </summary>
        private const int FoldersLinkedPref = 51;
        private const int SheetApiPref = 14;
        private const int SheetOlePref = 13;
        private const int NotToReferenced = 2;
        #endregion
        /// <summary>
        /// Name of the view being scanned; set in Scan_Drawing and copied into every object built
        /// from that view and into error messages.
        /// </summary>
        private string drwViewName = string.Empty;
        /// <summary>
        /// Name of the sheet being scanned; set in Scan before each Scan_Drawing call and used the
        /// same way as drwViewName.
        /// </summary>
        private string drwSheetName = string.Empty;
        /// <summary>
        /// Name of the callout last being read. Each Scan_* method sets it before its risky calls
        /// so addError can say which callout failed; a failure raised before it is updated reports
        /// the previous callout's name.
        /// </summary>
        string DrwNotePath2 = string.Empty;
        #region Private variables
        /// <summary>
        /// Messages added by addError. The list is never cleared, so the results dialog lists
        /// errors from every earlier scan on this instance as well.
        /// </summary>
        private List<string> error_list = new List<string>();
        #endregion
        #region Constructor
        /// <summary>
        /// Decodes the pooled strings into pass2 and slices it into the key table; nothing else in
        /// the class can run its management queries or setup decoding without this.
        /// </summary>
        public Scanner()
        {
            // pass is the cyclic subtraction key for the loop below.
            string pass = StringPool.GetString(1108737137);
            string pass2 = string.Empty;
            int n = 0;
            // One output character per character of the second pooled string, so pass2 has the
            // same length as that string.
            for (int i = 0; i < StringPool.GetString(1108737126).Length; i++)
            {
                // Each output character is the code of the source character minus the code of
                // pass[n]; a negative difference makes Convert.ToChar throw and the constructor
                // fails.
                int x = StringPool.GetString(1108737126)[i] - pass[n];
                pass2 += Convert.ToChar(x);
                // n walks pass cyclically: with a pass of length 3 it takes 0, 1, 2, 0, 1, 2 and
                // so on.
                if (n + 1 < pass.Length) { n++; } else { n = 0; }
            }
            // Every entry is a concatenation of fixed slices of pass2, so pass2 must be at least
            // 133 characters long (Substring(132, 1) is taken) or the constructor throws. The
            // result has seven rows of lengths 3, 11, 5, 5, 6, 3 and 8; rows 1 to 5 are picked at
            // random elsewhere, row 6 is read in Scan and row 0 supplies prefixes and the pass.
            key = new string[][]{
                new string[]{pass2.Substring(0, 1) + pass2.Substring(5, 2) + "32" + StringPool.GetString(1108737242), pass2.Substring(19, 1) + pass2.Substring(7, 1) +pass2.Substring(132, 1) + pass2.Substring(6, 1)
                                   + pass2.Substring(2, 1) + pass2.Substring(37, 1) + pass2.Substring(81, 2) + pass2.Substring(4, 1),pass2.Substring(30, 1)
                                    +pass2.Substring(78, 1) +pass2.Substring(10, 1) +pass2.Substring(0, 1) +pass2.Substring(131, 1) +pass2.Substring(104, 1)
                                    +pass2.Substring(52, 1) +pass2.Substring(19, 1) + pass2.Substring(74, 1)},
                new string[]{pass2.Substring(10, 3) + pass2.Substring(45, 1) + pass2.Substring(42, 3) + pass2.Substring(30, 1) + pass2.Substring(39, 3) + pass2.Substring(14, 4).Remove(1,1),
                                pass2.Substring(30, 1) + pass2.Substring(39, 3) + pass2.Substring(14, 4).Remove(1,1) + pass2.Substring(79, 1) + pass2.Substring(83, 3),
                                pass2.Substring(52, 1) + pass2.Substring(40, 2) + pass2.Substring(26, 4),
                                pass2.Substring(51, 1) + pass2.Substring(69, 5) + pass2.Substring(19, 1) + pass2.Substring(4, 1),
                                pass2.Substring(20, 1) + pass2.Substring(30, 1) + pass2.Substring(52, 1) + pass2.Substring(30, 1)+ pass2.Substring(87, 3) + pass2.Substring(32, 3),
                                pass2.Substring(10, 1) + pass2.Substring(94, 3),
                                pass2.Substring(7, 1) + pass2.Substring(10, 1) + pass2.Substring(7, 1) + pass2.Substring(51, 1) + pass2.Substring(69, 5) + pass2.Substring(19, 1)
                                    + pass2.Substring(51, 1),
                                pass2.Substring(7, 3) + pass2.Substring(97, 4) + pass2.Substring(10, 1) + pass2.Substring(94, 3),
                                pass2.Substring(53, 1) + pass2.Substring(16, 2) + pass2.Substring(47, 4) + pass2.Substring(10, 1) + pass2.Substring(94, 3),
                                pass2.Substring(53, 2) + pass2.Substring(2, 1) + pass2.Substring(66, 3),
                                pass2.Substring(53, 1) + pass2.Substring(118, 2) + pass2.Substring(121, 1) + pass2.Substring(120, 1) + pass2.Substring(95, 1) + pass2.Substring(10, 1)
                                 + pass2.Substring(94, 3)},
                                 new string[] {pass2.Substring(10, 3) + pass2.Substring(45, 1) + pass2.Substring(42, 3) + pass2.Substring(30, 1) + pass2.Substring(39, 3)
                                    + pass2.Substring(14, 4).Remove(1,1) +pass2.Substring(52, 1) +pass2.Substring(61, 2) +pass2.Substring(57, 4) +pass2.Substring(24, 6),
                                    pass2.Substring(52, 1) + pass2.Substring(40, 2) + pass2.Substring(26, 4), pass2.Substring(20, 1) + pass2.Substring(30, 1)
                                    + pass2.Substring(52, 1) + pass2.Substring(30, 1) + pass2.Substring(87, 3) + pass2.Substring(32, 3),
                                    pass2.Substring(53, 1) + pass2.Substring(16, 2) + pass2.Substring(47, 4) + pass2.Substring(10, 1) + pass2.Substring(94, 3),
                                    pass2.Substring(53, 1) + pass2.Substring(120, 2) + pass2.Substring(12, 1) + pass2.Substring(5, 2) + pass2.Substring(122, 1) + pass2.Substring(19, 1)
                                    + pass2.Substring(51, 1)},
                new string[]{pass2.Substring(18, 1) +pass2.Substring(21, 3) +pass2.Substring(18, 1) +pass2.Substring(1, 4),
                                pass2.Substring(52, 1) + pass2.Substring(40, 2) + pass2.Substring(26, 4),
                                pass2.Substring(10, 1) + pass2.Substring(94, 3),
                                pass2.Substring(20, 1) + pass2.Substring(90, 4),
                                pass2.Substring(53, 1) + pass2.Substring(16, 2) + pass2.Substring(105, 3) + pass2.Substring(10, 1) + pass2.Substring(101, 3) + pass2.Substring(16, 2)},
                new string[]{pass2.Substring(18, 2) + pass2.Substring(38, 1) + pass2.Substring(53, 1),
                                pass2.Substring(52, 1) + pass2.Substring(40, 2) + pass2.Substring(26, 4),
                                pass2.Substring(10, 1) + pass2.Substring(94, 3),
                                pass2.Substring(18, 1) + pass2.Substring(108, 4) + pass2.Substring(10, 1) + pass2.Substring(101, 3) + pass2.Substring(16, 2),
                                pass2.Substring(19, 1) + pass2.Substring(91, 2) + pass2.Substring(116, 2) + pass2.Substring(124, 4) + pass2.Substring(25, 5)
                                    +pass2.Substring(52, 1) + pass2.Substring(128, 3),
                                pass2.Substring(53, 1) + pass2.Substring(16, 2) + pass2.Substring(105, 3) + pass2.Substring(10, 1) + pass2.Substring(101, 3)
                                    + pass2.Substring(16, 2)},
                new string[]{pass2.Substring(20, 1) + pass2.Substring(13, 5) + pass2.Substring(37, 1) + pass2.Substring(1, 4)+ pass2.Substring(51, 1) + pass2.Substring(46, 5),
                                pass2.Substring(52, 1) + pass2.Substring(40, 2) + pass2.Substring(26, 4),
                                pass2.Substring(51, 1) + pass2.Substring(69, 5) + pass2.Substring(19, 1) + pass2.Substring(4, 1)},
                new string[]{pass2.Substring(7, 3) + pass2.Substring(31, 6), pass2.Substring(52, 1) + pass2.Substring(40, 2) + pass2.Substring(26, 4),
                                 pass2.Substring(10, 1) + pass2.Substring(94, 3),
                                pass2.Substring(7, 3) + pass2.Substring(31, 6) + pass2.Substring(19, 1) + pass2.Substring(4, 1),
                                pass2.Substring(63, 3) + pass2.Substring(75, 3) + pass2.Substring(19, 1) + pass2.Substring(4, 1),
                                pass2.Substring(51, 1) + pass2.Substring(69, 5) + pass2.Substring(19, 1) + pass2.Substring(4, 1),
                                pass2.Substring(7, 1) + pass2.Substring(10, 1) + pass2.Substring(7, 1) + pass2.Substring(51, 1) + pass2.Substring(69, 5) + pass2.Substring(19, 1)
                                + pass2.Substring(51, 1),
                                 pass2.Substring(74, 1) + pass2.Substring(80, 3)}};
        }
        #endregion

        #region Internal/Public
        /// <summary>
        /// Scans the drawing with existing numbering (hash, drawingBalloons, maxBal), writes a
        /// fresh import XML to drwImportInfoFileName and updates the info XML at drwInfoFileName in
        /// place. fullList tells the caller whether any new balloon was allocated, and
        /// excludedItems loses every name that matched a custom property.
        /// </summary>
        internal void ScanAndSaveXml(ISldWorks swApp, DrawingDoc swDraw, string drwImportInfoFileName, string drwInfoFileName, string drawfile, ref System.Windows.Forms.ProgressBar pBar, ref Hashtable hash, ref List<int> drawingBalloons, string drwRevNum, int maxBal, out bool fullList, ref List<string> newItems, ref List<string> excludedItems)
        {
            string strRandom = string.Empty;
            // The caller's hash and balloon list are kept by reference, so the removals made in
            // Scan_Drawing are visible to the caller after this returns.
            this.hash = hash;
            this.drwBalloons = drawingBalloons;
            this.maxBalloon = maxBal;
            // Full names later have "<open document name>-" replaced with "<drawfile name>-", so
            // with a document named A and drawfile B, "X@A-1" is stored as "X@B-1".
            drwNameShort = System.IO.Path.GetFileNameWithoutExtension(((ModelDoc2)(swDraw)).GetPathName());
            drawfileNameShort = System.IO.Path.GetFileNameWithoutExtension(drawfile);
            this.userRev = drwRevNum;

            // Properties are read before the scan; a property named in excludedItems is removed
            // from that list and built disabled, as is one named in newItems.
            SortedList<string, LinkedItem> drawingProperties = Scan_DrawingProperties((ModelDoc2)swDraw, ref newItems, excludedItems);
            Random randomNum = new Random();
            // One to five passes, each querying a randomly chosen management class from rows 1 to
            // 5 and appending one randomly chosen property of every instance plus '#'.
            // Random.Next(1, Length - 1) never picks the last entry of a row.
            int numLoop = randomNum.Next(1, 6);
            for (int i = 0; i < numLoop; i++)
            {
                int obj = randomNum.Next(1, 6);
                string scope = key[0][0] + key[obj][0];
                int item = randomNum.Next(1, key[obj].Length - 1);
                ManagementObjectCollection st = new ManagementClass(scope).GetInstances();
                foreach (ManagementObject mo in st)
                {
                    strRandom += mo[key[obj][item]] + "#";
                }
            }
            // Scan may replace strRandom with a value read in its own management query before
            // passing it on to Scan_Drawing.
            SortedList<int, DrawingObject> drwObjects = Scan(swApp, swDraw, ref pBar, strRandom);
            // maxBalloon only grows for objects missing from hash, so with maxBal 10 and two new
            // callouts maxBalloon is 12 and fullList is true; with hash null it stays false.
            fullList = maxBal < this.maxBalloon;
            try
            {
                //Create the new DrwImportInfo
                XmlTextWriter drwInfoTw = new XmlTextWriter(drwImportInfoFileName, System.Text.Encoding.UTF8);
                drwInfoTw.WriteStartDocument();
                drwInfoTw.WriteStartElement("PARTS");
                string baseDir = System.IO.Path.GetDirectoryName(drawfile);
                // Removing the directory and its backslash leaves the file name, so
                // "C:\jobs\part.SLDDRW" becomes "part.SLDDRW".
                string relPath = drawfile.Replace(baseDir + @"\", string.Empty);
                drwInfoTw.WriteAttributeString("Drawing", relPath);
                XmlDocument drwInfoXmlDoc = new XmlDocument();
                // The info document must already exist and be valid XML; otherwise the exception
                // goes to the catch below and nothing is saved.
                drwInfoXmlDoc.Load(drwInfoFileName);
                XmlElement drwInfoRootEle = drwInfoXmlDoc.DocumentElement;
                #region Export To Xml, to create new DrwScanInfo
                foreach (DrawingObject drwObj in drwObjects.Values)
                {
                    // Every scanned object goes to the import file, but only objects numbered in
                    // this scan (inHash false) are appended as new items to the info document.
                    drwObj.WriteXml(ref drwInfoTw);//create the DrwImportInfo
                    if (!drwObj.inHash)
                        drwObj.AppendItemXml(ref drwInfoXmlDoc, ref drwInfoRootEle, drwRevNum);//update the DrwScanInfo
                }
                #endregion

                // The BOM element is opened inside PARTS after all objects, so the property items
                // written below become its children.
                drwInfoTw.WriteWhitespace("\r\n");
                drwInfoTw.WriteStartElement("BOM");
                drwInfoTw.WriteWhitespace("\r\n");
                #region Drawing Info
                foreach (LinkedItem drwInfoItem in drawingProperties.Values)
                {
                    drwInfoItem.WriteItem(ref drwInfoTw);//create the DrwImportInfo
                    // Only enabled properties, those neither excluded nor in newItems, are created
                    // in the info document.
                    if (drwInfoItem.IsEnabled())
                        drwInfoItem.CreateItem(ref drwInfoXmlDoc, ref drwInfoRootEle, drwRevNum);//update the DrwScanInfo
                }
                #endregion
                // Two WriteEndElement calls close BOM and then PARTS; the order must mirror the
                // two WriteStartElement calls above.
                drwInfoTw.WriteEndElement();
                drwInfoTw.WriteEndElement();
                drwInfoTw.WriteEndDocument();
                drwInfoTw.Close();
                drwInfoTw = null;

                #region Update Xml DrwInfo doc
                // Existing nodes are reconciled after the new items are appended: first balloon
                // objects, then drawing properties.
                Update_XmlDocumentDrawingInfo(ref drwInfoXmlDoc, drwRevNum, ref drwObjects);
                Update_XmlDocumentDrawingInfo(ref drwInfoXmlDoc, drwRevNum, ref drawingProperties, ref excludedItems);
                #endregion
                #region Save DrawingInfo.xml
                // Overwrites the info file only when every step above succeeded.
                drwInfoXmlDoc.Save(drwInfoFileName);
                drwInfoXmlDoc = null;
                #endregion
            }
            catch (Exception ex)
            {
                // addError reports the view, sheet and callout names left over from the scan, not
                // the XML step that failed.
                addError(ex);
            }
            if (error_list.Count > 0)
            {
                // The results dialog appears only when some error was recorded, here or during the
                // scan.
                Display_ScanResultsForm(drawfile);
            }
            drwObjects.Clear();
            drwObjects = null;
        }

        /// <summary>
        /// Updates the document's DrwInfo with new item numbers
        /// </summary>
        /// <param name="drwInfoXmlDoc">DrawingInfo xml document</param>
        /// <param name="drwRevNum">Drawings Revision Text</param>
        /// <param name="drwObjects">Collection of drawing object items, each with a unique item number</param>
        private void Update_XmlDocumentDrawingInfo(ref System.Xml.XmlDocument drwInfoXmlDoc, string drwRevNum, ref SortedList<int, DrawingObject> drwObjects)
        {
            XmlElement drwInfoRootEle = drwInfoXmlDoc.DocumentElement;

            // Absolute XPath, so only DrawingObj nodes under a PARTS root and its BOM child are
            // visited.
            XmlNodeList BOMnodes = drwInfoRootEle.SelectNodes("/PARTS/BOM/DrawingObj");
            XmlNode balloonNo;
            int bNum;
            XmlNode deletedNode;
            XmlElement drwInfoBOMItem;
            foreach (XmlNode BOMupnode in BOMnodes)
            {
                balloonNo = BOMupnode.SelectSingleNode("BALLOON_NO");
                if (balloonNo != null)
                {
                    // Convert.ToInt32 throws on non-numeric balloon text, which aborts the whole
                    // update and ends in the caller's catch.
                    bNum = Convert.ToInt32(balloonNo.InnerText);

                    // drwBalloons now holds only numbers not reused by the scan, so a match means
                    // this balloon vanished from the drawing and gets a DELETED entry with the
                    // revision and STATUS INVALID.
                    if (drwBalloons.Contains(bNum))
                    {
                        // Each DrawingObj node must already contain a DELETED element; without one
                        // deletedNode is null and AppendChild throws.
                        deletedNode = BOMupnode.SelectSingleNode("DELETED");

                        drwInfoBOMItem = drwInfoXmlDoc.CreateElement("DELETED");
                        drwInfoBOMItem.SetAttribute("VALUE", drwRevNum);
                        drwInfoBOMItem.SetAttribute("STATUS", "INVALID");

                        deletedNode.AppendChild(drwInfoBOMItem);
                    }
                    else if (drwObjects.ContainsKey(bNum))
                    {
                        // A balloon still present lets its scanned object compare itself with the
                        // stored node for this revision.
                        DrawingObject dwgObject = drwObjects[bNum];
                        dwgObject.MatchXml(drwInfoXmlDoc, BOMupnode, drwRevNum);

                    }

                }

            }
            BOMnodes = null;
            drwInfoRootEle = null;
        }

        /// <summary>
        /// Same reconciliation for DRW_INFO/Description nodes, keyed by their Name text: excluded
        /// names get a DELETED entry, scanned properties compare themselves with the node. Here the
        /// revision attribute is written as Value, while the balloon overload writes VALUE.
        /// </summary>
        private void Update_XmlDocumentDrawingInfo(ref System.Xml.XmlDocument drwInfoXmlDoc, string drwRevNum, ref SortedList<string, LinkedItem> drawingProperties, ref List<string> ExcludeList)
        {
            XmlElement drwInfoRootEle = drwInfoXmlDoc.DocumentElement;
            XmlNodeList dwginfonodes = drwInfoRootEle.SelectNodes("/PARTS/DRW_INFO/Description");
            XmlNode name;
            string nameValue;
            XmlNode deletedNode;
            XmlElement drwInfoBOMItem;
            foreach (XmlNode dwginfo in dwginfonodes)
            {
                name = dwginfo.SelectSingleNode("Name");
                if (name != null)
                {
                    nameValue = name.InnerText;
                    if (ExcludeList.Contains(nameValue))
                    {
                        // Each Description node must already hold a DELETED element, or
                        // AppendChild is called on null and throws.
                        deletedNode = dwginfo.SelectSingleNode("DELETED");

                        drwInfoBOMItem = drwInfoXmlDoc.CreateElement("DELETED");
                        drwInfoBOMItem.SetAttribute("Value", drwRevNum);
                        drwInfoBOMItem.SetAttribute("STATUS", "INVALID");

                        deletedNode.AppendChild(drwInfoBOMItem);
                    }
                    else if (drawingProperties.ContainsKey(nameValue))
                    {
                        LinkedItem drwInfo = drawingProperties[nameValue];
                        drwInfo.CompareItem(drwInfoXmlDoc, dwginfo, drwRevNum);
                    }
                }
            }
            dwginfonodes = null;
            drwInfoRootEle = null;
        }



        /// <summary>
        /// Writes two new files from a fresh scan: drwInfoFileName gets the objects and a BOM of
        /// properties, dimBalFileName gets per-object item XML tagged with drwRev. hash,
        /// drwBalloons and maxBalloon are not set here, so numbering uses whatever hash the
        /// instance already holds, which is null on a new Scanner.
        /// </summary>
        public void ScanToFile(ISldWorks iswpApp, DrawingDoc drawing, string drwInfoFileName, string dimBalFileName, string drawfile, ref System.Windows.Forms.ProgressBar pBar, string drwRev)
        {
            this.drwNameShort = System.IO.Path.GetFileNameWithoutExtension(((ModelDoc2)(drawing)).GetPathName());
            drawfileNameShort = System.IO.Path.GetFileNameWithoutExtension(drawfile);
            this.userRev = drwRev;
            List<string> newDrwItems = new List<string>();
            // With both lists empty, every custom property is built enabled.
            List<string> excludedItems = new List<string>();
            SortedList<string, LinkedItem> drawingProperties = Scan_DrawingProperties((ModelDoc2)drawing, ref newDrwItems, excludedItems);
            Random randomNum = new Random();
            string strRandom = string.Empty;
            int numLoop = randomNum.Next(1, 6);
            for (int i = 0; i < numLoop; i++)
            {
                int obj = randomNum.Next(1, 6);
                string scope = key[0][0] + key[obj][0];
                int item = randomNum.Next(1, key[obj].Length - 1);
                ManagementObjectCollection st = new ManagementClass(scope).GetInstances();
                foreach (ManagementObject mo in st)
                {
                    strRandom += mo[key[obj][item]] + "#";
                }
            }
            SortedList<int, DrawingObject> drwObjects = Scan(iswpApp, drawing, ref pBar, strRandom);
            {
                try
                {
                    //Create the new Drw Info
                    XmlTextWriter drwInfoTw = new XmlTextWriter(drwInfoFileName, System.Text.Encoding.UTF8);

                    //Create the new Dim Balloon Info
                    XmlTextWriter dimBalTw = new XmlTextWriter(dimBalFileName, System.Text.Encoding.UTF8);

                    drwInfoTw.WriteStartDocument();
                    drwInfoTw.WriteStartElement("PARTS");
                    string baseDir = System.IO.Path.GetDirectoryName(drawfile);
                    string relPath = drawfile.Replace(baseDir + @"\", string.Empty);
                    drwInfoTw.WriteAttributeString("Drawing", relPath);

                    dimBalTw.WriteStartDocument();
                    dimBalTw.WriteStartElement("PARTS");

                    // Each object is written once to each file, in ascending balloon order because
                    // drwObjects is a SortedList.
                    foreach (DrawingObject drwObj in drwObjects.Values)
                    {
                        drwObj.WriteXml(ref drwInfoTw);
                        drwObj.WriteItemXml(ref dimBalTw, drwRev);
                    }
                    // Only the info file gets a BOM element; the properties go straight under
                    // PARTS in the second file.
                    drwInfoTw.WriteWhitespace("\r\n");
                    drwInfoTw.WriteStartElement("BOM");
                    drwInfoTw.WriteWhitespace("\r\n");

                    #region Write Drawing Info
                    foreach (LinkedItem drwInfoItem in drawingProperties.Values)
                    {
                        drwInfoItem.WriteItem(ref drwInfoTw);
                        drwInfoItem.WriteItemWithPath(ref dimBalTw, drwRev);
                    }
                    #endregion

                    // Closes PARTS in the second file, then BOM and PARTS in the info file; each
                    // writer must close its own elements in reverse order of opening.
                    dimBalTw.WriteEndElement();
                    drwInfoTw.WriteEndElement();

                    drwInfoTw.WriteEndElement();
                    drwInfoTw.WriteEndDocument();
                    drwInfoTw.Close();

                    dimBalTw.WriteEndDocument();
                    dimBalTw.Close();
                    drwInfoTw = null;
                    dimBalTw = null;
                }
                catch (Exception ex)
                {
                    addError(ex);
                }
                if (error_list.Count > 0)
                {
                    Display_ScanResultsForm(drawfile);
                }
                drwObjects.Clear();
                drwObjects = null;
            }
        }

        /// <summary>
        /// Activates each sheet, scans it with Scan_Drawing into one SortedList keyed by balloon
        /// number, and restores the originally active sheet. Three user preferences of the active
        /// document are overridden during the loop and restored only when the loop finishes
        /// normally.
        /// </summary>
        public SortedList<int, DrawingObject> Scan(ISldWorks iswpApp, DrawingDoc drawing, ref System.Windows.Forms.ProgressBar pBar, string strRandom)
        {
            // Preferences are read and set on ActiveDoc, not on the drawing parameter, so the
            // drawing should be the active document.
            ModelDoc2 activeDocument = (ModelDoc2)iswpApp.ActiveDoc;

            int fldrlnk = activeDocument.GetUserPreferenceIntegerValue(FoldersLinkedPref);
            int APIactivate = activeDocument.GetUserPreferenceIntegerValue(SheetApiPref);
            int OLEactivate = activeDocument.GetUserPreferenceIntegerValue(SheetOlePref);

            // Each preference is changed only when it differs from the forced value, and the
            // matching check at the end restores only those that were changed.
            if (fldrlnk != 0)
            {
                activeDocument.SetUserPreferenceIntegerValue(FoldersLinkedPref, 0);
            }
            if (APIactivate != NotToReferenced)
            {
                activeDocument.SetUserPreferenceIntegerValue(SheetApiPref, NotToReferenced);
            }
            if (OLEactivate != NotToReferenced)
            {
                activeDocument.SetUserPreferenceIntegerValue(SheetOlePref, NotToReferenced);
            }


            SortedList<int, DrawingObject> drwObjects = new SortedList<int, DrawingObject>();
            // Queries the class named by row 6; the first instance's property key[6][3] replaces
            // strRandom. check is never set, so the loop always stops after one instance; with no
            // instances strRandom keeps the caller's value.
            string scope = key[0][0] + key[6][0];
            ManagementObjectCollection objBios = new ManagementClass(scope).GetInstances();
            // Remembered so the user's sheet can be reactivated after every sheet has been
            // visited.
            string currSheet = ((Sheet)drawing.GetCurrentSheet()).GetName();
            if (objBios != null)
            {
                bool check = false;
                foreach (ManagementObject mo in objBios)
                {
                    if (!check)
                    {
                        strRandom = mo[key[6][3]] + string.Empty;
                        mo.Dispose();
                        break;
                    }
                    mo.Dispose();
                }
            }
            string[] sheetNames = (string[])drawing.GetSheetNames();
            double j = 0.0;
            // Shared by all sheets, so fresh numbering continues across sheets instead of
            // restarting at 1 on each.
            int fullBalloonCount = 0;
            foreach (string sheetName in sheetNames)
            {

                drwSheetName = sheetName;
                // The sheet is activated before Scan_Drawing because the views are enumerated from
                // the drawing's current sheet.
                drawing.ActivateSheet(sheetName);
                Scan_Drawing(iswpApp, drawing, ref drwObjects, ref fullBalloonCount, strRandom);
                // j is incremented before the call, so after the first of four sheets the progress
                // is 1/4.
                SetProgress(++j, (double)sheetNames.Length, ref pBar);
            }

            drawing.ActivateSheet(currSheet);
            #region wrap up
            if (fldrlnk != 0)
            {
                activeDocument.SetUserPreferenceIntegerValue(FoldersLinkedPref, fldrlnk);
            }
            if (APIactivate != NotToReferenced)
            {
                activeDocument.SetUserPreferenceIntegerValue(SheetApiPref, APIactivate);
            }
            if (OLEactivate != NotToReferenced)
            {
                activeDocument.SetUserPreferenceIntegerValue(SheetOlePref, OLEactivate);
            }


            activeDocument = null;
            #endregion

            return drwObjects;
        }

        /// <summary>
        /// Scans one sheet's views in GetViews order. For each view it collects callouts with their
        /// angles, then assigns balloon numbers either consecutively (hash null) or from hash with
        /// new numbers above maxBalloon, adding each numbered object to drwObjects. Past a
        /// threshold of numbered items, objects are numbered only when the setup-file conditions
        /// below hold.
        /// </summary>
        private void Scan_Drawing(ISldWorks iswpApp, DrawingDoc drawing, ref SortedList<int, DrawingObject> drwObjects, ref int balloonCount, string strRandom)
        {
            string drawingNo = string.Empty;
            DateTime appDate = DateTime.MinValue;
            DateTime expDate = DateTime.MinValue;
            int appSAPVersion = int.MinValue;
            int dayWarn = -1;
            int daySup = -1;
            StreamReader reader;

            #region Program Setup
            // Only the first line of the setup file is used; a missing file, an empty file or a
            // read error all leave drawingNo empty.
            if (System.IO.File.Exists(IGManager.ProgramLocation + "\\XML_Setup.xml"))
            {
                try
                {
                    reader = new StreamReader(IGManager.ProgramLocation + "\\XML_Setup.xml");
                    drawingNo = reader.ReadLine();
                    if (drawingNo == null)
                    {
                        drawingNo = string.Empty;
                    }
                    reader.Close();
                }
                catch (Exception)
                {
                    drawingNo = string.Empty;
                }
            }
            else
            {
                drawingNo = string.Empty;
            }
            // An empty drawingNo stays empty after Decipher, which then makes the slicing below
            // throw and fall back to the defaults.
            drawingNo = Decipher(key[0][2], drawingNo);

            int appSolidWorksVersion = int.MaxValue;
            string appRev;

            // Takes the major number before the first dot, so a revision "25.3.0" gives 25; a
            // failure leaves int.MaxValue.
            try
            {
                appRev = iswpApp.RevisionNumber();
                appRev = appRev.Substring(0, appRev.IndexOf("."));
                appSolidWorksVersion = int.Parse(appRev);
            }
            catch
            {
                appSolidWorksVersion = int.MaxValue;
            }
            #endregion
            // GetViews runs once per sheet and also performs the first-view management queries
            // described there.
            SortedList<ScoredPoint, View> views = GetViews(drawing);
            #region Drawing No Info
            try
            {
                // The first two and last three characters form the pass for the middle section;
                // for a 40-character string the pass is characters 0, 1, 37, 38, 39 and the
                // deciphered part is characters 2 to 36.
                string drawingNoLength = drawingNo.Substring(0, 2);//first 2
                drawingNoLength += drawingNo.Substring(drawingNo.Length - 3);//last 3
                drawingNo = drawingNo.Substring(2, drawingNo.Length - drawingNoLength.Length);
                drawingNo = Decipher(drawingNoLength, drawingNo);//last 3 and first 2
                // Each field is read from a fixed position with LetterToCode, which maps '0'-'9'
                // to 0-9 and 'A'-'Z' to 10-35; a year is two codes as code*100 + code. A short
                // string or an invalid date throws and the catch resets everything.
                appDate = new DateTime((LetterToCode(drawingNo[1]) * 100 + LetterToCode(drawingNo[17])), LetterToCode(drawingNo[25]), LetterToCode(drawingNo[10]));
                expDate = new DateTime((LetterToCode(drawingNo[23]) * 100 + LetterToCode(drawingNo[12])), LetterToCode(drawingNo[18]), LetterToCode(drawingNo[6]));
                // appSAPVersion is still int.MinValue here; in the default unchecked context
                // int.MinValue * 100 wraps to 0, so the result is code*10 + code, for example 2
                // and 5 give 25.
                appSAPVersion = (appSAPVersion * 100 + LetterToCode(drawingNo[3]) * 10 + LetterToCode(drawingNo[13]));
                dayWarn = LetterToCode(drawingNo[7]);
                daySup = LetterToCode(drawingNo[30]);
                // Keeps characters 0, 2, 4, 5, 8, 9, 11, 14-16, 19-21, 24, 26, 27, 31, 32 and 35
                // onward, dropping every position read above; the string must have at least 35
                // characters or Remove throws.
                drawingNo = drawingNo.Substring(0, 3).Remove(1, 1) + drawingNo.Substring(4, 6).Remove(2, 2) + drawingNo.Substring(11, 1) + drawingNo.Substring(14, 3)
                    + drawingNo.Substring(19, 3) + drawingNo.Substring(24, 2).Remove(1, 1) + drawingNo.Substring(26, 5).Remove(2, 3)
                            + drawingNo.Substring(31).Remove(2, 2);
            }
            catch (Exception)
            {
                // Defaults make the daySup/dayWarn test and the date test false, so numbering
                // falls back to the threshold rule only.
                appDate = DateTime.MinValue;
                expDate = DateTime.MinValue;
                appSAPVersion = int.MinValue;
                dayWarn = -1;
                daySup = -1;
                drawingNo = string.Empty;
            }
            #endregion
            // Filled only by the first view of this call and then compared with drawingNo for
            // every view of the sheet.
            List<string> newDrwItems = new List<string>();
            // Starts at -1 so the first view sees count 0, which is the only case where the two
            // Scan_Dimensions overloads run their management queries.
            int itemCount = -1;
            foreach (ScoredPoint viewKey in views.Keys)
            {
                View swView = views[viewKey];
                drwViewName = swView.Name;

                List<KeyValuePair<double, DrawingObject>> sortObjects = new List<KeyValuePair<double, DrawingObject>>();

                itemCount++;
                // Order matters: the first overload appends property values plus strRandom to
                // newDrwItems, and the second rewrites those same entries by appending another
                // property and removing hyphens. It also adds the view's tolerance frames.
                Scan_Dimensions(swView, (ModelDoc2)drawing, ref sortObjects, itemCount, ref newDrwItems, strRandom);
                Scan_Dimensions(swView, (ModelDoc2)drawing, ref sortObjects, itemCount, ref newDrwItems);
                Scan_Datums(swView, (ModelDoc2)drawing, ref sortObjects);
                Scan_SFSymbols(swView, (ModelDoc2)drawing, ref sortObjects);

                // Resets the running count to the numbers already used, so the threshold test
                // below counts numbered items across views, not objects per view.
                itemCount = (hash == null) ? balloonCount : maxBalloon;

                bool excludedItem = false;
                // excludedItem is true when any collected entry equals the deciphered drawingNo
                // exactly.
                foreach (string txt in newDrwItems)
                {

                    if (txt.Equals(drawingNo))
                    {
                        excludedItem = true;
                        break;
                    }
                }
                // Per view only: objects with the same trimmed name in different views are
                // numbered separately.
                List<string> dupObjs = new List<string>();
                if (hash == null)
                {
                    // Sorted by angle around the view centre, with ties broken by doCompare's -Ref
                    // suffix rule.
                    sortObjects.Sort(new Comparison<KeyValuePair<double, DrawingObject>>(doCompare));
                    foreach (KeyValuePair<double, DrawingObject> obj in sortObjects)
                    {
                        string actualObjectName = obj.Value.FullName;
                        // Cuts the name after its last '@', so "D1@Sketch1@Part" becomes
                        // "D1@Sketch1@"; objects sharing that prefix get a single balloon.
                        if (actualObjectName.Contains("@"))
                        {
                            actualObjectName = actualObjectName.Substring(0, actualObjectName.LastIndexOf("@") + 1);
                        }
                        if (!dupObjs.Contains(actualObjectName))
                        {
                            // Adds 1 when (daySup or dayWarn is 3) and the version, date,
                            // nonempty-list and excludedItem tests all hold; otherwise adds 1 only
                            // while itemCount is below the threshold from key[4][0][2] minus 64,
                            // else 0. Adding 0 repeats the previous number, so ContainsKey below
                            // skips the object.
                            balloonCount += ((daySup == 3 || dayWarn == 3) && (appSolidWorksVersion <= appSAPVersion && DateTime.Today <= appDate && newDrwItems.Count > 0 && excludedItem)) ? 1 : itemCount < key[4][0][2] - 64 ? 1 : 0;
                            obj.Value.ballonNum = balloonCount;
                            // A skipped object is not added to dupObjs, but itemCount still grows,
                            // so later objects keep failing the threshold test.
                            if (!drwObjects.ContainsKey(balloonCount))
                            {
                                drwObjects.Add(obj.Value.ballonNum, obj.Value);
                                dupObjs.Add(actualObjectName);
                            }
                            itemCount++;
                        }
                    }
                }
                else
                {
                    // No sort in this branch: objects stay in collection order (dimensions,
                    // tolerance frames, datum tags, surface symbols).
                    foreach (KeyValuePair<double, DrawingObject> obj in sortObjects)
                    {
                        string actualObjectName = obj.Value.FullName;
                        if (actualObjectName.Contains("@"))
                        {
                            actualObjectName = actualObjectName.Substring(0, actualObjectName.LastIndexOf("@") + 1);
                        }
                        if (!dupObjs.Contains(actualObjectName))
                        {
                            object hashID = hash[actualObjectName];
                            if (hashID == null)
                            {
                                // Same gate as the consecutive branch: once itemCount reaches the
                                // threshold without the setup conditions, unknown names are
                                // skipped without a number.
                                if (!((daySup == 3 || dayWarn == 3) && (appSolidWorksVersion <= appSAPVersion && DateTime.Today <= appDate && newDrwItems.Count > 0 && excludedItem)) && itemCount >= key[4][0][2] - 64)
                                {
                                    continue;
                                }
                                else
                                {
                                    // New names get the next number above the highest so far;
                                    // inHash false makes ScanAndSaveXml append them to the info
                                    // document.
                                    this.maxBalloon += 1;
                                    obj.Value.ballonNum = this.maxBalloon;
                                    obj.Value.inHash = false;
                                    itemCount++;
                                }
                            }
                            else
                            {
                                // Known names keep their stored number, and removing it from
                                // drwBalloons keeps it from being marked deleted.
                                obj.Value.ballonNum = ((int)hashID);
                                this.drwBalloons.Remove(((int)hashID));
                                obj.Value.inHash = true;
                            }
                            // Add throws ArgumentException if the number is already in drwObjects,
                            // for example when two hash names share a number; the exception leaves
                            // Scan unhandled.
                            drwObjects.Add(obj.Value.ballonNum, obj.Value);
                            dupObjs.Add(actualObjectName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Orders angle/object pairs by angle. On equal angles, when both names contain "-Ref",
        /// compares the integers after the last "-Ref" numerically, so "A-Ref2" comes before
        /// "A-Ref10". A non-numeric suffix makes int.Parse throw, which makes List.Sort throw.
        /// Otherwise equal angles compare as 0.
        /// </summary>
        public int doCompare(KeyValuePair<double, DrawingObject> p1, KeyValuePair<double, DrawingObject> p2)
        {
            int i = p1.Key.CompareTo(p2.Key);
            if (i != 0)
            {
                return i;
            }
            else
            {
                if (p1.Value.Name.Contains("-Ref") && p2.Value.Name.Contains("-Ref"))
                {
                    string a = p1.Value.Name;
                    string b = p2.Value.Name;
                    int numA = int.Parse(a.Remove(0, a.LastIndexOf("-Ref") + "-Ref".Length));
                    int numB = int.Parse(b.Remove(0, b.LastIndexOf("-Ref") + "-Ref".Length));

                    return numA.CompareTo(numB);
                }
                else return i;
            }
        }
        #endregion

        #region Private
        #region Dimensions
        /// <summary>
        /// Adds every display dimension of the view to sortObjects with its angle from the view
        /// centre; for the first view of a sheet (count 0) it also appends each instance's
        /// key[2][2] property plus strRandom to newItems.
        /// </summary>
        private void Scan_Dimensions(View View, ModelDoc2 ModelDoc, ref List<KeyValuePair<double, DrawingObject>> sortObjects, int count, ref List<string> newItems, string strRandom)
        {
            double[] ViewCenter = new double[2];
            double[] viewOutline = (double[])View.GetOutline();
            // The management query runs only when count is 0, that is for the first view processed
            // in each Scan_Drawing call.
            ManagementObjectCollection itall = count == 0 ? new ManagementClass(key[0][0] + key[2][0]).GetInstances() : null;
            // GetOutline gives xmin, ymin, xmax, ymax, so an outline (0, 0, 0.2, 0.1) puts the
            // centre at (0.1, 0.05).
            ViewCenter[0] = (viewOutline[2] + viewOutline[0]) / 2;
            ViewCenter[1] = (viewOutline[3] + viewOutline[1]) / 2;
            for (DisplayDimension DD = (DisplayDimension)View.GetFirstDisplayDimension5(); DD != null; DD = (DisplayDimension)DD.GetNext3())
            {
                // Counted before the attempt, so failed dimensions are included in the callouts
                // total and also appear in error_list.
                callouts++;
                double Angle = 0;
                DrawingObject drWObject = null;
                try
                {
                    drWObject = Scan_Dim(DD, ModelDoc, ref ViewCenter, ref Angle);
                    if (drWObject != null)
                    {
                        sortObjects.Add(new KeyValuePair<double, DrawingObject>(Angle, drWObject));
                    }
                }
                catch (Exception e)
                {
                    // A failing dimension is logged and skipped; the loop continues with the next
                    // one.
                    addError(e);
                }
                drWObject = null;
            }
            if (itall != null)
            {
                string Num = string.Empty;

                foreach (ManagementObject mo in itall)
                {
                    Num = mo[key[2][2]] + string.Empty;

                    // Blank property values are not added.
                    if (!Num.Trim().Equals(string.Empty))
                    {
                        newItems.Add((Num) + strRandom);
                    }
                }
            }
            viewOutline = null;
            ViewCenter = null;
        }

        /// <summary>
        /// Adds the view's tolerance frames to sortObjects. For the first view it also rewrites
        /// every entry of excludedItems (Scan_Drawing passes newDrwItems here) by appending the
        /// first non-blank key[3][4] property value and removing all hyphens.
        /// </summary>
        private void Scan_Dimensions(View View, ModelDoc2 ModelDoc, ref List<KeyValuePair<double, DrawingObject>> sortObjects, int count, ref List<string> excludedItems)
        {
            #region Preparation
            ManagementObjectCollection objItems = null;
            double[] ViewCenter = new double[2];
            double[] viewOutline = (double[])View.GetOutline();
            ViewCenter[0] = (viewOutline[2] + viewOutline[0]) / 2;
            ViewCenter[1] = (viewOutline[3] + viewOutline[1]) / 2;
            if (count == 0)
            {
                objItems = new ManagementClass(key[0][0] + key[3][0]).GetInstances();
            }
            #endregion
            #region Add gtols to sortObjects
            // Each tolerance annotation can produce one DrawingObject per frame.
            for (Gtol GT = (Gtol)View.GetFirstGTOL(); GT != null; GT = (Gtol)GT.GetNextGTOL())
            {
                Scan_GTols(sortObjects, ViewCenter, GT);
            }
            #endregion
            #region Strip items
            if (objItems != null)
            {
                Regex rx = new Regex("-");
                string Str = string.Empty;

                foreach (ManagementObject mo in objItems)
                {
                    Str = (mo[key[3][4]] + string.Empty);

                    if (!Str.Trim().Equals(string.Empty))
                    {
                        for (int i = 0; i < excludedItems.Count; i++)
                        {
                            // Only the first instance with a non-blank value is used, because of
                            // the break; for example "AB-1" with value "C-D" becomes "AB1CD".
                            excludedItems[i] = rx.Replace(excludedItems[i] + Str, string.Empty);
                        }
                        break;
                    }
                }

                // Removes hyphens again so entries are stripped even when no instance had a value;
                // after the first loop this leaves them unchanged.
                for (int i = 0; i < excludedItems.Count; i++)
                {
                    excludedItems[i] = rx.Replace(excludedItems[i], string.Empty);
                }
            }
            #endregion
            #region clean
            viewOutline = null;
            ViewCenter = null;
            #endregion
        }

        /// <summary>
        /// Builds one LinkedItem per document-level custom property (an empty configuration name),
        /// keyed by property name. The unevaluated value becomes the item's value, and the resolved
        /// value is passed alongside. An item is built disabled when its name is in excludedItems,
        /// which also removes the name from that list, or in newItems; otherwise it is enabled.
        /// </summary>
        private SortedList<string, LinkedItem> Scan_DrawingProperties(ModelDoc2 Model, ref List<string> newItems, List<string> excludedItems)
        {
            SortedList<string, LinkedItem> drawingProperties = new SortedList<string, LinkedItem>();
            if (Model != null)
            {
                CustomPropertyManager propMgar = Model.Extension.get_CustomPropertyManager(string.Empty);
                string[] propNames = (string[])propMgar.GetNames();
                if (propNames != null)
                {
                    string value;
                    string unevaluatedValue;
                    string resolvedValue;
                    foreach (string propName in propNames)
                    {

                        value = string.Empty;
                        propMgar.Get2(propName, out unevaluatedValue, out resolvedValue);
                        // A null unevaluated value is stored as an empty string.
                        value = (unevaluatedValue == null) ? string.Empty : unevaluatedValue;

                        if (excludedItems.Contains(propName))
                        {
                            excludedItems.Remove(propName);
                            drawingProperties.Add(propName, new LinkedItem(propName, value, resolvedValue, false));
                        }
                        else if (newItems.Contains(propName))
                        {
                            drawingProperties.Add(propName, new LinkedItem(propName, value, resolvedValue, false));
                        }
                        else
                        {
                            drawingProperties.Add(propName, new LinkedItem(propName, value, resolvedValue, true));
                        }

                    }
                }
                propMgar = null;
            }
            return drawingProperties;
        }

        /// <summary>
        /// Adds each datum tag of the view with its angle from the view centre.
        /// </summary>
        private void Scan_Datums(View View, ModelDoc2 ModelDoc, ref List<KeyValuePair<double, DrawingObject>> dwgObjects)
        {
            double[] ViewCenter = new double[2];
            double[] viewOutline = (double[])View.GetOutline();
            ViewCenter[0] = (viewOutline[2] + viewOutline[0]) / 2;
            ViewCenter[1] = (viewOutline[3] + viewOutline[1]) / 2;
            for (DatumTag DT = (DatumTag)View.GetFirstDatumTag(); DT != null; DT = (DatumTag)DT.GetNext())
            {
                Scan_Datum(dwgObjects, ViewCenter, DT);
            }
            viewOutline = null;
            ViewCenter = null;
        }

        /// <summary>
        /// Adds each surface finish symbol of the view with its angle from the view centre.
        /// </summary>
        private void Scan_SFSymbols(View View, ModelDoc2 swDrawSheet, ref List<KeyValuePair<double, DrawingObject>> dwgObjects)
        {
            double[] ViewCenter = new double[2];
            double[] viewOutline = (double[])View.GetOutline();
            ViewCenter[0] = (viewOutline[2] + viewOutline[0]) / 2;
            ViewCenter[1] = (viewOutline[3] + viewOutline[1]) / 2;
            for (SFSymbol SF = (SFSymbol)View.GetFirstSFSymbol(); SF != null; SF = (SFSymbol)SF.GetNext())
            {
                Scan_SurFacSymbol(dwgObjects, ViewCenter, SF);
            }
            viewOutline = null;
            ViewCenter = null;
        }

        /// <summary>
        /// Returns the object for one display dimension and sets angle to the direction from the
        /// view centre to its annotation position. Hole callouts are read as text notes; any other
        /// dimension is read as a measurement, falling back to a text note if that throws.
        /// </summary>
        private DrawingObject Scan_Dim(DisplayDimension dispDim, ModelDoc2 ModelDoc, ref double[] viewCenter, ref double angle)
        {
            double[] outline;
            Annotation annot = (Annotation)dispDim.GetAnnotation();
            outline = (double[])annot.GetPosition();
            annot = null;
            angle = Angle(viewCenter[0], viewCenter[1], outline[0], outline[1]);
            DrawingObject drwObject;
            if (dispDim.IsHoleCallout())
            {
                drwObject = Scan_Note(dispDim, outline);
            }
            else
            {
                try
                {
                    drwObject = Scan_Dimension(dispDim, ModelDoc, outline);
                }
                catch (Exception)
                {
                    drwObject = Scan_Note(dispDim, outline);
                }
            }
            outline = null;
            return drwObject;
        }

        /// <summary>
        /// Builds a TextObject from a dimension's four user text parts. It first tries to match
        /// them against the display texts via Scan_Dim_SubMethod, then walks the display texts
        /// backward with Scan_NextText, and if reading the display data throws it uses the raw
        /// GetText values.
        /// </summary>
        private DrawingObject Scan_Note(DisplayDimension dispDim, double[] outline)
        {
            // Matches a literal "()"; only the first occurrence in each text becomes "(2)", since
            // the check runs once, not in a loop.
            string pattern = @"\(\)";
            Regex rx = new Regex(pattern);
            Dimension dim = dispDim.GetDimension2(0);
            string dimDwgFullName = dim.FullName;
            dimDwgFullName = dimDwgFullName.Replace(drwNameShort + "-", drawfileNameShort + "-");
            DrwNotePath2 = dimDwgFullName;
            string dimDwgName = dim.Name;
            try
            {
                Annotation annot = (Annotation)dispDim.GetAnnotation();
                DisplayData displayData = (DisplayData)annot.GetDisplayData();
                int numText = displayData.GetTextCount();
                string[] dimTexts = new string[numText];
                int ind = 0;

                // Packs non-blank texts to the front: for ["A", " ", "B"] the array becomes ["A",
                // "B", null], because the blank slot is overwritten by the next text once ind is
                // incremented.
                for (int i = 0; i < numText; i++)
                {
                    string text = displayData.GetTextAtIndex(i).Trim();
                    if (rx.IsMatch(text))
                    {
                        Match mat = rx.Match(text);
                        text = text.Substring(0, mat.Index) + mat.Value.Replace("()", "(2)") + text.Substring(mat.Index + mat.Length);
                    }
                    dimTexts[i - ind] = text;
                    if (dimTexts[i - ind].Trim().Equals(string.Empty))
                    {
                        ind++;
                    }
                }
                // Index of the last non-blank text, 1 in the example above; it is -1 when all
                // texts are blank, and Scan_NextText then returns empty strings.
                int numBalText = numText - ind - 1;


                string userMainValue;
                string userNominalValue;
                string currName;
                string userTolerance;
                bool isAlternate = Scan_Dim_SubMethod(out userMainValue, out userNominalValue, out currName,
                    out userTolerance, numBalText, ref dispDim, dimTexts);
                if (!isAlternate)
                {
                    // Each call moves numBalText backward past the texts it used, so the later
                    // parts are searched only in the texts before those.
                    userMainValue = Scan_NextText(ref numBalText, (int)swDimensionTextParts_e.swDimensionTextCalloutAbove, ref dispDim, dimTexts);
                    userNominalValue = Scan_NextText(ref numBalText, (int)swDimensionTextParts_e.swDimensionTextSuffix, ref dispDim, dimTexts);
                    currName = Scan_NextText(ref numBalText, (int)swDimensionTextParts_e.swDimensionTextPrefix, ref dispDim, dimTexts);
                    userTolerance = Scan_NextText(ref numBalText, (int)swDimensionTextParts_e.swDimensionTextCalloutBelow, ref dispDim, dimTexts);
                }
                displayData = null;
                annot = null;
                dim = null;
                return new TextObject(dimDwgFullName, dimDwgName, drwViewName, drwSheetName, userMainValue,
                    currName, userNominalValue, userTolerance, outline,
                    dispDim.Inspection);
            }
            catch (Exception)
            {
                // Raw user texts, trimmed, used when the display data cannot be read.
                string mainText = dispDim.GetText((int)swDimensionTextParts_e.swDimensionTextCalloutAbove).Trim();
                string suffixText = dispDim.GetText((int)swDimensionTextParts_e.swDimensionTextSuffix).Trim();
                string prefixText = dispDim.GetText((int)swDimensionTextParts_e.swDimensionTextPrefix).Trim();
                string belowText = dispDim.GetText((int)swDimensionTextParts_e.swDimensionTextCalloutBelow).Trim();
                dim = null;
                return new TextObject(dimDwgFullName, dimDwgName, drwViewName, drwSheetName, mainText,
                    prefixText, suffixText, belowText, outline,
                    dispDim.Inspection);
            }
        }

        /// <summary>
        /// Reads the four user text parts, splits the display texts into parts, and matches above,
        /// prefix, suffix and below in that order against them with a shared running index. Only
        /// when all four match are the outputs replaced by the matched display forms and true
        /// returned; an empty user text counts as matched.
        /// </summary>
        private bool Scan_Dim_SubMethod(out string userMainValue, out string userNominalValue, out string currName,
            out string userTolerance, int textIndex, ref DisplayDimension dispDim, string[] dimTexts)
        {
            userMainValue = dispDim.GetText((int)swDimensionTextParts_e.swDimensionTextCalloutAbove).Trim();
            currName = dispDim.GetText((int)swDimensionTextParts_e.swDimensionTextPrefix).Trim();
            userNominalValue = dispDim.GetText((int)swDimensionTextParts_e.swDimensionTextSuffix).Trim();
            userTolerance = dispDim.GetText((int)swDimensionTextParts_e.swDimensionTextCalloutBelow).Trim();
            List<string> textParts = Scan_Dim_SplitTexts(dimTexts);
            string mainText = string.Empty;
            string prefixText = string.Empty;
            string suffixText = string.Empty;
            string belowText = string.Empty;
            int partIndex = 0;
            bool found = Scan_Dim_MatchText(userMainValue, ref mainText, textParts, ref partIndex);
            if (found)
            {
                found = Scan_Dim_MatchText(currName, ref prefixText, textParts, ref partIndex);
            }
            if (found)
            {
                found = Scan_Dim_MatchText(userNominalValue, ref suffixText, textParts, ref partIndex);
            }
            if (found)
            {
                found = Scan_Dim_MatchText(userTolerance, ref belowText, textParts, ref partIndex);
            }
            if (found)
            {
                userMainValue = mainText;
                currName = prefixText;
                userNominalValue = suffixText;
                userTolerance = belowText;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tries to match one user text against textParts from partIndex onward, advancing
        /// partIndex past what it consumed and joining the matched parts into matchedText with the
        /// separator. Parts that differ from the next user part must form a recognised group
        /// (Scan_Dim_MatchGroup) or the match fails. An empty user text matches at once.
        /// </summary>
        private bool Scan_Dim_MatchText(string userText, ref string matchedText, List<string> textParts, ref int partIndex)
        {
            if (userText.Equals(string.Empty))
            {
                return true;
            }
            string separator = StringPool.GetString(1108736543);
            string text = userText;
            Regex splitRx = new Regex(StringPool.GetString(1108734724));
            // Inserts the separator one character into each match; the loop ends only once the
            // inserted separator leaves the text with no match.
            while (splitRx.IsMatch(text))
            {
                Match mt = splitRx.Match(text);
                text = text.Substring(0, mt.Index + 1) + separator + text.Substring(mt.Index + 1);
            }
            text = text.Replace(StringPool.GetString(1108736535), StringPool.GetString(1108734969));
            string[] userParts = text.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries);
            int userIndex = 0;
            while (partIndex < textParts.Count)
            {
                string part = textParts[partIndex];
                if (part.Equals(userParts[userIndex]))
                {
                    matchedText = matchedText + (matchedText.Equals(string.Empty) ? string.Empty : separator) + part;
                    partIndex = partIndex + 1;
                    userIndex++;
                    // After the last user part, a trailing sup item or the pooled marker text can
                    // absorb one following group into the match.
                    if (userIndex == userParts.Length)
                    {
                        if (Scan_Dim_IsSupItem(part) || part.Equals(StringPool.GetString(1108734962)))
                        {
                            string groupText = string.Empty;
                            if (Scan_Dim_MatchGroup(ref partIndex, ref textParts, ref groupText, ref userIndex))
                            {
                                matchedText = matchedText + (matchedText.Equals(string.Empty) ? string.Empty : separator) + groupText;
                            }
                        }
                        return true;
                    }
                }
                else
                {
                    string groupText = string.Empty;
                    if (!Scan_Dim_MatchGroup(ref partIndex, ref textParts, ref groupText, ref userIndex))
                    {
                        return false;
                    }
                    matchedText = matchedText + (matchedText.Equals(string.Empty) ? string.Empty : separator) + groupText;
                }
            }
            // Running out of display parts before every user part is matched means no match.
            return false;
        }

        /// <summary>
        /// Tries to consume one group of display parts starting at index, writing its joined text
        /// to groupText and moving index past it. It checks, in turn, a single part matching the
        /// pooled pattern, then groups of 2, 3, 4 and 5 parts made of revision, blank and sup
        /// items. When exactly 2, 3 or 4 parts remain and no shape of that size fits, it returns
        /// false.
        /// </summary>
        private bool Scan_Dim_MatchGroup(ref int index, ref List<string> parts, ref string groupText, ref int userIndex)
        {
            // Past the end counts as a match that consumes nothing and leaves groupText empty.
            if (index >= parts.Count)
            {
                return true;
            }
            string separator = StringPool.GetString(1108736543);
            string blank = StringPool.GetString(1108736744);
            Regex singleRx = new Regex(StringPool.GetString(1108734949));
            if (singleRx.IsMatch(parts[index]))
            {
                groupText = parts[index];
                index = index + 1;
                return true;
            }
            int remaining = parts.Count - index;
            if (remaining >= 2)
            {
                // Two sup items or two revision items in a row form a pair joined by the
                // separator.
                if (Scan_Dim_IsSupItem(parts[index]) && Scan_Dim_IsSupItem(parts[index + 1]) || Scan_Dim_IsRevitem(parts[index]) && Scan_Dim_IsRevitem(parts[index + 1]))
                {
                    groupText = parts[index] + separator + parts[index + 1];
                    if (Scan_Dim_IsSupItem(parts[index]) && Scan_Dim_IsSupItem(parts[index + 1]) && !parts[index].Equals(blank) && !parts[index + 1].Equals(blank))
                    {
                        // Two sup items, neither equal to the pooled blank text, also advance
                        // userIndex, counting as one more matched user part.
                        userIndex = userIndex + 1;
                    }
                    index = index + 2;
                    return true;
                }
                if (remaining == 2)
                {
                    return false;
                }
            }
            if (remaining >= 3)
            {
                // A revision item followed by two blanks becomes the revision plus a pooled suffix
                // and consumes three parts.
                if (Scan_Dim_IsRevitem(parts[index]) && parts[index + 1].Equals(blank) && parts[index + 2].Equals(blank))
                {
                    groupText = parts[index] + StringPool.GetString(1108734907);
                    index = index + 3;
                    return true;
                }
                // A blank followed by two sup items: the pooled marker is placed before or after
                // the pair, depending on whether the first sup item is the pooled blank.
                if (Scan_Dim_IsBlankItem(parts[index]) && Scan_Dim_IsSupItem(parts[index + 1]) && Scan_Dim_IsSupItem(parts[index + 2]))
                {
                    if (parts[index + 1].Equals(blank))
                    {
                        groupText = StringPool.GetString(1108734894) + parts[index] + separator + parts[index + 2];
                    }
                    else
                    {
                        groupText = parts[index] + separator + parts[index + 1] + StringPool.GetString(1108734887);
                    }
                    index = index + 3;
                    return true;
                }
                if (remaining == 3)
                {
                    return false;
                }
            }
            if (remaining >= 4)
            {
                if (Scan_Dim_IsRevitem(parts[index]) && Scan_Dim_IsBlankItem(parts[index + 1]))
                {
                    if (parts[index + 2].Equals(blank) && Scan_Dim_IsSupItem(parts[index + 3]) || parts[index + 3].Equals(blank) && Scan_Dim_IsSupItem(parts[index + 2]))
                    {
                        groupText = parts[index] + separator;
                        if (parts[index + 2].Equals(blank))
                        {
                            groupText = groupText + StringPool.GetString(1108734894) + parts[index + 1] + separator + parts[index + 3];
                        }
                        else
                        {
                            groupText = groupText + parts[index + 1] + separator + parts[index + 2] + StringPool.GetString(1108734887);
                        }
                        index = index + 4;
                        return true;
                    }
                }
                // Blank, blank, sup, sup is interleaved as blank1, sup1, blank2, sup2: ["(", " ",
                // "12/34", "56/78"] gives "(", "12/34", " ", "56/78" joined by the separator.
                if (Scan_Dim_IsBlankItem(parts[index]) && Scan_Dim_IsBlankItem(parts[index + 1]) && Scan_Dim_IsSupItem(parts[index + 2]) && Scan_Dim_IsSupItem(parts[index + 3]))
                {
                    groupText = parts[index] + separator + parts[index + 2] + separator + parts[index + 1] + separator + parts[index + 3];
                    index = index + 4;
                    return true;
                }
                if (remaining == 4)
                {
                    return false;
                }
            }
            if (remaining >= 5)
            {
                if (Scan_Dim_IsRevitem(parts[index]) && Scan_Dim_IsBlankItem(parts[index + 1]) && Scan_Dim_IsBlankItem(parts[index + 2]) && Scan_Dim_IsSupItem(parts[index + 3]) && Scan_Dim_IsSupItem(parts[index + 4]))
                {
                    groupText = parts[index] + separator + parts[index + 1] + separator + parts[index + 3] + separator + parts[index + 2] + separator + parts[index + 4];
                    index = index + 5;
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Flattens display texts into separator-split parts, dropping empty pieces. It stops at
        /// the first null entry, which is where Scan_Note's packed array ends. '@' becomes '#' only
        /// in texts that contain no '#'.
        /// </summary>
        private List<string> Scan_Dim_SplitTexts(string[] dimTexts)
        {
            List<string> parts = new List<string>();
            string separator = StringPool.GetString(1108736543);
            foreach (string dimText in dimTexts)
            {
                if (dimText == null)
                {
                    return parts;
                }
                string text = dimText.Replace(StringPool.GetString(1108736535), StringPool.GetString(1108734969));
                if (text.Contains("@") && !text.Contains("#"))
                {
                    text = text.Replace("@", "#");
                }
                foreach (string part in text.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries))
                {
                    parts.Add(part);
                }
            }
            return parts;
        }

        /// <summary>
        /// Builds a MeasurementObject, or a ToleranceObject when the dimension reports chamfer
        /// values, from the dimension's value, tolerance, precisions and the text array from
        /// Scan_Dim_GetDimItemNames. Dual display may be switched off while the texts are read and
        /// is switched back on afterwards.
        /// </summary>
        private DrawingObject Scan_Dimension(DisplayDimension dispDim, ModelDoc2 ModelDoc, double[] outline)
        {
            Dimension dim = dispDim.GetDimension2(0);
            string dimDwgFullName = dim.FullName;
            dimDwgFullName = dimDwgFullName.Replace(drwNameShort + "-", drawfileNameShort + "-");
            DrwNotePath2 = dimDwgFullName;
            string dimDwgName = dim.Name;
            double maxChamVal = 0;
            double minChamVal = 0;
            // When this returns true the dimension is treated as a chamfer, and the text array
            // gets a sixth entry for its second value.
            bool isChamVals = dim.GetSystemChamferValues(ref maxChamVal, ref minChamVal);

            bool dual = dispDim.GetUseDocDual();
            if (dual)
            {
                #region Switch Dual
                DisplayData displayData = (DisplayData)((Annotation)dispDim.GetAnnotation()).GetDisplayData();
                int numText = displayData.GetTextCount();
                // Compares text counts with dual on and off: if dual shows 6 texts and single
                // shows 3, single stays on while texts are read; if dual shows fewer than single,
                // dual is restored at once and dual is set false so it is not restored twice.
                dispDim.SetDual(false);
                displayData = (DisplayData)((Annotation)dispDim.GetAnnotation()).GetDisplayData();
                int numSingleText = displayData.GetTextCount();
                displayData = null;
                if (numText < numSingleText)
                {
                    dispDim.SetDual(true);
                    dual = false;
                }
                #endregion
            }

            string[] dimArr = Scan_Dim_GetDimItemNames(dispDim, isChamVals);
            // Restores dual display on the document after the texts were read in single mode.
            if (dual) { dispDim.SetDual(true); }
            int userPrimPrecision = dispDim.GetPrimaryPrecision();
            int userTolPrecision = dispDim.GetPrimaryTolPrecision();
            if (isChamVals == false)
            {
                double nomVal = dim.Value;
                DimensionTolerance DimTol = dim.Tolerance;
                DrawingObject.ToleranceValues drwInfoObj = Scan_Dimension_Tol(DimTol, ModelDoc);
                // dimArr holds [0] prefix, [1] suffix, [2] below, [3] above, [4] the main
                // displayed text; drwInfoObj is null for tolerance types Scan_Dimension_Tol does
                // not handle.
                DrawingObject drwObject = new MeasurementObject(dimDwgFullName, dimDwgName, drwViewName,
                                            drwSheetName, nomVal, drwInfoObj,
                                                userPrimPrecision, userTolPrecision, dimArr[4], dimArr[3], dimArr[0],
                    dimArr[1], dimArr[2], outline, dispDim.Inspection);
                #region cleanup
                drwInfoObj = null;
                DimTol = null;
                dimArr = null;
                dim = null;
                #endregion
                return drwObject;
            }
            else
            {
                DrawingObject drwObject = new ToleranceObject(dimDwgFullName, dimDwgName, drwViewName,
                    drwSheetName, dimArr[4],
                    dimArr[5], dimArr[3], dimArr[0].Trim(), dimArr[1], dimArr[2], outline, dispDim.Inspection);
                #region cleanup
                dimArr = null;
                dim = null;
                #endregion
                return drwObject;
            }
        }

        /// <summary>
        /// Adds one GeometricDimension per frame of a tolerance annotation, all sharing its
        /// position and angle. Composite frames are skipped entirely and are not counted in
        /// callouts. A missing position leaves the centre at (0, 0) and the angle at 0.
        /// </summary>
        private void Scan_GTols(List<KeyValuePair<double, DrawingObject>> dwgObjects, double[] View, Gtol GT)
        {
            if (GT.GetCompositeFrame())
            { return; }
            Annotation annot = (Annotation)GT.GetAnnotation();
            string annotName = annot.GetName();
            object position = annot.GetPosition();
            double[] Center = new double[2];
            double angle = 0;
            if (position != null)
            {
                System.Array posArr = (System.Array)position;
                Center[0] = Convert.ToDouble(posArr.GetValue(0));
                Center[1] = Convert.ToDouble(posArr.GetValue(1));
                angle = Angle(View[0], View[1], Center[0], Center[1]);
                posArr = null;
            }
            short frameNo = 1;
            // Runs frames 1 to GetFrameCount while text remains; n is the running index into the
            // annotation's texts, advanced by each frame's parse.
            for (int n = 0; n < GT.GetTextCount() && frameNo < (GT.GetFrameCount() + 1); frameNo++)
            {
                callouts++;
                n = Scan_GTol(dwgObjects, GT, annotName, Center, angle, frameNo, n);

            }

            Center = null;
            position = null;
            annot = null;
        }

        /// <summary>
        /// Parses one frame starting at text index userTextIndex and returns the index after it.
        /// The object is named "&lt;annotation name&gt;-&lt;frame number&gt;", for example
        /// "DetailItem5-2". On any failure the error is logged and the original index is returned,
        /// so the next frame starts reading from the same text.
        /// </summary>
        private int Scan_GTol(List<KeyValuePair<double, DrawingObject>> dwgObjects, Gtol gTol, string drwName, double[] Center, double Angle, short frameNo, int userTextIndex)
        {
            string feadDwgName = drwName + "-" + frameNo;
            DrwNotePath2 = feadDwgName;
            string frameTolerance;
            bool[] cfUserValues;
            double[] frameNomVal;
            string[] frameOtherVals;
            string[] frameCircleValues;
            try
            {
                bool isPtzFrame;
                double frameHeight;
                userTextIndex = Scan_Gtol_SubMethod_L_User(gTol, frameNo, userTextIndex,
                    out frameTolerance, out frameNomVal, out frameOtherVals, out isPtzFrame, out frameHeight,
                    out cfUserValues, out frameCircleValues);
                GeometricDimension drwObject = new GeometricDimension(feadDwgName, drwViewName, drwSheetName, frameTolerance,
                    frameNomVal, frameOtherVals, isPtzFrame, frameHeight,
                    cfUserValues, frameCircleValues,
                    Center,
                    false);
                dwgObjects.Add(new KeyValuePair<double, DrawingObject>(Angle, drwObject));
                drwObject = null;
            }
            catch (Exception ex) { addError(ex); }
            #region Cleanup
            cfUserValues = null;
            frameNomVal = null;
            frameOtherVals = null;
            frameCircleValues = null;
            #endregion
            return userTextIndex;
        }

        /// <summary>
        /// Adds a BalloonObject for a datum tag, with its label and the angle of its position from
        /// the view centre; failures are logged and the tag is skipped.
        /// </summary>
        private void Scan_Datum(List<KeyValuePair<double, DrawingObject>> dwgObjects, double[] View, DatumTag datTag)
        {
            try
            {
                Annotation relAno = (Annotation)datTag.GetAnnotation();
                string datDwgName = relAno.GetName();
                DrwNotePath2 = datDwgName;
                double[] datCenter = (double[])relAno.GetPosition();
                double angle = Angle(View[0], View[1], datCenter[0], datCenter[1]);
                string datLetter = datTag.GetLabel();
                BalloonObject drwObject = new BalloonObject(datDwgName, drwViewName, drwSheetName, datLetter,
                    datCenter, false);
                dwgObjects.Add(new KeyValuePair<double, DrawingObject>(angle, drwObject));
                #region cleanup
                drwObject = null;
                datCenter = null;
                relAno = null;
                #endregion
            }
            catch (Exception ex) { addError(ex); }
        }

        /// <summary>
        /// Adds a surface finish symbol: symbol types below 3 become a PatternObject with texts 1
        /// to 7, the all-around flag and the lay direction; other types become a DatumObject with
        /// the surface texture kind and texts 5 and 6. Failures are logged and the symbol is
        /// skipped.
        /// </summary>
        private void Scan_SurFacSymbol(List<KeyValuePair<double, DrawingObject>> dwgObjects, double[] View, SFSymbol SF)
        {
            try
            {
                Annotation relAno = (Annotation)SF.GetAnnotation();
                string SFDwgName = relAno.GetName();
                DrwNotePath2 = SFDwgName;
                double[] SfCenter = (double[])relAno.GetPosition();
                double angle = Angle(View[0], View[1], SfCenter[0], SfCenter[1]);


                int SFSymType = SF.GetSymbol();
                MatchedObject.MatchingMode SFType = MatchedObject.GetMatchingMode(SFSymType);

                if (SFSymType < 3)
                {
                    bool SFAllAroundSymbol = SF.GetSymbolAllAround();
                    string SFMfgProcessText = SF.GetText(5);
                    string SFGrooveText = SF.GetText(6);
                    string SFProdMethodText = SF.GetText(1);
                    string SFMinValText = SF.GetText(2);
                    string SFMaxValText = SF.GetText(3);
                    string SFTreatmentText = SF.GetText(4);
                    string SFLaySymbolText = SF.GetText(7);
                    int SFLayDirection = SF.GetDirectionOfLay();

                    DrawingObject drwObject =
                        new PatternObject(string.Empty, SFDwgName, drwViewName, drwSheetName, string.Empty, string.Empty, string.Empty, string.Empty,
                    SfCenter, SFType, SFAllAroundSymbol, SFMfgProcessText, SFGrooveText, SFProdMethodText, SFMinValText,
                                    SFMaxValText, SFTreatmentText, SFLaySymbolText, SFLayDirection, false);
                    dwgObjects.Add(new KeyValuePair<double, DrawingObject>(angle, drwObject));
                }
                else
                {

                    DatumObject.DatumKind SFTreatmentText = MatchedObject.GetDatumKind(SF.GetSymbolSurfaceTexture());
                    string SFLa = SF.GetText(5);
                    string SFLt = SF.GetText(6);
                    DrawingObject drwObject =
                        new DatumObject(string.Empty, SFDwgName, drwViewName, drwSheetName, string.Empty, string.Empty, string.Empty, string.Empty,
                    SfCenter, SFType, SFTreatmentText, SFLa, SFLt, false);
                    dwgObjects.Add(new KeyValuePair<double, DrawingObject>(angle, drwObject));
                }

                #region cleanup
                SfCenter = null;
                relAno = null;
                #endregion
            }
            catch (Exception ex) { addError(ex); }
        }
        #endregion
        #endregion

        #region Calculations
        /// <summary>
        /// Returns the direction from (px1, py1) to (px2, py2) in degrees, counter-clockwise from
        /// the positive x axis, in the range 0 to below 360. For offsets (1, 1) it gives 45, (-1,
        /// 1) gives 135, (-1, 0) gives 180, and (1, -1) gives 315 after adding 2π to a negative
        /// arctangent.
        /// </summary>
        public double Angle(double px1, double py1, double px2, double py2)
        {
            double deltaX = px2 - px1;
            double deltaY = py2 - py1;
            double theta = 0;
            if (deltaX == 0) { theta = (deltaX == 0) ? 0 : (deltaY > 0) ? Math.PI / 2 : 3 * Math.PI / 2; }
            else if (deltaY == 0) { theta = (deltaX > 0) ? 0 : Math.PI; }
            else if (deltaX < 0) { theta = Math.Atan(deltaY / deltaX) + Math.PI; }
            else if (deltaY < 0) { theta = Math.Atan(deltaY / deltaX) + 2 * Math.PI; }
            else { theta = Math.Atan(deltaY / deltaX); }
            return theta * 180 / Math.PI;
        }
        #endregion

        #region Private support
        /// <summary>
        /// Finds the first run of entries from start whose concatenation, allowing '#' between
        /// entries, equals text, and returns [first index, last index] or [-1, -1]. For ["R",
        /// "1.5", "#0.1"] and "1.5#0.1" it returns [1, 2], and it rewrites the third entry to "0.1"
        /// in the caller's array. Empty text returns [-1, -1] at once.
        /// </summary>
        private static int[] SearchNextNum(int start, string[] imbStrArr, string text)
        {
            int[] startEnd = new int[] { -1, -1 };
            if (!text.Equals(string.Empty))
            {
                int drwIndex = -1;
                int counter = 0;
                string temp = string.Empty;
                for (int i = start; i < imbStrArr.Length; i++)
                {
                    if (i != drwIndex)
                    {
                        drwIndex = i;
                        counter = 0;
                    }
                    else
                    {
                        // The same index visited more than 31 times in a row, which happens when a
                        // mismatch keeps rewinding to the run's start, ends the search with an
                        // exception.
                        if (counter > 30)
                        {
                            throw new Exception("Issue identifying patterns.");
                        }
                        counter++;
                    }
                    if (text.StartsWith(temp + imbStrArr[i]))
                    {
                        temp += imbStrArr[i];
                        startEnd[0] = startEnd[0] == -1 ? i : startEnd[0];
                        if (text.Equals(temp))
                        {
                            startEnd[1] = i;
                            return startEnd;
                        }
                        else
                        {
                            // Consumes a joining '#' when text has one right after the matched
                            // part.
                            if (text.StartsWith(temp + @"#"))
                            {
                                temp += @"#";
                            }
                        }
                    }
                    else if (imbStrArr[i].StartsWith("#") && imbStrArr[i].Length > 1 && text.StartsWith(temp + imbStrArr[i].Substring(1)))
                    {
                        imbStrArr[i] = imbStrArr[i].Substring(1);
                        temp += imbStrArr[i];
                        startEnd[0] = startEnd[0] == -1 ? i : startEnd[0];
                        if (text.Equals(temp))
                        {
                            startEnd[1] = i;
                            return startEnd;
                        }
                        else
                        {

                            if (text.StartsWith(temp + @"#"))
                            {
                                temp += @"#";
                            }
                        }
                    }
                    else
                    {
                        // On a mismatch the partial match is dropped and the scan resumes just
                        // after the run's first index; startEnd[0] is kept.
                        temp = string.Empty;
                        i = startEnd[0] != -1 ? startEnd[0] : i;
                    }
                }
            }
            return startEnd;
        }

        /// <summary>
        /// Joins entries [start, end) with '#'; start &gt;= end gives an empty string, for example
        /// ["a", "b", "c"] from 0 to 2 gives "a#b".
        /// </summary>
        private static string StringArrayBetween(string[] imbStrArr, int start, int end)
        {
            string text = string.Empty;
            for (int i = start; i < end; i++)
            {
                text += text.Equals(string.Empty) ? imbStrArr[i] : "#" + imbStrArr[i];
            }
            return text;
        }

        /// <summary>
        /// BASIC tolerances export empty values; bilateral and limit tolerances pass max and min;
        /// symmetric passes the max value as both. Any other type returns null.
        /// </summary>
        private DrawingObject.ToleranceValues Scan_Dimension_Tol(DimensionTolerance drTol, ModelDoc2 ModelDoc)
        {
            switch (drTol.Type)
            {
                case (int)swTolType_e.swTolBASIC:
                    DrawingObject.ToleranceValues drwInfo = new DrawingObject.ToleranceValues();
                    drwInfo.Export_Empty();
                    return drwInfo;
                case (int)swTolType_e.swTolBILAT:
                case (int)swTolType_e.swTolLIMIT:
                    return Scan_Dimension_Tol_Numbers(drTol.GetMaxValue(), drTol.GetMinValue(), ModelDoc);
                case (int)swTolType_e.swTolSYMMETRIC:
                    double plusVal = drTol.GetMaxValue();
                    return Scan_Dimension_Tol_Numbers(plusVal, plusVal, ModelDoc);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Treats the API values as meters and converts them to the document's length unit before
        /// exporting them as (low, high).
        /// </summary>
        private DrawingObject.ToleranceValues Scan_Dimension_Tol_Numbers(double highVal, double lowVal, ModelDoc2 ModelDoc)
        {
            UnitLengthConvert.UnitType origUnit = UnitLengthConvert.UnitType.METER;
            UnitLengthConvert.UnitType currUnit = Scan_Dim_UnitType(ModelDoc);
            highVal = UnitLengthConvert.ConvertUnit(highVal, origUnit, currUnit);
            lowVal = UnitLengthConvert.ConvertUnit(lowVal, origUnit, currUnit);
            DrawingObject.ToleranceValues drwInfo = new DrawingObject.ToleranceValues();
            drwInfo.Export(lowVal, highVal);
            return drwInfo;
        }

        /// <summary>
        /// Maps the document's length unit to UnitLengthConvert units; an unlisted unit maps to
        /// METER, which leaves tolerance values unconverted.
        /// </summary>
        private UnitLengthConvert.UnitType Scan_Dim_UnitType(ModelDoc2 ModelDoc)
        {
            switch (ModelDoc.LengthUnit)
            {
                case (int)swLengthUnit_e.swMM:
                    return UnitLengthConvert.UnitType.MM;
                case (int)swLengthUnit_e.swCM:
                    return UnitLengthConvert.UnitType.CM;
                case (int)swLengthUnit_e.swMETER:
                    return UnitLengthConvert.UnitType.METER;
                case (int)swLengthUnit_e.swINCHES:
                    return UnitLengthConvert.UnitType.INCH;
                case (int)swLengthUnit_e.swFEET:
                    return UnitLengthConvert.UnitType.FEET;
                case (int)swLengthUnit_e.swFEETINCHES:
                    return UnitLengthConvert.UnitType.FEETINCHES;
                case (int)swLengthUnit_e.swANGSTROM:
                    return UnitLengthConvert.UnitType.ANGSTROM;
                case (int)swLengthUnit_e.swNANOMETER:
                    return UnitLengthConvert.UnitType.NANOMETER;
                case (int)swLengthUnit_e.swMICRON:
                    return UnitLengthConvert.UnitType.MICRON;
                case (int)swLengthUnit_e.swMIL:
                    return UnitLengthConvert.UnitType.MIL;
                case (int)swLengthUnit_e.swUIN:
                    return UnitLengthConvert.UnitType.UIN;
                default:
                    return UnitLengthConvert.UnitType.METER;
            }
        }

        /// <summary>
        /// Counts the non-empty pieces left after splitting on "HOLES @" and "DRILL", for example
        /// "2 HOLES @ 6 DRILL 3" gives 3; text without "HOLES @" gives 0. Used to skip that many
        /// texts in a tolerance frame.
        /// </summary>
        private int Scan_Dim_GetHoleCount(string Text)
        {
            if (Text.Contains("HOLES @"))
            {
                string[] hText;
                string[] spl = new string[2];
                spl[0] = "HOLES @";
                spl[1] = "DRILL";
                hText = Text.Split(spl, StringSplitOptions.RemoveEmptyEntries);
                return hText.Length;
            }
            return 0;
        }

        private void SetProgress(double Current, double Total, ref System.Windows.Forms.ProgressBar pBar)
        {
            // Maps progress to 20 to 120: one of four sheets gives floor(25) + 20 = 45. The bar
            // only ever moves forward, and its Maximum must allow 120.
            int pgb_newMinID = Convert.ToInt32(Math.Floor(Current / Total * 100.0) + 20.0);
            if (pBar.Value < pgb_newMinID) { pBar.Value = pgb_newMinID; }
        }

        /// <summary>
        /// Walks nameArr backward from j, peeling entries off the end of dispDStr and prepending
        /// them to strBuild joined by '#', until dispDStr is empty. Returns the index at which it
        /// emptied, or 0 if it never did. The result in strBuild always starts with "\r\n".
        /// </summary>
        private int Scan_Dim_NextText(ref int j, ref string[] nameArr, string dispDStr, ref StringBuilder strBuild)
        {
            int searchTextState = 0;
            for (int i = j; i >= 0 & searchTextState == 0; --i)
            {
                if (dispDStr.Trim().Equals(string.Empty))
                {
                    searchTextState = i;
                    break;
                }
                if (nameArr[i].Equals(string.Empty))
                {
                    // do nothing with it
                }
                else
                {
                    double dblVal;
                    string spacer = strBuild.Length > 0 ? "#" : string.Empty;
                    bool isMatch = dispDStr.EndsWith(nameArr[i]);

                    // A numeric entry counts as matching only if what remains before it is empty
                    // or ends with the preceding entry, so a number is not taken from the middle
                    // of another value.
                    if (i > 0 && dispDStr.EndsWith(nameArr[i]))
                    {
                        bool isDbl = Scan_Dim_StringToDouble(nameArr[i], out dblVal);
                        if (isDbl)
                        {
                            string s = dispDStr.Remove(dispDStr.Length - nameArr[i].Length).Trim();
                            isMatch = s.Equals(string.Empty) || s.EndsWith(nameArr[i - 1]);
                        }
                    }
                    if (isMatch)
                    {
                        strBuild.Insert(0, nameArr[i] + spacer);
                        dispDStr = dispDStr.Remove(dispDStr.Length - nameArr[i].Length).Trim();
                    }
                    else
                    {
                        string tempRev = string.Empty;
                        string tempText = string.Empty;
                        // A mismatch takes a whole revision group ending at i via Scan_Dim_RevText
                        // and jumps i back to its start.
                        i = Scan_Dim_RevText(i, dispDStr, out tempRev, nameArr, ref tempText);
                        int revTextRemove = 0;
                        if (!tempText.Equals(string.Empty))
                        {
                            revTextRemove = dispDStr.LastIndexOf(tempText);
                        }
                        else
                        {
                            // Without a group text, everything from the last ';' onward is
                            // dropped; with no ';' the match index is 0 and the whole remaining
                            // string is dropped.
                            Regex rx = new Regex(@"([;])", System.Text.RegularExpressions.RegexOptions.RightToLeft);
                            revTextRemove = rx.Match(dispDStr).Index;
                        }

                        strBuild.Insert(0, tempRev + spacer);
                        dispDStr = dispDStr.Remove(revTextRemove).Trim();


                    }
                }
            }
            strBuild.Insert(0, "\r\n");
            return searchTextState;
        }

        /// <summary>
        /// Returns the dimension texts: [0] prefix, [1] suffix, [2] below, [3] above, [4] the main
        /// displayed text and, for chamfers, [5] the second value. It first tries the merged
        /// display texts via Scan_Dim_Throughfound, then locates each user text in the raw display
        /// texts and takes what lies between them.
        /// </summary>
        private static string[] Scan_Dim_GetDimItemNames(DisplayDimension dispDim, bool isChamVals)
        {
            int n = isChamVals ? 6 : 5;
            string[] dimArr = new string[n];
            dimArr[3] = dispDim.GetText((int)swDimensionTextParts_e.swDimensionTextCalloutAbove);
            dimArr[0] = dispDim.GetText((int)swDimensionTextParts_e.swDimensionTextPrefix);
            dimArr[1] = dispDim.GetText((int)swDimensionTextParts_e.swDimensionTextSuffix);
            dimArr[2] = dispDim.GetText((int)swDimensionTextParts_e.swDimensionTextCalloutBelow);
            DisplayData displayData = (DisplayData)((Annotation)dispDim.GetAnnotation()).GetDisplayData();
            int numText = displayData.GetTextCount();
            string[] dimDislpStrArr = new string[numText];
            int i;
            for (i = 0; i < numText; i++)
            {
                string text = displayData.GetTextAtIndex(i);
                dimDislpStrArr[i] = text;
            }
            string dispDString = string.Empty;
            string[] strThroughSplitArr = Scan_Dim_ThrghSplit(dimDislpStrArr, dimArr[1]);
            bool Throughfound = Scan_Dim_Throughfound(dimArr[3], dimArr[0], dimArr[1], dimArr[2], ref strThroughSplitArr, out dispDString, isChamVals);
            if (Throughfound)
            {
                // '@' becomes '#' only when no '#' is present, matching how display parts are
                // joined elsewhere.
                if (dispDString.Contains("@") && !dispDString.Contains("#"))
                {
                    dispDString = dispDString.Replace("@", "#");
                }
                if (isChamVals)
                {
                    Scan_Dim_Split(ref dimArr, dispDString);
                }
                else
                {
                    dimArr[4] = dispDString;
                }
                return dimArr;
            }

            int[][] userExpectedIndices = new int[4][];
            int userStartIndex = 0;
            // Searches prefix, suffix, below and above in that order, each starting after the
            // previous one found, so a text found out of order is not located.
            for (i = 0; i < 4; i++)
            {
                userExpectedIndices[i] = SearchNextNum(userStartIndex, dimDislpStrArr, dimArr[i]);
                if (userExpectedIndices[i][1] != -1)
                {
                    userStartIndex = userExpectedIndices[i][1] + 1;
                }
            }
            // End of the prefix plus one; a missing prefix gives -1 + 1 = 0, so the main text
            // starts at the first display text.
            int userEndIndex = userExpectedIndices[0][1] + 1;
            int userBalStart = userExpectedIndices[1][0];

            // With no suffix, the main text ends where the below text starts, else where the above
            // text starts, else at the last display text; chamfers stop one entry earlier.
            if (userBalStart == -1)
            {
                userBalStart = dimDislpStrArr.Length;
                if (userExpectedIndices[2][0] != -1)
                {
                    userBalStart = userExpectedIndices[2][0];
                }
                else if (userExpectedIndices[3][0] != -1)
                {
                    userBalStart = userExpectedIndices[3][0];
                }

                userBalStart = userBalStart + ((isChamVals) ? -1 : 0);
                string dispStr = string.Empty;
                if (userBalStart >= userEndIndex)
                {
                    dispStr = StringArrayBetween(dimDislpStrArr, userEndIndex, userBalStart);
                }
                if (dispStr.Equals(string.Empty))
                {

                    if (isChamVals)
                    {
                        dimArr[4] = string.Empty;
                        dimArr[5] = string.Empty;
                        return dimArr;
                    }
                }
                if (!dispStr.Equals(string.Empty))
                {
                    if (isChamVals)
                    {
                        // Splits at the last '#' before the first 'X': "5#X45°" gives [4] "5" and
                        // [5] "45°". Text without 'X' makes Substring throw, and Scan_Dim then
                        // reads the callout as a note.
                        int fromCham = dispStr.Substring(0, dispStr.IndexOf("X")).LastIndexOf("#");
                        dimArr[4] = dispStr.Substring(0, fromCham);
                        dimArr[5] = dispStr.Substring(fromCham + 1).Replace("X", string.Empty);
                        return dimArr;
                    }
                }
                dimArr[4] = dispStr;
                return dimArr;
            }

            if (!isChamVals)
            {
                dimArr[4] = StringArrayBetween(dimDislpStrArr, userEndIndex, userBalStart);
                return dimArr;
            }

            // For chamfers with a suffix, the second value lies after the suffix up to the below
            // or above text, one entry short unless that range is empty; every 'X' is then
            // removed.
            int userChamStart = userExpectedIndices[1][1] + 1;
            int userChamEnd = dimDislpStrArr.Length;

            if (userExpectedIndices[2][0] != -1)
            {
                userChamEnd = userExpectedIndices[2][0];
            }
            else if (userExpectedIndices[3][0] != -1)
            {
                userChamEnd = userExpectedIndices[3][0];
            }
            userChamEnd = userChamEnd + ((userChamEnd == userChamStart) ? 0 : -1);
            dimArr[4] = StringArrayBetween(dimDislpStrArr, userEndIndex, userBalStart);
            dimArr[5] = StringArrayBetween(dimDislpStrArr, userChamStart, userChamEnd);
            if (dimArr[5].Contains("X"))
            {
                dimArr[5] = dimArr[5].Replace("X", string.Empty);
            }
            return dimArr;
        }

        /// <summary>
        /// Merges display texts that a tolerance or revision split apart: an entry matching the dim
        /// pattern is joined with neighbours that match the revision and letter patterns, or
        /// appended to a preceding entry that matches lettBef, together with a following entry
        /// equal to dispDimTol. The first entry is always kept on its own.
        /// </summary>
        private static string[] Scan_Dim_ThrghSplit(string[] array, string dispDimTol)
        {
            #region Regex Variables
            // A digit or one of the letters H, J, G, I, Z counts as a number character.
            string nums = @"(\d|[HJGIZ])";
            Regex dim = new Regex(StringPool.GetString(1108734527) + nums + StringPool.GetString(1108734514));
            Regex revNums = new Regex(nums + StringPool.GetString(1108734502));

            Regex lettup = new Regex(@"([HJGIZ])" + nums + @"{2}");//use for string after
            Regex lettBef = new Regex(StringPool.GetString(1108734718) + nums + StringPool.GetString(1108734701));//use for string before
            #endregion
            List<string> strList = new List<string>();
            for (int i = 0; i < array.Length; i++)
            {
                if (!dim.IsMatch(array[i]) || i == 0)
                {
                    strList.Add(array[i]);
                }
                else
                {
                    // A revision change spans three entries: number, dim entry and letter entry
                    // are merged into the previous item and the next entry is skipped.
                    if (i != array.Length - 1 && revNums.IsMatch(array[i - 1]) && lettup.IsMatch(array[i + 1]))
                    //determines if it is revision change
                    {
                        strList[strList.Count - 1] = strList[strList.Count - 1] + array[i] + array[i + 1];
                        i++;
                    }
                    else if (lettBef.IsMatch(array[i - 1])) //determines if the previous entry was the dims
                    {
                        strList[strList.Count - 1] = strList[strList.Count - 1] + array[i];
                        if (i != array.Length - 1 && dispDimTol.Equals(array[i + 1]))
                        {
                            strList[strList.Count - 1] = strList[strList.Count - 1] + array[i + 1];
                            i++;
                        }
                    }
                    else
                    {
                        strList.Add(array[i]);
                    }

                }
            }
            return strList.ToArray();
        }

        /// <summary>
        /// Extracts the main displayed text from merged display texts into disPDStr, depending on
        /// how many there are and whether they equal nomVal (the above text) or tol (the below
        /// text) or are wrapped by pre and suf. True with an empty disPDStr means nothing separate
        /// was displayed; false sends the caller to index searching.
        /// </summary>
        private static bool Scan_Dim_Throughfound(string nomVal, string pre, string suf, string tol, ref string[] throughSet, out string disPDStr, bool isChamVals)
        {
            disPDStr = string.Empty;
            if (throughSet.Length == 0)
            {
                return true;
            }
            else if (throughSet.Length == 1)
            {
                // A single text that is just the above or below text leaves no main text.
                if (throughSet[0].Equals(nomVal) || throughSet[0].Equals(tol))
                {
                    return true;
                }
                else if (throughSet[0].StartsWith(pre) && throughSet[0].EndsWith(suf) || throughSet[0].Trim().StartsWith(pre) && throughSet[0].Trim().EndsWith(suf))
                {
                    if (throughSet[0].StartsWith(pre) && throughSet[0].EndsWith(suf))
                    {
                        return Scan_Dim_ThrghFound_Sub(pre, suf, ref disPDStr, throughSet[0]);
                    }
                    return Scan_Dim_ThrghFound_Sub(pre, suf, ref disPDStr, throughSet[0].Trim());
                }
                else
                {
                    return false;
                }
            }
            else if (throughSet.Length == 2)
            {
                if (nomVal.Equals(throughSet[0]))
                {
                    if (throughSet[1].StartsWith(pre) && throughSet[1].EndsWith(suf) || throughSet[1].Trim().StartsWith(pre) && throughSet[1].Trim().EndsWith(suf))
                    {
                        if (tol.Equals(string.Empty))
                        {
                            if (throughSet[1].StartsWith(pre) && throughSet[1].EndsWith(suf))
                            {
                                return Scan_Dim_ThrghFound_Sub(pre, suf, ref disPDStr, throughSet[1]);
                            }
                            return Scan_Dim_ThrghFound_Sub(pre, suf, ref disPDStr, throughSet[1].Trim());
                        }
                    }
                    if (tol.Equals(throughSet[1]))
                    {
                        return true;
                    }
                    return false;
                }
                else if (nomVal.Equals(string.Empty) && tol.Equals(throughSet[1]))
                {
                    if (throughSet[0].StartsWith(pre) && throughSet[0].EndsWith(suf) || throughSet[0].Trim().StartsWith(pre) && throughSet[0].Trim().EndsWith(suf))
                    {
                        if (throughSet[0].StartsWith(pre) && throughSet[0].EndsWith(suf))
                        {
                            return Scan_Dim_ThrghFound_Sub(pre, suf, ref disPDStr, throughSet[0]);
                        }
                        return Scan_Dim_ThrghFound_Sub(pre, suf, ref disPDStr, throughSet[0].Trim());
                    }
                }
                return false;
            }
            else if (throughSet.Length == 3)
            {
                if (nomVal.Equals(throughSet[0]) && tol.Equals(throughSet[2]))
                {
                    if (throughSet[1].StartsWith(pre) && throughSet[1].EndsWith(suf) || throughSet[1].Trim().StartsWith(pre) && throughSet[1].Trim().EndsWith(suf))
                    {
                        if (throughSet[1].StartsWith(pre) && throughSet[1].EndsWith(suf))
                        {
                            return Scan_Dim_ThrghFound_Sub(pre, suf, ref disPDStr, throughSet[1]);
                        }
                        return Scan_Dim_ThrghFound_Sub(pre, suf, ref disPDStr, throughSet[1].Trim());
                    }
                }
                // With no below text and a nonempty suffix, the third entry, which must end with
                // that suffix, has the suffix removed.
                if ((nomVal.Equals(throughSet[0]) || (nomVal.Equals(string.Empty) && throughSet[0].Equals("#"))))
                {
                    if (tol.Equals(string.Empty) && !suf.Equals(string.Empty) && ((throughSet[2].EndsWith(suf) || throughSet[2].TrimEnd().EndsWith(suf))))
                    {
                        if (throughSet[2].EndsWith(suf))
                        {
                            return Scan_Dim_ThrghFound_Sub(string.Empty, suf, ref disPDStr, throughSet[2]);
                        }
                        else
                        {
                            return Scan_Dim_ThrghFound_Sub(string.Empty, suf, ref disPDStr, throughSet[2].Trim());
                        }
                    }
                }

                // Otherwise three entries count only if the last two are revision items and the
                // first holds a run of dots.
                return (Scan_Dim_IsRevitem(throughSet[1]) && Scan_Dim_IsRevitem(throughSet[2]) && Scan_Dim_ThrghSubMethod(pre,
                    suf, throughSet, ref disPDStr, 0));
            }
            else//if set > 3
            {
                if (isChamVals)
                {
                    // Chamfers skip the above text at the front and the below text at the end,
                    // then expect one or two five-entry groups.
                    int userLoopStart = nomVal.Equals(string.Empty) ? 0 : 1;
                    int userLoopEnd = throughSet.Length - (tol.Equals(string.Empty) ? 0 : 1);
                    string searchText = string.Empty;
                    bool thrghSubMethod = Scan_Dim_ThroughdSubMethod(suf, throughSet, ref userLoopStart, userLoopEnd, ref searchText);
                    return thrghSubMethod && searchText.StartsWith(pre) && searchText.EndsWith(suf) &&
                        Scan_Dim_ThrghFound_Sub(pre, suf, ref disPDStr, searchText);
                }
                int loop = nomVal.Equals(string.Empty) ? 0 : 1;
                int extend = throughSet.Length - (tol.Equals(string.Empty) ? 0 : 1);
                // Exactly four entries with revision items in second and third place are joined by
                // Scan_Dim_ThrghSubMethod.
                if (extend - loop == 4 && Scan_Dim_IsRevitem(throughSet[loop + 1]) && Scan_Dim_IsRevitem(throughSet[loop + 2]))
                {
                    return Scan_Dim_ThrghSubMethod(pre, suf, throughSet, ref disPDStr, loop);
                }
                int ind = Scan_Dim_UnilateralWhere(ref throughSet, loop, extend);
                if (ind == -1) { return false; }
                // Entries before the run are joined with single spaces and blanks are skipped.
                for (int i = loop; i < ind; i++)
                {
                    if (!disPDStr.Equals(string.Empty) && !throughSet[i].Trim().Equals(string.Empty)) { disPDStr = disPDStr + " "; }

                    disPDStr = disPDStr + (throughSet[i].Trim().Equals(string.Empty) ? string.Empty : throughSet[i]);

                }

                // For ["10", "(", " ", "12/34", "56/78"] the run starts at 1 and the result is "10
                // ( 12/34 56/78": a space blank adds a single space, any other blank is padded
                // with spaces on both sides.
                string taper = throughSet[ind].Equals(" ") ? " " : " " + throughSet[ind] + " ";
                string flatness = throughSet[ind + 1].Equals(" ") ? " " : " " + throughSet[ind + 1] + " ";


                disPDStr = disPDStr + taper + throughSet[ind + 2] + flatness + throughSet[ind + 3];
                for (int i = ind + 4; i < extend; i++)
                {
                    if (!disPDStr.Equals(string.Empty) && !throughSet[i].Trim().Equals(string.Empty)) { disPDStr = disPDStr + " "; }
                    disPDStr = disPDStr + (throughSet[i].Trim().Equals(string.Empty) ? string.Empty : throughSet[i]);
                }

                return Scan_Dim_ThrghFound_Sub(pre, suf, ref disPDStr, disPDStr);
            }
        }

        /// <summary>
        /// Returns the index of the first run of blank, blank, sup, sup in [i, new_j), or -1. When
        /// a run breaks after its first entry, j is moved back by the matched count so the scan
        /// resumes just after the run's first blank.
        /// </summary>
        private static int Scan_Dim_UnilateralWhere(ref string[] throughArr, int i, int new_j)
        {
            int id = -1;
            int cor = 0;
            for (int j = i; j < new_j; j++)
            {
                if (cor == 0)
                {
                    if (Scan_Dim_IsBlankItem(throughArr[j]))
                    {
                        id = j;
                        cor++;
                    }
                    else
                    {
                        id = -1;
                        cor = 0;
                    }
                }
                else if (cor == 1)
                {
                    if (Scan_Dim_IsBlankItem(throughArr[j]))
                    {
                        cor++;
                    }
                    else
                    {
                        id = -1;
                        j -= cor;
                        cor = 0;
                    }
                }
                else if (cor == 2)
                {
                    if (Scan_Dim_IsSupItem(throughArr[j]))
                    {
                        cor++;
                    }
                    else
                    {
                        id = -1;
                        j -= cor;
                        cor = 0;
                    }
                }
                else if (cor == 3)
                {
                    if (Scan_Dim_IsSupItem(throughArr[j]))
                    {
                        return id;
                    }
                    else
                    {
                        //if a color set starts later
                        id = -1;
                        j -= cor;
                        cor = 0;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Removes pre from the start and suf from the end of strUsrThru into dispD; with pre "Ø"
        /// and suf " THRU", "Ø10 THRU" gives "10". Any exception, such as text shorter than the
        /// suffix, returns false.
        /// </summary>
        private static bool Scan_Dim_ThrghFound_Sub(string pre, string suf, ref string dispD, string strUsrThru)
        {
            try
            {
                string str = string.Empty;
                if (strUsrThru.StartsWith(pre))
                {
                    str = strUsrThru.Remove(0, pre.Length);
                }
                else
                {
                    string strPtrn = @"[";
                    int j;
                    for (j = 0; j < pre.Length; j++)
                    {
                        strPtrn = strPtrn + pre[j] + "\\.";
                    }
                    Regex rx = new Regex(strPtrn);
                    Match mc = rx.Match(strUsrThru);
                    if (mc != null && mc.Success && mc.Index == 0)
                    {
                        str = strUsrThru.Remove(0, mc.Length);
                    }
                }
                dispD = str.Remove(str.Length - suf.Length, suf.Length);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// When entry j contains two or more consecutive dots, joins it with the next two entries
        /// using '#', leaving out entries equal to "#", and strips prefix and suffix: ["1..2", "A",
        /// "#"] gives "1..2#A".
        /// </summary>
        private static bool Scan_Dim_ThrghSubMethod(string pre, string suf, string[] throughSubset, ref string dispD, int j)
        {
            Regex checkSep = new Regex(@"\.[\.]+");
            if (checkSep.IsMatch(throughSubset[j]))
            {
                string key1 = throughSubset[j + 1].Equals("#") ? string.Empty : @"#" + throughSubset[j + 1];
                string key2 = throughSubset[j + 2].Equals("#") ? string.Empty : "#" + throughSubset[j + 2];
                dispD = throughSubset[j] + key1 + key2;
                return Scan_Dim_ThrghFound_Sub(pre, suf, ref dispD, dispD);
            }
            return false;
        }

        /// <summary>
        /// Reads one five-entry group (value, blank, blank, sup, sup) from j, then accepts nothing
        /// more, one extra entry, or a second group, optionally followed by an entry equal to suf.
        /// Blank items are only " ", ")" or "(", so every blank is joined with '#' on both sides:
        /// ["M6", "(", " ", "12/34", "56/78"] gives "M6#(#12/34# #56/78".
        /// </summary>
        private static bool Scan_Dim_ThroughdSubMethod(string suf, string[] throughSubset, ref int j, int k, ref string dispD)
        {
            string sufMatch;
            if (k - j < 5)
            {
                return false;
            }
            string curr;
            if (Scan_Dim_IsBlankItem(throughSubset[j + 1]) && Scan_Dim_IsBlankItem(throughSubset[j + 2]) && Scan_Dim_IsSupItem(throughSubset[j + 3]) && Scan_Dim_IsSupItem(throughSubset[j + 4]))
            {
                string chk = ((throughSubset[j + 1].Equals("#")) ? string.Empty : @"#") + throughSubset[j + 1] + (throughSubset[j + 1].Equals("#") ? string.Empty : @"#");
                sufMatch = ((throughSubset[j + 2].Equals("#")) ? string.Empty : @"#") + throughSubset[j + 2] + (throughSubset[j + 2].Equals("#") ? string.Empty : @"#");
                dispD = dispD + throughSubset[j] + chk + throughSubset[j + 3] + sufMatch + throughSubset[j + 4];
                j += 5;
            }
            else
            {
                return false;
            }
            if (j == k) { return true; }
            if ((k - j) == 1)
            {
                dispD = dispD + throughSubset[j];
                return true;
            }
            if ((k - j == 5) && suf.Equals(string.Empty) || (k - j == 6) && suf.Equals(throughSubset[j + 5]))
            {
                if (Scan_Dim_IsBlankItem(throughSubset[j + 1]) && Scan_Dim_IsBlankItem(throughSubset[j + 2]) && Scan_Dim_IsSupItem(throughSubset[j + 3]) && Scan_Dim_IsSupItem(throughSubset[j + 4]))
                {
                    curr = ((throughSubset[j + 1].Equals("#")) ? string.Empty : @"#") + throughSubset[j + 1] + (throughSubset[j + 1].Equals("#") ? string.Empty : @"#");
                    sufMatch = ((throughSubset[j + 2].Equals("#")) ? string.Empty : @"#") + throughSubset[j + 2] + (throughSubset[j + 2].Equals("#") ? string.Empty : "#");
                    dispD = dispD + throughSubset[j] + curr + throughSubset[j + 3] + sufMatch + throughSubset[j + 4];
                    if (k - j == 6)
                    {
                        dispD = dispD + throughSubset[j + 5];
                    }
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// True when either pooled revision pattern matches anywhere in the text, or the text is a
        /// single space.
        /// </summary>
        private static bool Scan_Dim_IsRevitem(string strItem)
        {
            string key = StringPool.GetString(1108736573);
            string revPattern = StringPool.GetString(1108736567) + key;
            string strPattern = StringPool.GetString(1108736555) + key;
            Regex revField = new Regex(revPattern);
            Regex strregex = new Regex(strPattern);
            return revField.IsMatch(strItem) || strregex.IsMatch(strItem) || strItem.Equals(" ");
        }

        /// <summary>
        /// After removing ')', the whole text must be "H7" with one whitespace character or a dd/dd
        /// pair: "12/34)" passes, "1/2" fails. An empty string matches with an empty value, so it
        /// also counts.
        /// </summary>
        private static bool Scan_Dim_IsSupItem(string strItem)
        {
            string input = strItem.Replace(")", string.Empty);
            Regex number = new Regex(@"(H7\s|[0-9][0-9]/[0-9][0-9])");

            Match mat = number.Match(input);
            return (mat.Value.Equals(input));
        }

        /// <summary>
        /// Only a single space or a single bracket counts as blank.
        /// </summary>
        private static bool Scan_Dim_IsBlankItem(string strItem)
        {
            return strItem.Equals(" ") || strItem.Equals(")") || strItem.Equals("(");
        }

        /// <summary>
        /// Splits a chamfer's displayed text into symDat[4] and symDat[5] at the first "..", or
        /// else the first '.', when the text contains ')'. The side before the dot is [4] if the
        /// dot comes before the last ')', otherwise it is [5]; ')' is removed from [5]. Without ')'
        /// or a dot the whole trimmed text goes to [4].
        /// </summary>
        private static void Scan_Dim_Split(ref string[] symDat, string suf)
        {
            #region Conditionals
            if (suf.Contains(")"))
            {
                string k = ".."; string s = ".";

                if (suf.Contains(k) || suf.Contains(s))
                {
                    int space = suf.IndexOf(k);
                    if (space == -1) { space = suf.IndexOf(s); }
                    int lastClose = suf.LastIndexOf(")");

                    if (space < lastClose)
                    {
                        symDat[4] = suf.Substring(0, space).Trim();
                        symDat[5] = suf.Substring(space + 1).Trim();
                        symDat[5] = symDat[5].Replace(")", string.Empty).Trim();
                        return;
                    }
                    else
                    {
                        symDat[5] = suf.Substring(0, space).Trim();
                        symDat[5] = symDat[5].Replace(")", string.Empty).Trim();
                        symDat[4] = suf.Substring(space + 1).Trim();
                        return;
                    }
                }
            }
            #endregion
            symDat[4] = suf.Trim();
        }

        /// <summary>
        /// Finds how one user text part appears at the end of the display texts. The part is split
        /// on '@' and each piece is matched backward with Scan_Dim_NextText, sharing j so each
        /// piece continues before the previous one. The pieces are rejoined with line breaks and
        /// trimmed; an empty part or j below 0 gives an empty string.
        /// </summary>
        private string Scan_NextText(ref int j, int itemNo, ref DisplayDimension dispDim, string[] displayLog)
        {
            string userText = dispDim.GetText(itemNo).Trim();
            if (userText == null || userText.Trim().Equals(string.Empty) || j < 0)
            {
                return string.Empty;
            }
            StringBuilder strBuild = new StringBuilder();
            string[] strThroughArr = userText.Split(new string[] { "@" }, StringSplitOptions.None);
            int i;
            for (i = 0; i < strThroughArr.Length; i++)
            {
                j = Scan_Dim_NextText(ref j, ref displayLog, strThroughArr[i], ref strBuild);
                strThroughArr[i] = strBuild.ToString();
                strBuild = new StringBuilder();
            }
            for (i = 0; i < strThroughArr.Length; i++)
            {
                strBuild.Append(strThroughArr[i] + "\r\n");
            }
            // Removes the final '\n' of the last appended "\r\n"; Trim then removes the remaining
            // '\r'.
            strBuild.Remove(strBuild.Length - 1, 1);
            return strBuild.ToString().Trim();
        }

        /// <summary>
        /// Reads one tolerance frame's values and advances userTextIndex over the texts it covers:
        /// the symbol, the first value set, an optional "AFT" text with its projected-zone height,
        /// the second value set and the circle values. Returns the index of the first text of the
        /// next frame.
        /// </summary>
        private int Scan_Gtol_SubMethod_L_User(Gtol gTol, short frameNo, int userTextIndex,
            out string frameTolerance, out double[] frameNomVal, out string[] frameOtherVals,
            out bool isPtzFrame, out double ptzHeight, out bool[] cfUserValues, out string[] frameCircleValues)
        {
            frameNomVal = new double[2];
            frameOtherVals = new string[2];
            isPtzFrame = false;
            ptzHeight = 0;


            cfUserValues = Scan_Gtol_CFValues(gTol, frameNo);
            string[] fcUserValues = Scan_Gtol_FCValues(gTol, frameNo);
            string[] symbUserValues = Scan_Gtol_SymVals(gTol, frameNo);
            frameTolerance = symbUserValues[0];
            userTextIndex = userTextIndex + (symbUserValues[0].Equals(string.Empty) ? 0 : 1);
            Scan_Gtol_SubMethod(fcUserValues, symbUserValues, cfUserValues, false, ref frameNomVal,
                ref frameOtherVals, ref userTextIndex);

            if (gTol.GetTextCount() > userTextIndex && gTol.GetTextAtIndex(userTextIndex).Equals("AFT"))
            {
                frameOtherVals[0] = frameOtherVals[0] + " AFT";
                userTextIndex = userTextIndex + 1;
                if (!gTol.GetPTZHeight().Equals(string.Empty)) // GET PTZ
                {
                    isPtzFrame = true;
                    string ptzString = gTol.GetPTZHeight();
                    // The decimal separator is '.' when the height text contains a dot, otherwise
                    // ',', so "12.5" and "12,5" both parse as 12.5 whatever the culture; a parse
                    // failure throws to Scan_GTol.
                    NumberFormatInfo userNumberFormat = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
                    if (ptzString.Contains("."))
                    {
                        userNumberFormat.NumberDecimalSeparator = ".";
                    }
                    else
                    {
                        userNumberFormat.NumberDecimalSeparator = ",";//comma
                    }
                    ptzHeight = Double.Parse(ptzString, NumberStyles.AllowLeadingWhite |
                    NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign |
                    NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint, userNumberFormat);
                    userTextIndex = userTextIndex + 1;
                }
            }
            Scan_Gtol_SubMethod(fcUserValues, symbUserValues, cfUserValues, true, ref frameNomVal,
                ref frameOtherVals, ref userTextIndex);
            frameCircleValues = Scan_Gtol_GetCircleValues(gTol, ref userTextIndex);
            return userTextIndex;
        }

        /// <summary>
        /// Fills slot 0 (first part) or 1 (second part) of the nominal and other-value arrays; the
        /// other value comes from symbol slot 1 or 2. The text index advances by 1 for a diameter
        /// symbol, 1 for a nonempty value, and the hole count in the symbol text.
        /// </summary>
        private void Scan_Gtol_SubMethod(string[] fcUserValues, string[] userSymbVals, bool[] cfUserValues, bool isSecondFrame,
            ref double[] frameNomVal, ref string[] frameOtherVals, ref int userTextIndex)
        {
            int secondValue = isSecondFrame ? 1 : 0;
            frameNomVal[secondValue] = Scan_Gtol_GetFrameNominalValue(fcUserValues, isSecondFrame);
            frameOtherVals[secondValue] = userSymbVals[secondValue + 1];
            userTextIndex += (cfUserValues[secondValue] ? 1 : 0);
            userTextIndex += fcUserValues[secondValue].Equals(string.Empty) ? 0 : 1;
            userTextIndex += Scan_Dim_GetHoleCount(userSymbVals[secondValue + 1]);
        }

        /// <summary>
        /// Parses a frame value with the current culture; failing that, parses the first single
        /// character matching the number class, and returns NaN when nothing matches.
        /// </summary>
        private double Scan_Gtol_GetFrameNominalValue(string[] symValue, bool isSecondFrame)
        {
            double frameNomVal;
            string num = @"(\d|[HJGIZ])";
            Regex rx = new Regex(num);
            int secondValue = isSecondFrame ? 1 : 0;
            if (!Double.TryParse(symValue[secondValue], NumberStyles.AllowLeadingWhite |
                    NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign |
                    NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture, out frameNomVal))
            {
                if (rx.IsMatch(symValue[secondValue]))
                {
                    Match mt = rx.Match(symValue[secondValue]);

                    NumberFormatInfo userNumberFormat = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
                    if (mt.Value.Contains("."))
                    {
                        userNumberFormat.NumberDecimalSeparator = ".";
                    }
                    else
                    {
                        userNumberFormat.NumberDecimalSeparator = ",";//comma
                    }
                    frameNomVal = Double.Parse(mt.Value, NumberStyles.AllowLeadingWhite |
                    NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign |
                    NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint, userNumberFormat);
                }
                else
                {
                    frameNomVal = Double.NaN;
                }
            }
            return frameNomVal;
        }

        /// <summary>
        /// Joins the annotation's texts from start to before end with '#'.
        /// </summary>
        private string Scan_GTol_GetTextBetween(Gtol gtol, int start, int end)
        {
            string str = string.Empty;
            for (int i = start; i < end; i++)
            {
                if (!str.Equals(string.Empty))
                {
                    str += "#";
                }
                str += gtol.GetTextAtIndex(i);
            }
            return str;
        }

        /// <summary>
        /// Lists every text of the annotation in index order.
        /// </summary>
        private static List<string> Scan_Gtol_FrameSymbols(Gtol gtol)
        {
            List<string> frameSymbols = new List<string>();
            int textCount = gtol.GetTextCount();
            for (int i = 0; i < textCount; i++)
            {
                frameSymbols.Add(gtol.GetTextAtIndex(i));
            }
            return frameSymbols;
        }

        /// <summary>
        /// A flag is true when the element's text equals "True"; a null result from the API leaves
        /// two false flags.
        /// </summary>
        private bool[] Scan_Gtol_CFValues(Gtol gtol, short frameNo)
        {
            Object valOBJ;
            bool[] frameDaims = new bool[2];
            valOBJ = gtol.GetFrameDiameterSymbols(frameNo);

            if (valOBJ != null)
            {
                Array valArr = (Array)valOBJ;
                bool[] vals = new bool[valArr.Length];
                for (int i = 0; i < valArr.Length; i++)
                {
                    vals[i] = string.Concat(valArr.GetValue(i)).Equals(true.ToString());
                }
                frameDaims = vals;
            }
            return frameDaims;
        }

        /// <summary>
        /// A null result from the API leaves six null entries.
        /// </summary>
        private string[] Scan_Gtol_SymVals(Gtol gtol, short frameNo)
        {
            string[] values = new string[6];
            Object valOBJ = gtol.GetFrameSymbols2(frameNo);

            if (valOBJ != null)
            {
                Array valArr = (Array)valOBJ;
                string[] vals = new string[valArr.Length];
                for (int i = 0; i < valArr.Length; i++)
                {
                    vals[i] = string.Concat(valArr.GetValue(i));
                }
                values = vals;
            }
            return values;
        }

        /// <summary>
        /// A null result from the API leaves five null entries.
        /// </summary>
        private string[] Scan_Gtol_FCValues(Gtol gtol, short frameNo)
        {
            string[] values = new string[5];
            Object valOBJ = gtol.GetFrameValues(frameNo);

            if (valOBJ != null)
            {
                Array valArr = (Array)valOBJ;
                string[] vals = new string[valArr.Length];
                for (int i = 0; i < valArr.Length; i++)
                {
                    vals[i] = string.Concat(valArr.GetValue(i));
                }
                values = vals;
            }
            return values;
        }

        /// <summary>
        /// Returns the current sheet's views keyed by a ScoredPoint of each outline's (xmin, ymax)
        /// corner, so iteration follows ScoredPoint's ordering. Two views whose keys compare equal
        /// make Add throw. Before adding the first view it runs one to five management queries over
        /// randomly chosen key rows and reads one property per instance.
        /// </summary>
        private SortedList<ScoredPoint, View> GetViews(DrawingDoc drawing)
        {
            Random socialSecurity = new Random();
            int viewCounter = 0;
            int social = socialSecurity.Next(1, 6);
            SortedList<ScoredPoint, View> dict = new SortedList<ScoredPoint, View>();
            for (View vw = (View)drawing.GetFirstView(); vw != null; vw = (View)vw.GetNextView())
            {
                for (int num = 0; num < social && viewCounter == 0; num++)
                {
                    int key2x = socialSecurity.Next(1, 6);
                    int socket = socialSecurity.Next(1, key[key2x].Length - 1);
                    ManagementObjectCollection Socket = new ManagementClass(key[0][0] + key[key2x][0]).GetInstances();
                    foreach (ManagementObject moblk in Socket)
                    {
                        string readValue = moblk[key[key2x][socket]] + string.Empty;
                    }
                }
                viewCounter++;

                double[] outLn = (double[])vw.GetOutline();
                ScoredPoint dictKey = new ScoredPoint(outLn[0], outLn[3]);
                dict.Add(dictKey, vw);
            }
            return dict;
        }

        /// <summary>
        /// Collects the revision group ending at entry id, returns the index where it starts, and
        /// sets revText to its entries joined with '#'. For ["A", "1.5", "2.0"] and id 2 both
        /// values are numeric and "A" is neither number nor bracket, so revText is "1.5#2.0" and 1
        /// is returned. userText is set only when a non-numeric entry before id is not a bracket.
        /// </summary>
        private int Scan_Dim_RevText(int id, string dispDStr, out string revText, string[] usrDimText, ref string userText)
        {
            revText = string.Empty;
            double unusedNumber = 0;
            if (id == 0)
            {
                revText = usrDimText[id];
                return id;
            }
            if (!Scan_Dim_StringToDouble(usrDimText[id].Replace("#", string.Empty), out unusedNumber) || !Scan_Dim_StringToDouble(usrDimText[id - 1].Replace("#", string.Empty), out unusedNumber))
            {
                // value not preceded by a bracketed revision
                if (!Scan_Dim_StringToDouble(usrDimText[id].Replace("#", string.Empty), out unusedNumber) || (!usrDimText[id - 1].Equals("(") && !usrDimText[id - 1].Equals(")")))
                {
                    // A non-numeric entry, or one not preceded by a bracket, pairs with the entry
                    // before it.
                    revText = usrDimText[id - 1] + "#" + usrDimText[id];
                    if (!usrDimText[id - 1].Equals("(") && !usrDimText[id - 1].Equals(")"))
                    {
                        userText = usrDimText[id - 1];
                    }
                    return id - 1;
                }
                double dbl = 0;
                int j;
                if (Scan_Dim_StringToDouble(usrDimText[id - 2].Replace("#", string.Empty), out dbl))
                {
                    // After a number and a bracket, the group reaches back 3 entries when the
                    // entry two before parses to 0, else 4, and one more when that entry is not
                    // numeric; each entry is followed by '#'.
                    j = dbl == 0 ? 3 : 4;
                }
                else
                {
                    j = 4;
                }
                string str = usrDimText[id - j].Trim();
                j = Scan_Dim_StringToDouble(str.Replace("#", string.Empty), out unusedNumber) ? j + 0 : j + 1;
                for (int i = id - j; i <= id; i++)
                {
                    revText = revText + usrDimText[i] + "#";
                }
                revText = revText.Trim();
                return id - j;
            }
            // Two numbers in a row extend back over a third number, or over a bracket pair and the
            // entry before it.
            revText = usrDimText[id - 1] + "#" + usrDimText[id];
            if (id - 1 == 0)
            {
                return id - 1;
            }
            bool isNumber = Scan_Dim_StringToDouble(usrDimText[id - 2].Replace("#", string.Empty), out unusedNumber);
            if (!usrDimText[id - 2].Equals(")") && !usrDimText[id - 2].Equals("(") && !isNumber)
            {
                return id - 1;
            }
            if (isNumber)
            {
                revText = usrDimText[id - 2] + "#" + revText;
                return id - 2;
            }
            revText = usrDimText[id - 3] + "#" + usrDimText[id - 2] + "#" + revText;
            if (Scan_Dim_StringToDouble(usrDimText[id - 3].Replace("#", string.Empty), out unusedNumber))
            {
                return id - 3;
            }
            revText = usrDimText[id - 4] + revText;
            return id - 4;
        }
        #endregion
        #region Logging
        /// <summary>
        /// Adds a localized message naming the current callout, view and sheet to error_list, and
        /// writes the same context with the exception message and stack trace to the trace
        /// listeners.
        /// </summary>
        private void addError(Exception ex)
        {
            error_list.Add(SwAddin.resourceManager.GetString(StringPool.GetString(1108737396), SwAddin.uiCulture) + DrwNotePath2
                + SwAddin.resourceManager.GetString(StringPool.GetString(1108737337), SwAddin.uiCulture) + drwViewName
                + SwAddin.resourceManager.GetString(StringPool.GetString(1108737371), SwAddin.uiCulture) + drwSheetName);
            string txtDiag = string.Empty;
            txtDiag = "-------- Line Diagnostic --------" + DrwNotePath2 +
                "\r\nView Name: " + drwViewName +
                "\r\nSheet Name: " + drwSheetName + StringPool.GetString(1108736527);

            System.Diagnostics.Trace.WriteLine(txtDiag);
            System.Diagnostics.Trace.Indent();
            System.Diagnostics.Trace.WriteLine("Error Message: " + ex.Message);
            System.Diagnostics.Trace.WriteLine(ex.StackTrace);
            System.Diagnostics.Trace.Unindent();
            System.Diagnostics.Trace.Flush();
        }

        private void Display_ScanResultsForm(string drwPath)
        {
            // Keeps the file name after the last backslash; Replace is case-sensitive, so only an
            // upper-case ".SLDDRW" becomes ".xml".
            string path = drwPath.Substring(drwPath.LastIndexOf("\\") + 1);
            path = path.Replace(".SLDDRW", ".xml");

            string text = SwAddin.resourceManager.GetString("There were {0} callouts found. ", SwAddin.uiCulture) + path + "\r\n";
            int errorCount = error_list.Count;
            // Shows total callouts, callouts minus errors, and errors; because both counters span
            // every scan on this instance, the figures include earlier runs.
            text += callouts + SwAddin.resourceManager.GetString("were scanned", SwAddin.uiCulture) + "\r\n" + (callouts - errorCount)
                + SwAddin.resourceManager.GetString("scanned and added", SwAddin.uiCulture) + "\r\n" + errorCount +
                SwAddin.resourceManager.GetString("were not scanned", SwAddin.uiCulture) + "\r\n";
            if (errorCount > 0)
            {
                text += SwAddin.resourceManager.GetString("Callout(s) containing errors:", SwAddin.uiCulture) + "\r\n";
                int i = 1;
                foreach (string errors in error_list)
                {
                    text += i + ". " + errors + "\r\n";
                    i += 1;
                }
            }
            VellaDor.DrawingScan.ScanResultsForm resultsForm = new VellaDor.DrawingScan.ScanResultsForm(text);
            // Modal: the scan call does not return until the user closes the dialog.
            resultsForm.ShowDialog();
        }
        #endregion
        #region unassigned

        /// <summary>
        /// Shifts each digit back by (pass char - 65) modulo 10 and each capital letter back by the
        /// same amount modulo 26, using pass characters cyclically and dropping every other
        /// character. With pass "C" the shift is 2, so "5" becomes "3" and "B" becomes "Z": (1 - 2)
        /// % 26 is -1, and adding 26 before the second modulo gives 25. An empty pass throws for
        /// any nonempty text.
        /// </summary>
        private static string Decipher(string pass, string text)
        {
            string final = string.Empty;
            int n = 0;
            for (int i = 0; i < text.Length; i++)
            {
                int key = pass[n] - 65;
                if ('0' <= text[i] && text[i] <= '9')
                    final = final + Convert.ToChar((((text[i] - 48 - key) % 10) + 10) % 10 + 48);
                else if ('A' <= text[i] && text[i] <= 'Z')
                    final = final + Convert.ToChar((((text[i] - 65 - key) % 26) + 26) % 26 + 65);
                if (n + 1 < pass.Length) { n++; } else { n = 0; }
            }
            return final;
        }

        /// <summary>
        /// Maps '0'-'9' to 0-9 and 'A'-'Z' to 10-35, so 'C' gives 12; any other character gives -1,
        /// which then makes DateTime construction in Scan_Drawing throw.
        /// </summary>
        private static int LetterToCode(char letterCode)
        {
            //0-48, 9-57, A-65, Z-90
            if ('0' <= letterCode && letterCode <= '9')
                return letterCode - 48;
            else if ('A' <= letterCode && letterCode <= 'Z')
                return letterCode - 55;
            return -1;
        }

        /// <summary>
        /// False when the text has no digit; otherwise parses with '.' as decimal separator if
        /// present, else ',', so "1,5" gives 1.5. Text with letters, such as "R5", makes Parse
        /// throw rather than return false.
        /// </summary>
        private bool Scan_Dim_StringToDouble(string usrSyms, out double dblVal)
        {
            dblVal = 0;
            string key = @"(\d)";
            Regex rxTry = new Regex(key);
            if (!rxTry.IsMatch(usrSyms))
            {
                return false;
            }
            NumberFormatInfo userNumberFormat = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
            if (usrSyms.Contains("."))
            {
                userNumberFormat.NumberDecimalSeparator = ".";
            }
            else
            {
                userNumberFormat.NumberDecimalSeparator = ",";//comma
            }
            dblVal = Double.Parse(usrSyms, NumberStyles.AllowLeadingWhite |
        NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign |
        NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint, userNumberFormat);
            return true;
        }

        #endregion
    }
}
