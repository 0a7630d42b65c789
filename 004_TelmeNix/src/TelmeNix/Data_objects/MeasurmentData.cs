/*
 * Holds one inspection requirement attached to a drawing item: a free-text X location, a numeric Y
 * location, an equipment string, an appearance count, a requirement type name and an ItemBase
 * behavior chosen from that type's family, plus an optional linked object. Instances are created
 * empty, copied, read from XML, or filled from a drawing object through ApplyDrawingObject, and
 * ToXmlElement writes the same element names the XML constructor reads. The report methods turn
 * these fields into XSL-FO tables, fixed-order string rows or template field replacements, and
 * CreateInfoGrid and GetMeasurmentInfoControl build editing views whose events write values back
 * and raise IGManager change notices. While mLinkedMD is set the item counts as unapproved
 * (CheckValid is false), and approving it clears the link.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using AlbIO;
using TelmeNix.Definitions;
using static TelmeNix.Definitions.TelmeNix_Definitions;
using TelmeNix.Drawing;
using TelmeNix.Forms.InfoControls;
using TelmeNix.Settings.Data_objects;
using System.Text.RegularExpressions;

namespace TelmeNix.Data_objects
{
    /// <summary>
    /// Represent measurment object
    /// </summary>
    public class MeasurmentData : DimentionObject
    {
        #region Members
        #region Private
        /// <summary>
        /// Location is written to reports only when mLocX is non-empty or mLocY is non-zero; with
        /// LocX "B" and LocY 3 it reads "B - 3", and with an empty LocX it reads just "3".
        /// </summary>
        private string mLocX;
        private int mLocY;
        /// <summary>
        /// Holds an EquipmentFullString. When empty, the default equipment of the definition named
        /// by mReqTypeString is used instead. The string is read by dropping its first and last
        /// characters, splitting on "|" and using the third part as a flag choosing the second part
        /// (true) or the first part.
        /// </summary>
        private string mEquipment;
        /// <summary>
        /// Reports print a placeholder when this is below 1, and the info grid leaves the cell
        /// empty when it is 0 or less.
        /// </summary>
        private int mAppearance;
        /// <summary>
        /// Stays null until SetType or ApplyDrawingObject assigns a behavior. WriteReportEntry,
        /// WriteReportTables, CreateInfoGrid and the On Approve checks test for null before using
        /// it.
        /// </summary>
        private ItemBase mType;
        /// <summary>
        /// Name of the measurement definition, which may be RTF text. It is also the key for the
        /// definition and default-equipment lookups.
        /// </summary>
        private string mReqTypeString;
        /// <summary>
        /// A non-null value makes CheckValid return false, marking the item unapproved. It is set
        /// by FindMatch to the source item, by the XML constructor from a nested element, or by
        /// SetSubDimension, and approval clears it.
        /// </summary>
        private DimentionObject mLinkedMD;
        #endregion
        #region Protected
        #endregion
        #region Public
        #endregion
        #endregion

        /// <summary>
        /// Change codes sent with IGManager.RaiseItemChanged: an edit, a value change, an approval.
        /// </summary>
        internal static class ApprovalSystem
        {
            /// <summary>
            /// These integer values are the second item of the key/value pair passed to
            /// IGManager.RaiseItemChanged: edit handlers send 0 and the approve handler sends 2.
            /// </summary>
            internal enum ApprovOptions { Changed = 0, ValueChanged = 1, Approved = 2 }
        }

        #region Properties
        public string LocX { get { return mLocX; } set { mLocX = value; } }
        public int LocY { get { return mLocY; } set { mLocY = value; } }
        /// <summary>
        /// Empty when no behavior is set. Otherwise this is the behavior's display text built from
        /// the type name.
        /// </summary>
        public string ReqCellStr { get { return mType == null ? string.Empty : mType.BuildDisplayText(mReqTypeString); } }
        public string Type { get { return mReqTypeString; } }
        #endregion

        #region Constructors
        /// <summary>
        /// A new item has no behavior, so the report methods return nothing for it until a type is
        /// set.
        /// </summary>
        public MeasurmentData(int id)
            : base(id)
        {
            mLocX = string.Empty;
            mLocY = 0;
            mEquipment = string.Empty;
            mAppearance = 0;
            mReqTypeString = string.Empty;
            mType = null;
            mLinkedMD = null;
        }
        /// <summary>
        /// Copy ctor
        /// </summary>
        /// <param name="other"></param>
        public MeasurmentData(int id, MeasurmentData other)
            : base(id, other)
        {
            // Scalar fields are copied directly. The behavior is cloned so edits to the copy do
            // not reach the source, and when the source has no behavior mType keeps its null
            // default.
            mLocX = other.mLocX;
            mLocY = other.mLocY;
            mEquipment = other.mEquipment;
            mAppearance = other.mAppearance;
            mReqTypeString = other.mReqTypeString;
            if (other.mType != null)
            {
                mType = (ItemBase)other.mType.Clone();
            }

            if (other.mLinkedMD == null)
            {
                mLinkedMD = null;
            }
            else
            {
                // Asks the linked object for a child with its own ID. For a linked MeasurmentData,
                // FindChild runs this constructor again, so a chain of links is copied recursively
                // rather than shared.
                mLinkedMD = other.mLinkedMD.FindChild(other.mLinkedMD.ID);
            }
        }

        /// <summary>
        /// Dimenon Ctor for xml
        /// </summary>
        public MeasurmentData(XmlNode mNode)
            : base(mNode)
        {
            // Each child element is optional; a field whose element is absent keeps its default
            // value.
            XmlNode node = mNode.SelectSingleNode("LocX");
            if (node != null)
            {
                mLocX = node.InnerText.Trim();
            }
            node = mNode.SelectSingleNode("LocY");
            if (node != null)
            {
                // int.TryParse writes 0 to the field when the text is not a valid number.
                int.TryParse(node.InnerText.Trim(), out mLocY);
            }
            node = mNode.SelectSingleNode("Equipment");
            if (node != null)
            {
                mEquipment = node.InnerText.Trim();
            }
            node = mNode.SelectSingleNode("Appearance");
            if (node != null)
            {
                int.TryParse(node.InnerText.Trim(), out mAppearance);
            }
            node = mNode.SelectSingleNode("Type");
            if (node != null)
            {
                string type_string = node.InnerText.Trim();
                // The stored name is resolved against the project's definitions. SetType creates
                // the behavior and sets mReqTypeString to the definition's name; if no definition
                // matches, SetType does nothing and the item stays without a behavior.
                SetType(RtfHelpers.FindMeasurementDefinition(ref ReportProjectManager.MeasurementDefinitions, ref type_string));

                // Type options are applied only when a behavior was created, because they are read
                // into that behavior.
                node = mNode.SelectSingleNode("TypeOptions");
                if (mType != null)
                {
                    mType.ReadXml(ref node);
                }
            }
            else
            {
                mReqTypeString = string.Empty;
                mType = null;
            }

            // A nested MeasurmentData element is read recursively as the linked object.
            node = mNode.SelectSingleNode(@"MeasurmentData");
            if (node == null)
            {
                mLinkedMD = null;
            }
            else
            {
                mLinkedMD = new MeasurmentData(node);
            }

            // When an UnanalyzeStructureObject element is also present, it replaces the link read
            // just above, so it wins if both exist.
            node = mNode.SelectSingleNode(@"UnanalyzeStructureObject");
            if (node != null)
            {
                mLinkedMD = new UnanalyzeStructureObject(node);
            }
        }
        #endregion

        #region Abstract Methods
        /// <summary>
        /// Returns the behavior as is, which may be null.
        /// </summary>
        internal ItemBase GetBehavior()
        {
            return mType;
        }
        /// <summary>
        /// Produces a full copy carrying the new ID through the copy constructor.
        /// </summary>
        internal override DimentionObject FindChild(int newID)
        {
            return new MeasurmentData(newID, this);
        }
        /// <summary>
        /// Maps this item onto the destination drawing when drawing objects are renamed. An item
        /// without swName is copied with its current ID. Otherwise the destination name replaces
        /// swNameSearchFor with swNameToReplaceIn, so "D1@Sheet1" with "Sheet1"→"Sheet2" becomes
        /// "D1@Sheet2". If no destination object exists, the method returns null. When the
        /// destination matches the source key, the item is copied with newID. Otherwise a blank
        /// item gets the base data through CopyTo, this item's own fields, and a behavior rebuilt
        /// from the destination object, and it is linked back to this item so it stays unapproved
        /// until the user approves it.
        /// </summary>
        internal override DimentionObject FindMatch(int newID, ref DrawingObjectCollection srcDrawingObjs, ref DrawingObjectCollection destDrawingObjs,
                                                    string swNameSearchFor, string swNameToReplaceIn)
        {
            if (swName.Equals(string.Empty))
            {
                return FindChild(mId);
            }

            DrawingObject src_do = srcDrawingObjs[swName];
            string new_sw_name = swName.Replace(swNameSearchFor, swNameToReplaceIn);
            DrawingObject dest_do = destDrawingObjs[new_sw_name];

            if (dest_do == null)
            {
                return null;
            }

            DimentionObject ret;
            bool is_same_sheet = dest_do.MatchesKey(src_do);
            if (is_same_sheet)
            {
                ret = FindChild(newID);
            }
            else
            {
                ret = new MeasurmentData(newID);
                CopyTo(ref ret);
            }

            MeasurmentData ret_dimenion_object = (MeasurmentData)ret;
            ret_dimenion_object.swName = new_sw_name;
            // Sheet and view always come from the destination object, so the result sits where the
            // renamed drawing object sits.
            ret_dimenion_object.mView = dest_do.View;
            ret_dimenion_object.mSheet = dest_do.Sheet;
            if (!is_same_sheet)
            {
                ret_dimenion_object.mLocX = mLocX;
                ret_dimenion_object.mLocY = mLocY;
                ret_dimenion_object.mEquipment = mEquipment;
                ret_dimenion_object.mAppearance = mAppearance;
                // Rebuilds the type name and behavior from the destination drawing object,
                // replacing anything copied earlier.
                ret_dimenion_object.ApplyDrawingObject(dest_do);
                ret_dimenion_object.mLinkedMD = this;
            }

            return ret;
        }
        /// <summary>
        /// The behavior is reset and the linked object cleared recursively before the references
        /// are dropped.
        /// </summary>
        internal override void Clear()
        {
            base.Clear();
            mLocX = string.Empty;
            mLocY = 0;
            mEquipment = string.Empty;
            mAppearance = 0;
            mReqTypeString = string.Empty;
            if (mType != null)
            {
                mType.Reset();
                mType = null;
            }

            if (mLinkedMD != null)
            {
                mLinkedMD.Clear();
                mLinkedMD = null;
            }
        }
        #endregion

        #region Methods
        internal void CopySheetAndView(DimentionObject dimentionObject)
        {
            mSheet = dimentionObject.Sheet;
            mView = dimentionObject.View;
        }
        /// <summary>
        /// Change the dimension mtype
        /// </summary>
        /// <param name="mdo"></param>
        public void ChangeType(MeasurmentDefinitionObject mdo)
        {
            // The cast requires mdo to be a MeasurmentTypeDefintion.
            MeasurmentTypeDefintion m = (MeasurmentTypeDefintion)mdo;
            SetType(m);
        }
        /// <summary>
        /// Change the dimension mtype
        /// </summary>
        /// <param name="mdo"></param>
        /// <returns></returns>
        public void ChangeType(MeasurmentDefinitionObject mdo, string value, string addText)
        {
            // Needs either a non-null mdo or an existing behavior, because the behavior is used
            // right after SetType, which ignores null.
            ChangeType(mdo);
            mType.ParseFromText(value, addText);
        }
        /// <summary>
        /// Try to get title from mtype etc.
        /// </summary>
        /// <param name="mf"></param>
        /// <param name="default_title"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        private string GetDefaultTitle(MeasurmentFamilies.mfamilies mf, string default_title, string tag)
        {
            // Derives a requirement name from a drawing tag. Angular items always use one fixed
            // tag. Otherwise an empty or blank tag returns default_title. A regex match that ends
            // exactly at the end of the tag is used; if there is none, the text after the last ':'
            // is used, so "A:B:C" gives "C" and a tag without ':' is used whole. The candidate is
            // returned only if it is a known dimension name and some definition has that name in
            // the given family; otherwise default_title is returned.
            string tmp_mtype_text = string.Empty;

            if (mf == MeasurmentFamilies.mfamilies.Angular)
            {
                tmp_mtype_text = SW_IG_TagsConvertor.GetDimNameOutOfTag(StringResolver.DecodeString(-1831816363));
            }
            else
            {
                if (tag.Trim().Equals(string.Empty))
                {
                    return default_title;
                }

                Regex reg_ex_period = new Regex(StringResolver.DecodeString(-1831827325));
                MatchCollection mc = reg_ex_period.Matches(tag);
                // Only the last match counts, and only when it runs to the tag's final character.
                if (mc.Count > 0 && tag.Length == mc[mc.Count - 1].Index + mc[mc.Count - 1].Length)
                {
                    tmp_mtype_text = SW_IG_TagsConvertor.GetDimNameOutOfTag(mc[mc.Count - 1].Value);
                }
                else
                {
                    string[] spliter = { ":" };
                    string[] values = tag.Split(spliter, StringSplitOptions.None);
                    tmp_mtype_text = SW_IG_TagsConvertor.GetDimNameOutOfTag(values[values.Length - 1]);
                }
            }

            bool is_sw_dim_name = SW_IG_TagsConvertor.GetDimensionSWNames().Contains(tmp_mtype_text);
            if (tmp_mtype_text != null && !tmp_mtype_text.Equals(string.Empty))
            {
                if (is_sw_dim_name)
                {
                    string family_name = MeasurmentFamilies.GetString((int)mf);
                    // If several definitions share the name and family, the first one in the list
                    // is chosen.
                    var md = from info in ReportProjectManager.MeasurementDefinitions where (info.Name.Equals(tmp_mtype_text) && info.Family.Equals(family_name)) select info;
                    if (md.Count() != 0)
                    {
                        return md.First<MeasurmentDefinitionObject>().Name;
                    }
                }
            }

            return default_title;
        }
        /// <summary>
        /// Set the dimension ItemBase object
        /// </summary>
        /// <param name="mtd"></param>
        public void SetType(MeasurmentDefinitionObject mtd)
        {
            // A null definition is ignored, leaving both the type and the behavior unchanged. The
            // family string selects the behavior class, and an unknown family falls back to a
            // plain ItemBase.
            if (mtd != null)
            {
                ItemBase new_mType;
                string family = mtd.Family;
                if (family == StringResolver.DecodeString(-1831815782))
                {
                    new_mType = new DimensionBehavior(mId);
                }
                else if (family == StringResolver.DecodeString(-1831815800))
                {
                    new_mType = new AngularMeasurementValue(mId);
                }
                else if (family == StringResolver.DecodeString(-1831816253))
                {
                    new_mType = new SurfaceBehavior(mId);
                }
                else if (family == StringResolver.DecodeString(-1831815746))
                {
                    new_mType = new ThreadInfoItem(mId);
                }
                else if (family == StringResolver.DecodeString(-1831816237))
                {
                    new_mType = new GeometricBehavior(mId);
                }
                else if (family == StringResolver.DecodeString(-1831816222))
                {
                    new_mType = new DefaultBehavior(mId);
                }
                else if (family == StringResolver.DecodeString(-1831816297))
                {
                    new_mType = new DatumBehavior(mId);
                }
                else
                {
                    new_mType = new ItemBase(mId);
                }
                // The existing behavior is kept when the class is unchanged, so its loaded values
                // survive switching between types of the same family. The name below is always
                // updated.
                if (mType == null || !new_mType.GetType().Equals(mType.GetType()))
                {
                    mType = new_mType;
                }

                mReqTypeString = mtd.Name;
            }
        }
        /// <summary>
        /// Update dimension from a drawing mObject
        /// </summary>
        /// <param name="DObject"></param>
        internal override void ApplyDrawingObject(DrawingObject DObject)
        {
            // After the base update, the drawing object's kind selects a default name, a family
            // for GetDefaultTitle, and a new behavior. The drawing text's prefix serves as the tag
            // for the lookup. Unlike SetType, this always replaces the behavior. Kinds without a
            // case return right after the base update, leaving the type and behavior as they were.
            base.ApplyDrawingObject(DObject);
            string default_title = DObject.Text.GetTextPart(DrawingObjectText.TextParts.Prefix);
            switch (DObject.GetObjectKind())
            {
                case DrawingObject.ObjectKind.Dimension:
                    // Numeric dimensions switch to the angular family when the dimension reports
                    // IsAngular. In that case GetDefaultTitle ignores the tag and uses its fixed
                    // angular tag.
                    MeasurmentFamilies.mfamilies family = ((NumericDimension)DObject).IsAngular ? MeasurmentFamilies.mfamilies.Angular : MeasurmentFamilies.mfamilies.Numeric;
                    mReqTypeString = GetDefaultTitle(family, StringResolver.DecodeString(-1831815782), default_title);
                    mType = new DimensionBehavior(mId);
                    break;
                case DrawingObject.ObjectKind.Chamfer:
                    mReqTypeString = GetDefaultTitle(MeasurmentFamilies.mfamilies.Chamfer, StringResolver.DecodeString(-1831815800), default_title);
                    mType = new AngularMeasurementValue(mId);
                    break;
                case DrawingObject.ObjectKind.Geometric:
                    // Geometric items use their symbol as the tag instead of the text prefix.
                    string default_symbol = ((GeometricDimension)DObject).Symbol;
                    mReqTypeString = GetDefaultTitle(MeasurmentFamilies.mfamilies.Geometric, StringResolver.DecodeString(-1831816237), default_symbol);
                    mType = new GeometricBehavior(mId);
                    break;
                case DrawingObject.ObjectKind.Datum:
                    mReqTypeString = GetDefaultTitle(MeasurmentFamilies.mfamilies.Datum, StringResolver.DecodeString(-1831816297), string.Empty);
                    mType = new DatumBehavior(mId);
                    break;
                case DrawingObject.ObjectKind.Surface:
                case DrawingObject.ObjectKind.JisSurface:
                    mReqTypeString = GetDefaultTitle(MeasurmentFamilies.mfamilies.Datum, StringResolver.DecodeString(-1831805937), string.Empty);
                    mType = new SurfaceBehavior(mId);
                    break;
                default:
                    return;
            }
            try
            {
                // When the behavior rejects the drawing's values, the item falls back to the
                // default behavior and default name. The fallback load sits outside the try, so a
                // failure there propagates to the caller.
                mType.LoadFromDrawing(DObject);
            }
            catch (InvalidValueException)
            {
                mReqTypeString = StringResolver.DecodeString(-1831816222);
                mType = new DefaultBehavior(mId);
                mType.LoadFromDrawing(DObject);
            }
        }
        /// <summary>
        /// Requires a behavior to be set.
        /// </summary>
        internal string GetBehaviorDescription()
        {
            return mType.GetRangeText();
        }
        /// <summary>
        /// Writes the definition's default equipment into equip. When no definition matches
        /// mtypeTitle, equip is left as passed. The cast requires the match to be a
        /// MeasurmentTypeDefintion.
        /// </summary>
        private void GetMeasurmentTypeFromEquipment(ref string mtypeTitle, ref Equipment equip)
        {
            MeasurmentTypeDefintion m = (MeasurmentTypeDefintion)RtfHelpers.FindMeasurementDefinition(ref ReportProjectManager.MeasurementDefinitions, ref mtypeTitle);
            if (m != null)
            {
                equip = m.DefaultEquipment;
            }
        }
        /// <summary>
        /// The element name depends on addMeasurment and matches the two names the XML constructor
        /// reads for nested objects. Base data is written first, then this item's fields, then the
        /// behavior's options. A linked object is nested through its own ToXmlElement with
        /// addMeasurment true.
        /// </summary>
        internal override XmlElement ToXmlElement(ref XmlDocument mDoc, int index, bool addMeasurment)
        {
            string node_name = addMeasurment ? "MeasurmentData" : "UnanalyzeStructureObject";
            XmlElement ret_val = mDoc.CreateElement(node_name);

            WriteXml(index, ref mDoc, ref ret_val);
            Get_XmlNode(ref mDoc, ref ret_val);

            if (mType != null)
            {
                mType.WriteXml(ref mDoc, ref ret_val);
            }

            if (mLinkedMD != null)
            {
                var md = mLinkedMD.ToXmlElement(ref mDoc, mLinkedMD.Index, true);
                ret_val.AppendChild(md);
            }

            return ret_val;
        }
        /// <summary>
        /// Writes five child elements, with the numbers as decimal text that the XML constructor
        /// parses back with TryParse.
        /// </summary>
        private void Get_XmlNode(ref XmlDocument mDoc, ref XmlElement ret_val)
        {

            XmlElement tmp_node = mDoc.CreateElement("LocX");
            tmp_node.InnerText = mLocX;
            ret_val.AppendChild(tmp_node);
            tmp_node = mDoc.CreateElement("LocY");
            tmp_node.InnerText = mLocY + String.Empty;
            ret_val.AppendChild(tmp_node);
            tmp_node = mDoc.CreateElement("Equipment");
            tmp_node.InnerText = mEquipment;
            ret_val.AppendChild(tmp_node);
            tmp_node = mDoc.CreateElement("Appearance");
            tmp_node.InnerText = mAppearance + String.Empty;
            ret_val.AppendChild(tmp_node);
            tmp_node = mDoc.CreateElement("Type");
            tmp_node.InnerText = mReqTypeString;
            ret_val.AppendChild(tmp_node);
        }
        /// <summary>
        /// Returns the entries of the first Class element whose Name attribute equals xmlName.
        /// isSymbol selects the threads resource and each Symbol's GTolSymbol attribute; otherwise
        /// the surface resource is read and each Symbol's inner text is used. When no class
        /// matches, the result is an empty list.
        /// </summary>
        private List<string> GetGeometricalSymbols(string xmlName, bool isSymbol)
        {
            string xmlResource;
            if (isSymbol)
            {
                xmlResource = TelmeNix.Properties.Resources.ThreadsXML;
            }
            else
            {
                xmlResource = TelmeNix.Properties.Resources.SurfaceXML;
            }

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlResource);
            XmlNodeList nodes = doc.SelectSingleNode("Main").SelectNodes("Class");

            XmlNode node = null;
            bool found_node = false;
            // The loop stops at the first matching class, so a repeated Name uses the earliest
            // entry.
            for (int counter = 0; counter < nodes.Count && !found_node; counter++)
            {
                if (nodes[counter].Attributes.GetNamedItem("Name").FirstChild.InnerText.Equals(xmlName))
                {
                    node = nodes[counter];
                    found_node = true;
                }
            }
            if (node == null)
            {
                return new List<string>();
            }

            List<string> comboBox_list = new List<string>();
            foreach (XmlNode enum_node in node.SelectNodes("Symbol"))
            {
                if (isSymbol)
                {
                    XmlNode enum_name_node = enum_node.Attributes.GetNamedItem("GTolSymbol");
                    comboBox_list.Add(enum_name_node.FirstChild.InnerText);
                }
                else
                {
                    comboBox_list.Add(enum_node.InnerText);
                }
            }
            return comboBox_list;
        }

        #region Report Methods
        /// <summary>
        /// Returns an empty string and 2 when there is no behavior. Otherwise it builds a
        /// single-column table 190 wide minus 5 per nesting level (offsetLevel 2 gives 180). The
        /// rows are the balloon label, the type/result/remarks block and the
        /// location/equipment/appearance block. tempNoBalloons is 2 at first level and 5 below it.
        /// </summary>
        internal override string WriteReportEntry(string balloonPrefix, ref Report rep, int noBallons, out int tempNoBalloons, int repIndex, int offsetLevel)
        {
            if (mType == null)
            {
                tempNoBalloons = 2;
                return string.Empty;
            }

            tempNoBalloons = IsInFirstLevel ? 2 : 5;

            string[] his_nor = { };
            int[] pd_size = { 190 - 5 * offsetLevel };

            List<string[]> rows_data = new List<string[]>();
            List<int[]> rows_pattern = new List<int[]>();

            string balloon_name = IGManager.Strings.GetString("Report_InspectionReqString", IGManager.Culture) + ":";
            // Top-level items, or a negative repIndex, use their own balloon. Otherwise the label
            // is prefix + "." + repIndex, so prefix "3" with repIndex 2 reads "3.2", and an empty
            // prefix gives just "2".
            if (IsInFirstLevel || repIndex < 0)
            {
                balloon_name += Ballon;
            }
            else
            {
                if (!balloonPrefix.Equals(string.Empty))
                {
                    balloon_name = balloon_name + balloonPrefix + ".";
                }
                balloon_name += repIndex + String.Empty;
            }
            rows_data.Add(new string[] { balloon_name });
            rows_pattern.Add(new int[] { 2 });

            int resultsBalloons;
            // noBallons is passed through as the result index for the report lookup.
            string resultOut = GetResultsOut(rep, noBallons, out resultsBalloons);
            int typeBalloons;
            string tmp_text = GetTypeString(resultOut, out typeBalloons);
            rows_data.Add(new string[] { tmp_text });
            rows_pattern.Add(new int[] { typeBalloons });

            tmp_text = ReqCellXML();
            rows_data.Add(new string[] { tmp_text });
            rows_pattern.Add(new int[] { 0 });

            return XmlFoGenerator.table(his_nor, pd_size, rows_data, rows_pattern, 1);
        }

        /// <summary>
        /// Builds a two-column table, 126 + 64 = 190 wide, with the result and the out-of-range
        /// flag. With no report or no stored result, the labels are printed without values.
        /// tempNumBallons is 0 on both paths.
        /// </summary>
        private string GetResultsOut(Report rep, int repIndex, out int tempNumBallons)
        {
            string[] values = { };
            int[] size = { 126, 64 };
            List<string[]> rows_data = new List<string[]>();
            List<int[]> rows_pattern = new List<int[]>();

            // With no report, or no result for this index, dim_result is null and the first branch
            // is used.
            Report.DimResult dim_result = rep == null ? null : rep.GetResult(mId, repIndex);
            if (dim_result == null)
            {
                rows_data.Add(new string[]{
                        IGManager.Strings.GetString("Report_Result", IGManager.Culture) + StringResolver.DecodeString(-1831805914),
                        IGManager.Strings.GetString("Report_Outofrange", IGManager.Culture) + StringResolver.DecodeString(-1831805914) });
                rows_pattern.Add(new int[] { 2, 2 });
                tempNumBallons = 0;
                return XmlFoGenerator.table(values, size, rows_data, rows_pattern, 0);
            }
            else
            {
                rows_data.Add(new string[]{
                        IGManager.Strings.GetString("Report_Result", IGManager.Culture) +
                        ":" + dim_result.result,
                        IGManager.Strings.GetString("Report_Outofrange", IGManager.Culture) +
                        ":" + dim_result.outOfRange });
                rows_pattern.Add(new int[] { 2, 2 });
                tempNumBallons = 0;
                return XmlFoGenerator.table(values, size, rows_data, rows_pattern, 0);
            }

        }

        /// <summary>
        /// The type title goes through CheckAndAddType with the family names, so an RTF title whose
        /// plain text is just a family name is dropped. Surface behaviors lose a fixed-length
        /// leading part of their display text, and the rest is wrapped in fixed markup. Other
        /// behaviors have their display text converted per font run. When the behavior has
        /// additional text, the type cell becomes a nested 95/95 table with pattern 0. The outer
        /// 190-wide table adds the results block and the remarks when they are not empty. The out
        /// value is always 0 on return.
        /// </summary>
        private string GetTypeString(string resultOut, out int tempNumBallons)
        {
            List<string> specialTypeNames = new List<string>()
                {
                    StringResolver.DecodeString(-1831815782),
                    StringResolver.DecodeString(-1831816210),
                    StringResolver.DecodeString(-1831816222),
                    StringResolver.DecodeString(-1831815800),
                    StringResolver.DecodeString(-1831816237),
                    StringResolver.DecodeString(-1831816253),
                    StringResolver.DecodeString(-1831815746)
                };
            string typeTitle = CheckAndAddType(mReqTypeString, specialTypeNames);
            string typeString = mType.BuildDisplayText(mReqTypeString);
            string requirement = string.Empty;

            if (mType.GetType().Equals(typeof(SurfaceBehavior)) && !typeString.Equals(string.Empty))
            {
                // Requires the surface display text to be at least as long as the removed part, or
                // Remove throws.
                typeString = typeString.Remove(0, StringResolver.DecodeString(-1831799621).Length);
                requirement = StringResolver.DecodeString(-1831805744) + typeString + StringResolver.DecodeString(-1831805709);
            }
            else
            {
                requirement = CheckAndAddType(typeString, new List<string>());
            }

            string typeCell = IGManager.Strings.GetString(StringResolver.DecodeString(-1831804625), IGManager.Culture) + ":";
            // Produces label:title:requirement, with the title segment omitted when it is empty.
            typeCell += typeTitle.Equals(string.Empty) ? string.Empty : typeTitle + ":";
            typeCell += requirement;
            tempNumBallons = 2;

            if (!mType.GetAdditionalText().Equals(string.Empty))
            {
                string additionalText = IGManager.Strings.GetString(StringResolver.DecodeString(-1831803162), IGManager.Culture) + ":" + mType.GetAdditionalText();
                string[] his_nor = { };
                int[] pd_size = { 95, 95 };

                List<string[]> rows_data = new List<string[]>();
                List<int[]> rows_pattern = new List<int[]>();
                rows_data.Add(new string[] { typeCell, additionalText });
                rows_pattern.Add(new int[] { 2, 2 });
                tempNumBallons = 0;
                typeCell = XmlFoGenerator.table(his_nor, pd_size, rows_data, rows_pattern, 0);
            }

            string[] nhis_nor = { };
            int[] npd_size = { 190 };

            List<string[]> nrows_data = new List<string[]>();
            List<int[]> nrows_pattern = new List<int[]>();
            nrows_data.Add(new string[] { typeCell });
            nrows_pattern.Add(new int[] { tempNumBallons });
            // The earlier value is used only as the type row's pattern; the caller always receives
            // 0.
            tempNumBallons = 0;

            if (!resultOut.Equals(string.Empty))
            {
                nrows_data.Add(new string[] { resultOut });
                nrows_pattern.Add(new int[] { 0 });
            }

            int remarksBalloons;
            string measurmentRemarks = GetRemarksString(out remarksBalloons);
            if (!measurmentRemarks.Equals(string.Empty))
            {
                nrows_data.Add(new string[] { measurmentRemarks });
                nrows_pattern.Add(new int[] { remarksBalloons });
            }

            return XmlFoGenerator.table(nhis_nor, npd_size, nrows_data, nrows_pattern, 0);
        }

        /// <summary>
        /// Always returns a non-empty string: the label plus a fixed suffix, wrapped together with
        /// the remarks when there are any. remarksBalloons is always 2.
        /// </summary>
        private string GetRemarksString(out int remarksBalloons)
        {
            remarksBalloons = 2;
            string remarks = IGManager.Strings.GetString("Report_Remarks", IGManager.Culture) + StringResolver.DecodeString(-1831805724);
            if (!Remarks.Equals(string.Empty))
            {
                remarks = StringResolver.DecodeString(-1831805112) + Remarks + StringResolver.DecodeString(-1831805066) + remarks + StringResolver.DecodeString(-1831805087);
            }

            return remarks;
        }

        /// <summary>
        /// Null gives an empty string, and plain text is returned unchanged. RTF is loaded into a
        /// RichTextBox. If its plain text is in the given list, an empty string is returned;
        /// otherwise each font run is emitted as its text wrapped in fixed markup that carries the
        /// run's font value. An empty list means no RTF value is dropped.
        /// </summary>
        private string CheckAndAddType(string typeString, List<string> specialTypeStringPatterns)
        {
            if (typeString == null)
            {
                return string.Empty;
            }

            if (!RtfHelpers.IsRtfText(typeString))
            {
                return typeString;
            }

            RichTextBox tmpRich = new RichTextBox();
            tmpRich.Rtf = typeString;
            if (specialTypeStringPatterns.Contains(tmpRich.Text))
            {
                return string.Empty;
            }

            List<KeyValuePair<string, string>> res = RtfHelpers.GetFontRuns(ref tmpRich);

            string returnValue = string.Empty;
            foreach (var result in res)
            {
                string t = result.Key;
                string prefix = result.Value;
                returnValue = returnValue + StringResolver.DecodeString(-1831805168) + prefix + StringResolver.DecodeString(-1831805135) + t + StringResolver.DecodeString(-1831805144);
            }

            return returnValue;
        }
        /// <summary>
        /// Builds a three-column row, 63 + 63 + 64 = 190 wide, holding location, equipment and
        /// appearance. The location follows the LocX/LocY rule, so LocX "B" with LocY 0 still
        /// prints "B - 0". The equipment resolves the same way as GetEquipmentString, and a
        /// placeholder is shown when it or the appearance is missing.
        /// </summary>
        private string ReqCellXML()
        {
            string[] values = { };
            int[] size = { 63, 63, 64 };
            List<string[]> rows_data = new List<string[]>();
            List<int[]> rows_pattern = new List<int[]>();
            string equipmentNameString = IGManager.Strings.GetString("Report_LocXLocY", IGManager.Culture) + ":";
            if (!mLocX.Equals(string.Empty) || mLocY != 0)
            {
                string line = mLocX + (mLocX.Equals(string.Empty) ? string.Empty : " - ") + mLocY;
                equipmentNameString = equipmentNameString + line;
            }
            else
            {
                equipmentNameString = equipmentNameString + StringResolver.DecodeString(-1831804971);
            }
            string tmp_equipName = mEquipment;

            if (mEquipment == null || mEquipment.Equals(string.Empty))
            {
                Equipment equip = null;
                GetMeasurmentTypeFromEquipment(ref mReqTypeString, ref equip);
                if (equip != null)
                {
                    tmp_equipName = equip.EquipmentFullString;
                }
            }

            string tmp_equipStr = string.Empty;
            if (tmp_equipName != null && !tmp_equipName.Equals(string.Empty))
            {
                string[] splitter = { "|" };
                // Requires at least three "|" separated parts after the outer characters are
                // removed. For example, a middle of "Caliper|Gage1|true" yields "Gage1"; a flag
                // that does not parse counts as false and yields "Caliper".
                string[] tmp_ary = tmp_equipName.Substring(1, tmp_equipName.Length - 2).Split(splitter, StringSplitOptions.None);
                bool isGage; if (!bool.TryParse(tmp_ary[2], out isGage)) { isGage = false; }

                tmp_equipStr = isGage ? tmp_ary[1] : tmp_ary[0];
            }

            string equipString = IGManager.Strings.GetString("Report_Equipment", IGManager.Culture) + ":"
                + ((tmp_equipStr.Equals(string.Empty)) ? StringResolver.DecodeString(-1831804932) : tmp_equipStr);
            string appearanceString = IGManager.Strings.GetString("Report_Appearance", IGManager.Culture) + ":"
                + (mAppearance < 1 ? StringResolver.DecodeString(-1831804932) : mAppearance + String.Empty);

            rows_data.Add(new string[] { equipmentNameString, equipString, appearanceString });
            rows_pattern.Add(new int[] { 2, 2, 2 });

            return XmlFoGenerator.table(values, size, rows_data, rows_pattern, 0);
        }

        /// <summary>
        /// Appends one seven-cell row to the caller's table: balloon, location, requirement,
        /// result, equipment, remarks and out-of-range marker, every cell with pattern 2. It adds
        /// nothing when there is no behavior. Surface requirements embed subIndex in their markup;
        /// other requirements are prefixed by the type title unless that title was dropped as a
        /// plain family name.
        /// </summary>
        internal override void WriteReportTables(string balloonPrefix, ref Report rep, int searchedIndex, ref List<string[]> rowsData, ref List<int[]> rowsPattern, int repIndex, int subIndex)
        {
            if (mType == null)
            {
                return;
            }

            string balloonFull = GetBalloonName(repIndex, balloonPrefix);

            string location = string.Empty;
            if (!mLocX.Equals(string.Empty) || mLocY != 0)
            {
                location = mLocX + (mLocX.Equals(string.Empty) ? string.Empty : " - ") + mLocY;
            }

            List<string> specialTypeNames = new List<string>()
                {
                    StringResolver.DecodeString(-1831815782),
                    StringResolver.DecodeString(-1831816210),
                    StringResolver.DecodeString(-1831816222),
                    StringResolver.DecodeString(-1831815800),
                    StringResolver.DecodeString(-1831816237),
                    StringResolver.DecodeString(-1831816253),
                    StringResolver.DecodeString(-1831815746)
                };
            string typeTitle = CheckAndAddType(mReqTypeString, specialTypeNames);
            string requirement = string.Empty;
            string typeString = mType.BuildDisplayText(mReqTypeString);
            if (mType.GetType().Equals(typeof(SurfaceBehavior)) && !typeString.Equals(string.Empty))
            {
                typeString = typeString.Remove(0, StringResolver.DecodeString(-1831799621).Length);
                requirement = StringResolver.DecodeString(-1831805744) + typeString + StringResolver.DecodeString(-1831804960) + subIndex + StringResolver.DecodeString(-1831805048);
            }
            else
            {
                requirement = CheckAndAddType(typeString, new List<string>());
                requirement = (typeTitle.Equals(string.Empty) ? string.Empty : typeTitle + ":") + requirement;
            }

            // The result is looked up by searchedIndex. With no report or no stored result, both
            // the result and the out-of-range cells stay empty.
            Report.DimResult dim_result = rep == null ? null : rep.GetResult(mId, searchedIndex);
            string result = dim_result == null ? string.Empty : dim_result.result + String.Empty;
            string resultsOut = string.Empty;
            if (dim_result != null)
            {
                resultsOut = dim_result.outOfRange ? StringResolver.DecodeString(-1831824493) : string.Empty;
            }

            string measurmentEquipment = GetEquipmentString();

            string[] row = new string[] { balloonFull, location, requirement, result, measurmentEquipment, mRemarks, resultsOut };
            rowsData.Add(row);
            int[] pattern = new int[row.Length];
            for (int counter = 0; counter < pattern.Length; counter++)
            {
                pattern[counter] = 2;
            }
            rowsPattern.Add(pattern);
        }
        #endregion

        /// <summary>
        /// Builds a two-column grid with ten fixed property rows and then lets the behavior append
        /// its own rows for the current type name. LocY and appearance values of 0 or less are
        /// shown as empty cells.
        /// </summary>
        internal DataGridView CreateInfoGrid()
        {
            DataGridView grid = new DataGridView();
            DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn();
            DescriptionColumn valueColumn = new DescriptionColumn();
            grid.Columns.AddRange(new DataGridViewColumn[] { nameColumn, valueColumn });
            grid.Name = StringResolver.DecodeString(-1831804996);
            grid.RowHeadersVisible = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToOrderColumns = false;
            grid.AllowUserToResizeRows = false;
            nameColumn.HeaderText = IGManager.Strings.GetString(StringResolver.DecodeString(-1831805006), IGManager.Culture);
            nameColumn.Name = StringResolver.DecodeString(-1831805356);
            valueColumn.HeaderText = IGManager.Strings.GetString(StringResolver.DecodeString(-1831805371), IGManager.Culture);
            valueColumn.Name = StringResolver.DecodeString(-1831805331);
            valueColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            grid.Rows.Clear();

            string equipment = GetEquipmentString();

            string[][] rows = new string[][]
            {
                new string[] { IGManager.Strings.GetString(StringResolver.DecodeString(-1831805342), IGManager.Culture), mUserName },
                new string[] { IGManager.Strings.GetString(StringResolver.DecodeString(-1831805436), IGManager.Culture), mSheet },
                new string[] { IGManager.Strings.GetString(StringResolver.DecodeString(-1831805395), IGManager.Culture), mView },
                new string[] { IGManager.Strings.GetString(StringResolver.DecodeString(-1831805221), IGManager.Culture), swName },
                new string[] { IGManager.Strings.GetString(StringResolver.DecodeString(-1831805245), IGManager.Culture), mRemarks },
                new string[] { IGManager.Strings.GetString(StringResolver.DecodeString(-1831805206), IGManager.Culture), mLocX },
                new string[] { IGManager.Strings.GetString(StringResolver.DecodeString(-1831805296), IGManager.Culture), mLocY <= 0 ? string.Empty : mLocY + String.Empty },
                new string[] { IGManager.Strings.GetString(StringResolver.DecodeString(-1831805250), IGManager.Culture), equipment },
                new string[] { IGManager.Strings.GetString(StringResolver.DecodeString(-1831805270), IGManager.Culture), mAppearance <= 0 ? string.Empty : mAppearance + String.Empty },
                new string[] { IGManager.Strings.GetString(StringResolver.DecodeString(-1831806639), IGManager.Culture), mReqTypeString }
            };
            foreach (string[] row in rows)
            {
                grid.Rows.Add(row);
            }

            if (mType != null)
            {
                mType.FillGrid(ref grid, mReqTypeString);
            }

            return grid;
        }

        /// <summary>
        /// Does nothing when both the display text and the type name are empty. Otherwise it adds
        /// template replacements for the balloon, the type, the behavior's own fields, equipment,
        /// location (only when set), remarks, result and the out-of-range flag. The behavior may
        /// advance repIndex through the ref parameter, so the fields after it use the updated row.
        /// </summary>
        internal void AppendReportSection(int index, string balloonPrefix, bool addTitle, int searchedMid, ref int repIndex, ref SortedList<string, List<string>> TextReplacments, ref SortedList<string, string[]> ImageReplacments, ref Report rep)
        {
            string reqCellString = ReqCellStr;

            if (reqCellString.Trim().Equals(string.Empty))
            {
                if (mReqTypeString == null || mReqTypeString.Equals(string.Empty))
                {
                    return;
                }
            }

            string balloonFull = GetBalloonName(index, balloonPrefix);
            ReportTemplate.AddExcelFieldRows(repIndex, balloonFull, StringResolver.DecodeString(-1831816420), ref ImageReplacments, ref TextReplacments);
            ReportTemplate.AddExcelFieldRows(repIndex, mReqTypeString, "Type", ref ImageReplacments, ref TextReplacments);

            mType.AddReportFields(mReqTypeString, ref repIndex, ref TextReplacments, ref ImageReplacments);

            string measurmentEquipment = GetEquipmentString();
            ReportTemplate.AddExcelFieldRows(repIndex, measurmentEquipment, StringResolver.DecodeString(-1831828543), ref ImageReplacments, ref TextReplacments);

            if (!mLocX.Equals(string.Empty) || mLocY != 0)
            {
                ReportTemplate.AddExcelFieldRows(repIndex, mLocX, "LocX", ref ImageReplacments, ref TextReplacments);
                ReportTemplate.AddExcelFieldRows(repIndex, mLocY + String.Empty, "LocY", ref ImageReplacments, ref TextReplacments);
                // The combined location field is plain concatenation, so LocX "B" with LocY 3
                // gives "B3".
                ReportTemplate.AddExcelFieldRows(repIndex, mLocX + mLocY, StringResolver.DecodeString(-1831806593), ref ImageReplacments, ref TextReplacments);
            }

            ReportTemplate.AddExcelFieldRows(repIndex, mRemarks, StringResolver.DecodeString(-1831828577), ref ImageReplacments, ref TextReplacments);
            Report.DimResult dim_result = rep == null ? null : rep.GetResult(mId, searchedMid);
            string result = dim_result == null ? string.Empty : dim_result.result + String.Empty;
            // The flag is written with bool's text form, "True" or "False", and stays empty when
            // no result exists.
            string results = dim_result == null ? string.Empty : dim_result.outOfRange + String.Empty;

            ReportTemplate.AddExcelFieldRows(repIndex, result, StringResolver.DecodeString(-1831828595), ref ImageReplacments, ref TextReplacments);
            ReportTemplate.AddExcelFieldRows(repIndex, results, StringResolver.DecodeString(-1831828608), ref ImageReplacments, ref TextReplacments);

        }

        /// <summary>
        /// Returns null under the same empty check as AppendReportSection. Otherwise it returns
        /// seven cells in the same order as WriteReportTables. For non-surface behaviors whose type
        /// name is not found by the family-name lookup, the requirement cell becomes an RTF string
        /// of the type name followed by ":" and the display text. The display text is pasted as RTF
        /// when it is RTF, or else appended as plain text in the control's default font.
        /// </summary>
        internal string[] BuildReportRow(ref Report rep, int index, string balloonPrefix, bool addTitle, int searchedIndex)
        {
            string reqCellString = ReqCellStr;

            if (reqCellString.Trim().Equals(string.Empty))
            {
                if (mReqTypeString == null || mReqTypeString.Equals(string.Empty))
                {
                    return null;
                }
            }

            if (!mType.GetType().Equals(typeof(SurfaceBehavior)))
            {
                List<string> MFamiliesToSearchForCegRefTypes = new List<string>()
                {
                    StringResolver.DecodeString(-1831815782),
                    StringResolver.DecodeString(-1831816210),
                    StringResolver.DecodeString(-1831816222),
                    StringResolver.DecodeString(-1831815800),
                    StringResolver.DecodeString(-1831816237),
                    StringResolver.DecodeString(-1831816253),
                    StringResolver.DecodeString(-1831815746)
                };

                if (!RtfHelpers.FindMeasurementDefinition(ref MFamiliesToSearchForCegRefTypes, ref mReqTypeString))
                {
                    RichTextBox tmpRich = new RichTextBox();
                    Font def_font = tmpRich.Font;
                    if (RtfHelpers.IsRtfText(mReqTypeString))
                    {
                        tmpRich.Rtf = mReqTypeString;
                    }
                    else
                    {
                        tmpRich.Text = mReqTypeString;
                    }

                    if (!reqCellString.Equals(string.Empty) && RtfHelpers.IsRtfText(reqCellString))
                    {
                        tmpRich.AppendText(":");
                        tmpRich.Select(tmpRich.Text.Length - 1, 0);
                        tmpRich.SelectedRtf = reqCellString;
                    }
                    else if (!reqCellString.Equals(string.Empty))
                    {
                        string tmp_str = ":" + reqCellString;
                        tmpRich.AppendText(tmp_str);
                        tmpRich.Select(tmpRich.Text.Length - tmp_str.Length, tmp_str.Length);
                        tmpRich.SelectionFont = def_font;
                    }

                    // The requirement cell is replaced by the combined RTF, and the control is
                    // disposed once that string has been taken.
                    reqCellString = tmpRich.Rtf;
                    tmpRich.Dispose();
                }
            }

            Report.DimResult dim_result = rep == null ? null : rep.GetResult(mId, searchedIndex);

            string balloonFull = GetBalloonName(index, balloonPrefix);
            string measurmentRequirement = reqCellString;

            string equipmentFull = string.Empty;
            if (!mLocX.Equals(string.Empty) || mLocY != 0)
            {
                equipmentFull = mLocX + (mLocX.Equals(string.Empty) ? string.Empty : " - ") + mLocY;
            }

            string results = dim_result == null ? string.Empty : dim_result.result + String.Empty;
            string resultsOut = string.Empty;
            if (dim_result != null)
            {
                resultsOut = dim_result.outOfRange ? StringResolver.DecodeString(-1831824493) : string.Empty;
            }

            string measurmentEquipment = GetEquipmentString();

            return new string[] { balloonFull, equipmentFull, measurmentRequirement, results, measurmentEquipment, mRemarks, resultsOut };
        }

        /// <summary>
        /// Returns null under the same empty check. Otherwise it returns a fixed-layout row whose
        /// slot numbers come from the declaration order below: iBalloonNumber is 0, iResultOut is
        /// 15, and the array holds 16 entries. Inserting a slot means adding a line in the right
        /// place, since every later index shifts by one.
        /// </summary>
        internal string[] BuildReportRowIndexed(ref Report rep, int index, string balloonPrefix, bool addTitle, int searchedIndex)
        {
            string reqCellString = ReqCellStr;

            if (reqCellString.Trim().Equals(string.Empty))
            {
                if (mReqTypeString == null || mReqTypeString.Equals(string.Empty))
                {
                    return null;
                }
            }

            int lNum = 0;
            int iBalloonNumber = lNum++;
            int iBalloonNotes = lNum++;
            int iMeasType = lNum++;
            int iTolPositive = lNum++;
            int iTolNegative = lNum++;
            int iLocDesigned = lNum++;
            int iLocMeasured = lNum++;
            int iMeasTypeFull = lNum++;
            int iLocDeviated = lNum++;
            int iTolDesigned = lNum++;
            int iMeasProtocol = lNum++;
            int iLocXCoord = lNum++;
            int iLocYCoord = lNum++;
            int iRemarks = lNum++;
            int iResult = lNum++;
            int iResultOut = lNum++;

            string[] retValues = new string[lNum];
            // Every slot starts empty so that fields the behavior or location logic skips are
            // blank rather than null.
            for (int counter = 0; counter < retValues.Length; counter++)
            {
                retValues[counter] = string.Empty;
            }

            string balloonFull = GetBalloonName(index, balloonPrefix);

            retValues[iBalloonNumber] = balloonFull;
            retValues[iBalloonNotes] = mReqTypeString;
            // The behavior fills eight slots in place through ref array elements.
            mType.ReadReportFields(mReqTypeString, ref retValues[iMeasType], ref retValues[iLocDesigned], ref retValues[iLocMeasured], ref retValues[iMeasTypeFull], ref retValues[iLocDeviated],
                ref retValues[iTolDesigned], ref retValues[iTolPositive], ref retValues[iTolNegative]);

            retValues[iMeasProtocol] = GetEquipmentString();
            if (!mLocX.Equals(string.Empty) || mLocY != 0)
            {
                retValues[iLocXCoord] = mLocX;
                retValues[iLocYCoord] = mLocY + String.Empty;
            }

            retValues[iRemarks] = mRemarks;

            Report.DimResult dim_result = rep == null ? null : rep.GetResult(mId, searchedIndex);
            retValues[iResult] = dim_result == null ? string.Empty : dim_result.result + String.Empty;
            retValues[iResultOut] = dim_result == null ? string.Empty : dim_result.outOfRange + String.Empty;

            return retValues;
        }

        /// <summary>
        /// Uses the stored equipment, falling back to the definition's default equipment, and picks
        /// the gage or non-gage name under the same "|" format and three-part requirement as
        /// ReqCellXML. It returns an empty string when neither source has a value.
        /// </summary>
        private string GetEquipmentString()
        {
            string equipName = mEquipment;
            if (mEquipment == null || mEquipment.Equals(string.Empty))
            {
                Equipment equip = null;
                GetMeasurmentTypeFromEquipment(ref mReqTypeString, ref equip);
                if (equip != null)
                {
                    equipName = equip.EquipmentFullString;
                }
            }

            string returnValue = string.Empty;
            if (equipName != null && !equipName.Equals(string.Empty))
            {
                string[] splitter = { "|" };
                string[] values = equipName.Substring(1, equipName.Length - 2).Split(splitter, StringSplitOptions.None);
                bool is_gage;
                if (!bool.TryParse(values[2], out is_gage))
                {
                    is_gage = false;
                }
                returnValue = is_gage ? values[1] : values[0];
            }

            return returnValue;
        }

        #region Static Methods

        /// <summary>
        /// Top-level items use their own balloon. A negative index is negated, so prefix "4" with
        /// index -2 gives "4.2". A non-negative index gives prefix.index, and when the item has a
        /// drawing object name, that object's balloon is appended inside fixed markers. An empty
        /// prefix leaves out the dot.
        /// </summary>
        private string GetBalloonName(int index, string balloonPrefix)
        {
            string balloonFull = string.Empty;
            if (IsInFirstLevel)
            {
                balloonFull = Ballon + String.Empty;
            }
            else if (index < 0)
            {
                balloonFull = balloonPrefix + (balloonPrefix.Equals(string.Empty) ? string.Empty : ".") + (-index);
            }
            else
            {
                balloonFull = balloonPrefix + (balloonPrefix.Equals(string.Empty) ? string.Empty : ".") + index;
                if (!swName.Trim().Equals(string.Empty))
                {
                    balloonFull = balloonFull + StringResolver.DecodeString(-1831804946) + ReportProjectManager.DrawingObjects[swName].Ballon + StringResolver.DecodeString(-1831807288);
                }
            }

            return balloonFull;
        }
        /// <summary>
        /// Builds a list label. Top-level items read "&lt;balloon&gt; - In First Level", a negative
        /// index such as -2 reads "2 - In First Level", and other items read "3.&lt;drawing
        /// balloon&gt;.:". A user name returns plain text at once, and so does an item without a
        /// behavior. Otherwise the result is RTF holding the type name and the behavior's range
        /// text, so callers receive either plain text or RTF.
        /// </summary>
        internal override string GetBalloonName(int indexToSearchFor)
        {
            string balloonFull = string.Empty;
            if (IsInFirstLevel)
            {
                balloonFull = Ballon + " - In First Level";
            }
            else if (indexToSearchFor < 0)
            {
                balloonFull = (-indexToSearchFor) + " - In First Level";
            }
            else
            {
                balloonFull = indexToSearchFor + ".";
                if (!swName.Trim().Equals(string.Empty))
                {
                    balloonFull = balloonFull + ReportProjectManager.DrawingObjects[swName].Ballon + ".";
                }
                balloonFull += ":";
            }

            if (!mUserName.Trim().Equals(string.Empty))
            {
                return balloonFull + mUserName;
            }

            if (mType == null)
            {
                return balloonFull;
            }

            RichTextBox tmpRich = new RichTextBox();
            tmpRich.Multiline = false;
            tmpRich.WordWrap = true;

            tmpRich.AppendText(balloonFull + " Measurement type: ");
            if (RtfHelpers.IsRtfText(mReqTypeString))
            {
                tmpRich.Select(tmpRich.Text.Length - 1, 0);
                tmpRich.SelectedRtf = mReqTypeString;
            }
            else
            {
                tmpRich.AppendText(mReqTypeString);
            }

            var tmp_list_of_strings = mType.GetRangeText();
            if (!RtfHelpers.IsRtfText(tmp_list_of_strings))
            {
                tmpRich.AppendText(StringResolver.DecodeString(-1831806620) + tmp_list_of_strings + StringResolver.DecodeString(-1831806690));
            }
            else
            {
                // RTF range text is pasted at the end, and the default font is restored at the end
                // so the closing text is not formatted like the pasted run.
                Font def_font = tmpRich.Font;
                tmpRich.AppendText(StringResolver.DecodeString(-1831806704));
                tmpRich.Select(tmpRich.Text.Length, 0);
                tmpRich.SelectedRtf = tmp_list_of_strings;
                tmpRich.Select(tmpRich.Text.Length, 0);
                tmpRich.SelectionFont = def_font;
                tmpRich.AppendText(StringResolver.DecodeString(-1831807288));
            }
            string returnValue = tmpRich.Rtf;
            tmpRich.Dispose();

            return returnValue;
        }
        #endregion

        #region Control Methods
        /// <summary>
        /// An approved item gets the behavior's ordinary control. An item linked to another
        /// MeasurmentData gets a comparison control that also receives the linked item's behavior.
        /// Any other link gets the ordinary control with its final flag set to true. The behavior
        /// must be set.
        /// </summary>
        internal Control CreateBehaviorControl(MeasurmentDefinitionObject mdo, List<string> symbolList, List<string> tolStrList, bool isReadonly)
        {
            Control measurment_type = null;
            if (CheckValid())
            {
                measurment_type = mType.CreateControl(symbolList, mReqTypeString, tolStrList, isReadonly, false);
            }
            else if (mLinkedMD.GetType().Equals(typeof(MeasurmentData)))
            {
                measurment_type = mType.CreateControlFor(symbolList, mReqTypeString, tolStrList, ((MeasurmentData)mLinkedMD).mType, isReadonly);
            }
            else
            {
                measurment_type = mType.CreateControl(symbolList, mReqTypeString, tolStrList, isReadonly, true);
            }

            return measurment_type;
        }

        internal override TreeNode GetTreeNode(ref int node_num, int index, int searchedMid, ref int searchedNodeNum)
        {
            bool is_approved = CheckValid();
            return GetMeasurmentTreeNode(ref node_num, index, searchedMid, ref searchedNodeNum, ref is_approved);
        }

        /// <summary>
        /// The incoming is_approved value is always overwritten with the current approval state
        /// before the base builds the node.
        /// </summary>
        public override TreeNode GetMeasurmentTreeNode(ref int node_num, int index, int searchedMid, ref int searchedNodeNum, ref bool is_approved)
        {
            is_approved = CheckValid();
            return base.GetMeasurmentTreeNode(ref node_num, index, searchedMid, ref searchedNodeNum, ref is_approved);
        }

        /// <summary>
        /// A behavior control is built only when a behavior exists and its type name matches a
        /// definition. For the family tested here, the definition's Other value names the resource
        /// class, and the symbol list comes from the threads resource, because the isSymbol
        /// argument is true in that branch. Other families get an empty symbol list plus the
        /// tolerance strings. The equipment shown falls back to the definition's default equipment,
        /// the control is locked when read-only, and its events are wired back to this item.
        /// </summary>
        public override Control GetMeasurmentInfoControl(ref List<Equipment> equipList, List<string> tolStrList, bool isLocPart, bool isReadonly)
        {
            Control measurment_type = null;
            if (mType != null)
            {
                MeasurmentDefinitionObject mdo = RtfHelpers.FindMeasurementDefinition(ref ReportProjectManager.MeasurementDefinitions, ref mReqTypeString);
                if (mdo != null && mdo.Family.Equals(StringResolver.DecodeString(-1831815746)))
                {
                    string other = ((MeasurmentTypeDefintion)mdo).Other;
                    List<string> list = GetGeometricalSymbols(other, mdo.Family.Equals(StringResolver.DecodeString(-1831815746)));
                    measurment_type = CreateBehaviorControl(null, list, null, isReadonly);
                }
                else if (mdo != null)
                {
                    List<string> list = new List<string>();
                    measurment_type = CreateBehaviorControl(null, list, tolStrList, isReadonly);
                }
            }
            string equipName = mEquipment;
            if (mEquipment == null || mEquipment.Equals(string.Empty))
            {
                Equipment equip = null;
                GetMeasurmentTypeFromEquipment(ref mReqTypeString, ref equip);
                if (equip != null)
                {
                    equipName = equip.EquipmentFullString;
                }
            }

            MeasurementUserControl genInfo = new MeasurementUserControl(mId, mLocX, mLocY, equipName, mAppearance,
                mReqTypeString, measurment_type, ref equipList, ref ReportProjectManager.MeasurementDefinitions, swName, mUserName, IsInFirstLevel, isLocPart, CheckValid());
            if (isReadonly)
            {
                genInfo.LockControls();
            }

            SelBaseListBtn_Init(genInfo);
            return (Control)genInfo;
        }

        /// <summary>
        /// Each value event writes the control's value into the matching field and raises change
        /// code 0. The approve button clears the link and raises code 2. The view-previous button
        /// returns the linked item's info control.
        /// </summary>
        private void SelBaseListBtn_Init(MeasurementUserControl genInfo)
        {
            genInfo.LocX_Changed += new EventHandler(GenInfo_LocXChanged);
            genInfo.LocY_Changed += new EventHandler(GenInfo_LocYChanged);
            genInfo.Equipment_Changed += new EventHandler(GenInfo_EquipmentChanged);
            genInfo.Appearance_Changed += new EventHandler(GenInfo_AppearanceChanged);
            genInfo.ApprovedButton_Clicked += new MeasurementUserControlEventHandler(GenInfo_ApproveButton);
            genInfo.ViewPrevInfo_Clicked += new MeasurementUserControlEventHandler(GenInfo_ViewPrevInfo);
        }
        /// <summary>
        /// Only valid while a link exists. When the link is a MeasurmentData, its stored equipment
        /// becomes the only equipment option offered in the returned control.
        /// </summary>
        private object GenInfo_ViewPrevInfo(object sender, int noPara, object para)
        {
            List<Equipment> comboBox_list = new List<Equipment>();
            if (mLinkedMD.GetType().Equals(typeof(MeasurmentData)))
            {
                string t = ((MeasurmentData)mLinkedMD).mEquipment;
                comboBox_list.Add(new Equipment(t));
            }
            Control info_cntrl = mLinkedMD.GetMeasurmentInfoControl(ref comboBox_list, true);

            return info_cntrl;
        }
        private object GenInfo_ApproveButton(object sender, int noPara, object para)
        {
            // Clearing the link is what makes CheckValid return true; the item is approved before
            // listeners are told.
            DeleteLinkedMD();
            IGManager.RaiseItemChanged(this, new KeyValuePair<int, int>(mId, 2));
            return null;
        }
        private void GenInfo_AppearanceChanged(object sender, EventArgs e)
        {
            mAppearance = ((MeasurementUserControl)sender).Appearance;
            IGManager.RaiseItemChanged(this, new KeyValuePair<int, int>(mId, 0));
        }
        private void GenInfo_EquipmentChanged(object sender, EventArgs e)
        {
            // Stores the full equipment string, the same format that GetEquipmentString later
            // splits on "|".
            mEquipment = ((MeasurementUserControl)sender).Equipment.EquipmentFullString;
            IGManager.RaiseItemChanged(this, new KeyValuePair<int, int>(mId, 0));
        }
        private void GenInfo_LocXChanged(object sender, EventArgs e)
        {
            mLocX = ((MeasurementUserControl)sender).LocX;
            IGManager.RaiseItemChanged(this, new KeyValuePair<int, int>(mId, 0));
        }
        private void GenInfo_LocYChanged(object sender, EventArgs e)
        {
            mLocY = ((MeasurementUserControl)sender).LocY;
            IGManager.RaiseItemChanged(this, new KeyValuePair<int, int>(mId, 0));
        }
        #endregion
        #endregion

        #region For Debug
        public override string ToString()
        {
            return "ID: " + ID + " - Index: " + Index + " - SWName: " + SWName;
        }

        #endregion
        #region On Approve
        /// <summary>
        /// These three checks return true only for one behavior class each (geometric, surface,
        /// datum) and return false when there is no behavior.
        /// </summary>
        internal override bool IsMeasurmentEqual()
        {
            if (mType == null)
            {
                return false;
            }

            return mType.GetType().Equals(typeof(GeometricBehavior));
        }

        internal override bool IsHidden()
        {
            if (mType == null)
            {
                return false;
            }

            return mType.GetType().Equals(typeof(SurfaceBehavior));
        }

        internal override bool IsToleranceEqual()
        {
            if (mType == null)
            {
                return false;
            }

            return mType.GetType().Equals(typeof(DatumBehavior));
        }

        /// <summary>
        /// Approval is defined solely by the absence of a linked object.
        /// </summary>
        internal override bool CheckValid()
        {
            return mLinkedMD == null;
        }

        internal override void DeleteLinkedMD()
        {
            mLinkedMD = null;
        }
        #endregion
        /// <summary>
        /// Same effect as CopySheetAndView, but takes the sheet and view as strings.
        /// </summary>
        internal void SetSheetAndView(string newSheetString, string newViewString)
        {
            mSheet = newSheetString;
            mView = newViewString;
        }

        internal void SetSubDimension(DimentionObject tmpMySelf)
        {
            // Setting a link marks the item unapproved until DeleteLinkedMD or the approve button
            // clears it.
            mLinkedMD = tmpMySelf;
        }
    }
}
