using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;
using TelmeNix.Drawing;
using TelmeNix.Settings.Data_objects;
using System.Windows.Forms;

namespace TelmeNix.Data_objects
{
    /// <summary>
    /// An abstract class containing the properties and methods of all the objects in the report's hierarchy tree.
    /// </summary>
    public abstract class DimentionObject : IComparable
    {
        #region members
        ///<summary>
        /// the type of the object among: first level, inner level, unknown
        ///</summary>
        protected enum LvlType { First, Inner, Unknown };
        ///<summary>
        /// the number of appearances of the object
        ///</summary>
        protected int appearanceCounter;
        ///<summary>
        /// the ballon number linked to the object in the drawing
        ///</summary>
        protected int ballon;
        ///<summary>
        /// the object's type (LvlType enum)
        ///</summary>
        protected LvlType lvlType;
        ///<summary>
        /// the id
        ///</summary>
        protected int mId;
        ///<summary>
        /// the object's index number in the report's list
        ///</summary>
        protected int mIndex;
        ///<summary>
        /// textual information recorded by the client inspector
        ///</summary>
        protected string mRemarks;
        ///<summary>
        /// the name of a linked drawing's sheet.
        ///</summary>
        protected string mSheet;
        ///<summary>
        /// user's name as was provided by the EPS system
        ///</summary>
        protected string mUserName;
        ///<summary>
        /// the name of a linked drawing's view
        ///</summary>
        protected string mView;
        ///<summary>
        /// the SolidWorks' name of the linked drawing's label
        ///</summary>
        protected string swName;
        ///<summary>
        /// flag that tells what is the object's status of appoval
        ///</summary>
        protected bool isInspection;
        #endregion

        #region events

        /// <summary>
        /// Handlers are static, so one subscription covers every object of every derived type; Add
        /// and Remove are synchronized on the type.
        /// </summary>
        private static DimensionObjectFunc changedHandler;

        private static DimensionObjectFunc removedHandler;

        #endregion

        #region method_names
        internal abstract XmlElement ToXmlElement(ref XmlDocument xDoc, int index, bool flag);
        public abstract Control GetMeasurmentInfoControl(ref List<Equipment> equipList,
                                                 List<string> tolStrList, bool isLocPart, bool isReadOnly);
        internal abstract bool CheckValid();
        internal virtual void Refresh() { }
        #endregion

        #region Constructors
        ///<summary>
        ///default constructor
        ///</summary>
        public DimentionObject()
        {
            // Sentinels for "not set": -1 for id, index and balloon, the string "-1" for sheet and
            // view, which WriteXml saves unchanged.
            this.mId = -1;
            this.mIndex = -1;
            this.lvlType = LvlType.Unknown;
            this.mUserName = string.Empty;
            this.mRemarks = string.Empty;
            this.swName = string.Empty;
            this.ballon = -1;
            this.mSheet = "-1";
            this.mView = "-1";
            this.appearanceCounter = 1;
            this.isInspection = false;
        }

        ///<summary>
        ///constructor
        ///</summary>
        ///<param name="id">the unique id</param>
        public DimentionObject(int id)
        {
            this.mId = id;
            this.mIndex = -1;
            this.lvlType = LvlType.Unknown;
            this.mUserName = string.Empty;
            this.mRemarks = string.Empty;
            this.swName = string.Empty;
            this.ballon = -1;
            this.mSheet = "-1";
            this.mView = "-1";
            this.appearanceCounter = 1;
            this.isInspection = false;
        }

        ///<summary>
        ///constructor
        ///</summary>
        ///<param name="mNode">xml node containing information from a report file</param>
        public DimentionObject(XmlNode mNode)
        {

            // Every element is optional; a missing one keeps the field default, which for ints is
            // 0 here, not the -1 of the other constructors, and appCounter becomes 0, not 1.
            XmlNode mIdNode = mNode.SelectSingleNode("mId");
            if (mIdNode != null)
            {
                // int.Parse throws on non-numeric text, unlike the balloon and Inspection fields
                // below, which fall back to defaults.
                this.mId = int.Parse(mIdNode.InnerText.Trim());
            }

            mIdNode = mNode.SelectSingleNode("IndexInReport");
            if (mIdNode != null)
            {
                this.mIndex = int.Parse(mIdNode.InnerText.Trim());
            }

            mIdNode = mNode.SelectSingleNode("appCounter");
            if (mIdNode != null)
            {
                this.appearanceCounter = int.Parse(mIdNode.InnerText.Trim());
            }

            XmlNode mLevelNode = mNode.SelectSingleNode("lvlType");
            this.lvlType = LvlType.Unknown;
            if (mLevelNode != null)
            {
                // Values are the LvlType ordinals written by WriteXml; anything else, including 2,
                // stays Unknown.
                switch (int.Parse(mLevelNode.InnerText.Trim()))
                {
                    case 0:
                        this.lvlType = LvlType.First;
                        break;
                    case 1:
                        this.lvlType = LvlType.Inner;
                        break;
                }
            }

            XmlNode mUserNameNode = mNode.SelectSingleNode("UserName");
            if (mUserNameNode != null)
            {
                this.mUserName = mUserNameNode.InnerText.Trim();
            }

            XmlNode mRemarksNode = mNode.SelectSingleNode("Remarks");
            if (mRemarksNode != null)
            {
                this.mRemarks = mRemarksNode.InnerText.Trim();
            }

            XmlNode swNameNode = mNode.SelectSingleNode("swFeatureName");
            this.swName = string.Empty;
            if (swNameNode != null)
            {
                // Unlike the user name and remarks, this is not trimmed, since it is used as the
                // key for DrawingObjects.
                this.swName = swNameNode.InnerText;
            }

            XmlNode ballonNode = mNode.SelectSingleNode("Ballon");
            if (ballonNode != null)
            {
                // TryParse sets the out value to 0 on failure, so -1 is restored explicitly.
                bool isBallonParsed = int.TryParse(ballonNode.InnerText, out this.ballon);
                if (!isBallonParsed) { this.ballon = -1; }
            }

            XmlNode shietNode = mNode.SelectSingleNode("Sheet");
            if (shietNode != null)
            {
                this.mSheet = shietNode.InnerText;
            }

            XmlNode viewNode = mNode.SelectSingleNode("View");
            if (viewNode != null)
            {
                this.mView = viewNode.InnerText;
            }

            XmlNode isInspNode = mNode.SelectSingleNode("Inspection");
            if (isInspNode != null)
            {
                bool isIsp = bool.TryParse(isInspNode.InnerText, out this.isInspection);
                if (!isIsp) { this.isInspection = false; }
            }
        }

        ///<summary>
        ///constructor for peeks from equipment table. Creates Members using existing equipment
        ///</summary>
        ///<param name="id">the unique id</param>
        ///<param name="other">contains information on an existing meaurement instance in the tabel</param>
        public DimentionObject(int id, DimentionObject other)
        {
            // Copies every field but the id, so the new object has its own id and shares the rest
            // with other.
            this.mId = id;
            this.mIndex = other.Index;
            this.lvlType = other.lvlType;
            this.mUserName = other.mUserName;
            this.mRemarks = other.mRemarks;
            this.swName = other.swName;
            this.ballon = other.ballon;
            this.mSheet = other.mSheet;
            this.mView = other.mView;
            this.appearanceCounter = other.appearanceCounter;
            this.isInspection = other.isInspection;
        }
        #endregion

        #region Properties

        /// <summary>
        /// counter from the last new instance of equipment
        /// </summary>
        public int AppCounter { get { return appearanceCounter; } }

        /// <summary>
        /// the requested ballon name
        /// </summary>
        public int Ballon
        {
            // A linked object reads its balloon from the drawing object, so the stored ballon is
            // ignored while swName is set.
            get
            {
                if (!swName.Trim().Equals(string.Empty))
                {
                    // Throws if no drawing object has this name, per the indexer of the
                    // collection.
                    return ReportProjectManager.DrawingObjects[swName].Ballon;
                }
                return ballon;
            }
        }

        /// <summary>
        /// the objects id
        /// </summary>
        public int ID { get { return mId; } }

        /// <summary>
        /// the objects index
        /// </summary>
        public int Index
        {
            get { return mIndex; }
            set { mIndex = value; }
        }

        /// <summary>
        /// Unknown counts as first level; only an explicit Inner level returns false.
        /// </summary>
        public bool IsInFirstLevel { get { return !(lvlType == LvlType.Inner); } }

        public string Remarks
        {
            get { return mRemarks; }
            set { mRemarks = value; }
        }

        public string Sheet { get { return mSheet; } }

        public string SWName
        {
            get { return swName; }
            set { swName = value; }
        }

        public string UserName
        {
            get { return mUserName; }
            set { mUserName = value; }
        }

        public string View { get { return mView; } }

        public bool IsInspection { get { return isInspection; } }

        #endregion

        #region Methods

        /// <summary>
        /// states the objects type as unknown
        /// </summary>
        internal virtual void Reset()
        {
            this.mId = -1;
            this.mIndex = -1;
            this.lvlType = LvlType.Unknown;
            this.mUserName = string.Empty;
            this.mRemarks = string.Empty;
            this.swName = string.Empty;
            this.ballon = -1;
            this.mSheet = "-1";
            this.mView = "-1";
            this.appearanceCounter = 1;
            this.isInspection = false;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal static void AddChangedHandler(DimensionObjectFunc value)
        {
            DimentionObject.changedHandler += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal static void RemoveChangedHandler(DimensionObjectFunc value)
        {
            DimentionObject.changedHandler -= value;
        }

        internal static object RaiseChanged(DimentionObject dimObj)
        {
            if (DimentionObject.changedHandler != null)
                return DimentionObject.changedHandler(dimObj);
            else
                return null;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal static void AddRemovedHandler(DimensionObjectFunc value)
        {
            DimentionObject.removedHandler += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal static void RemoveRemovedHandler(DimensionObjectFunc value)
        {
            DimentionObject.removedHandler -= value;
        }

        internal static object RaiseRemoved(DimentionObject dimObj)
        {
            if (DimentionObject.removedHandler != null)
                return DimentionObject.removedHandler(dimObj);
            else
                return null;
        }

        /// <summary>
        /// decreases the objects counter
        /// </summary>
        internal void DecrementAppearance()
        {
            // Never goes below 0.
            if (appearanceCounter > 0) { appearanceCounter--; }
        }

        /// <summary>
        /// incrises the objects counter
        /// </summary>
        internal void IncrementAppearance()
        {
            appearanceCounter++;
        }

        /// <summary>
        /// gets all the child indexes if the object is a parent
        /// </summary>
        internal virtual List<int> GetChildIndexes()
        {
            return new List<int>();
        }

        /// <summary>
        /// sets the objects as first level
        /// </summary>
        internal void SetFirstLevel()
        {
            this.lvlType = LvlType.First;
        }

        /// <summary>
        /// sets the objects as inner level
        /// </summary>
        internal void SetInnerLevel()
        {
            this.lvlType = LvlType.Inner;
        }

        /// <summary>
        /// sets the objects ballon if it wasn't set earlier
        /// </summary>
        /// <param name="bllnNum">the requested ballon name</param>
        internal Boolean TrySetBallon(int bllnNum)
        {
            // Only unlinked objects accept a balloon number; a linked one keeps the drawing's
            // number and false is returned.
            if (this.swName.Trim().Equals(string.Empty))
            {
                this.ballon = bllnNum;
                return true;
            }
            return false;
        }

        /// <summary>
        /// updates the mesurement instances' properties of a drawing object
        /// </summary>
        /// <param name="dObj">the drawing object to link to</param>
        internal virtual void ApplyDrawingObject(DrawingObject dObj)
        {
            this.swName = dObj.FullName;
            this.mSheet = dObj.Sheet;
            this.mView = dObj.View;
            this.isInspection = dObj.IsInspection;
        }

        /// <summary>
        /// return a datasource objects according to the xml node
        /// </summary>
        /// <param name="mNode">a xml node containing information from a report file</param>
        /// <returns>a datasource object</returns>
        internal static DimentionObject CreateFromXml(XmlNode mNode)
        {
            // The element name selects the derived type; any name not listed becomes
            // MeasurmentData.
            switch (mNode.Name)
            {
                case "structure":
                    // Throws if the attribute is missing, since Attributes[...] returns null and
                    // .Value is then read.
                    if (mNode.Attributes[StringResolver.DecodeString(-1831828614)].Value.Equals(StringResolver.DecodeString(-1831799098)))
                    {
                        return new ShapeData(mNode);
                    }
                    return new LocationData(mNode);
                case "unanalyze":
                    return new UnanalyzeStructureObject(mNode);
            }
            return new MeasurmentData(mNode);
        }

        /// <summary>
        /// a base method for 'ToXml' method from all the derived classes. creates the xml elements for all the top level properties and inserts them in the given xml node
        /// </summary>
        /// <param name="ind">the objects index number in the report</param>
        /// <param name="xDoc">the report's xml document object</param>
        /// <param name="dimElem">the objects xml object node to add xml elements to</param>
        internal void WriteXml(int ind, ref XmlDocument xDoc, ref XmlElement dimElem)
        {
            // Element names here must match those read by the XmlNode constructor, or saved values
            // are lost on load.
            XmlElement elem = xDoc.CreateElement("mId");
            elem.InnerText = this.mId + string.Empty;
            dimElem.AppendChild(elem);
            elem = xDoc.CreateElement("IndexInReport");
            // First-level objects keep their stored index; inner ones save the index passed in, so
            // their stored index is not persisted.
            int indToSet = this.IsInFirstLevel ? this.mIndex : ind;
            elem.InnerText = indToSet + string.Empty;
            dimElem.AppendChild(elem);
            elem = xDoc.CreateElement("appCounter");
            elem.InnerText = this.appearanceCounter + string.Empty;
            dimElem.AppendChild(elem);
            elem = xDoc.CreateElement("lvlType");
            // Saved as the enum ordinal: 0 First, 1 Inner, 2 Unknown.
            elem.InnerText = ((int)this.lvlType) + string.Empty;
            dimElem.AppendChild(elem);
            elem = xDoc.CreateElement("UserName");
            elem.InnerText = this.mUserName;
            dimElem.AppendChild(elem);
            elem = xDoc.CreateElement("Remarks");
            elem.InnerText = this.mRemarks;
            dimElem.AppendChild(elem);
            elem = xDoc.CreateElement("swFeatureName");
            elem.InnerText = this.swName;
            dimElem.AppendChild(elem);
            elem = xDoc.CreateElement("Ballon");
            elem.InnerText = this.ballon + string.Empty;
            dimElem.AppendChild(elem);
            elem = xDoc.CreateElement("Sheet");
            elem.InnerText = this.mSheet;
            dimElem.AppendChild(elem);
            elem = xDoc.CreateElement("View");
            elem.InnerText = this.mView;
            dimElem.AppendChild(elem);
            elem = xDoc.CreateElement("Inspection");
            // bool + string gives "True" or "False", which bool.TryParse reads back.
            elem.InnerText = this.isInspection + string.Empty;
            dimElem.AppendChild(elem);
        }

        /// <summary>
        /// to be overritten here and in some dervied classes.
        /// general informationabout the object is returned with a special line if the object is a new equipment
        /// </summary>
        /// <param name="repDir">the report files' current directory</param>
        /// <param name="clientReport">used to show temp files' subset in the images information</param>
        /// <param name="mRowStart">an object's information row in the hierarchy tree (certian objects return two rows)</param>
        /// <param name="RowAmount">number of rows an object returns</param>
        /// <param name="ballonTempColNum">the column number to insert ballon values in if the report is more than 25 columns width</param>
        /// <returns>a textual info on the object</returns>
        internal virtual string WriteReportEntry(string repDir, ref Report clientReport, int mRowStart,
                                                            out int RowAmount, int ballonTempColNum, int precision_flags)
        {
            // The base entry is empty text yet reports two rows.
            RowAmount = 2;
            return string.Empty;
        }

        /// <summary>
        /// to be implemented in certain derived classes (e.g. Measurments). used for adding rows to tolerance graph.
        /// </summary>
        /// <param name="repDir">the report files' current directory</param>
        /// <param name="clientReport">used to show temp files' subset in the images information</param>
        /// <param name="mRowStart">an object's information row in the hierarchy tree (certian objects return two rows)</param>
        /// <param name="temp">an list of string arrays when an array element is one row's content) that serves for reducing equal images from being insert more than once</param>
        /// <param name="imgList">an list of integer arrays for the images' information</param>
        /// <param name="ballonTempColNum">the column number to insert ballon values in if the report is more than 25 columns width</param>
        internal virtual void WriteReportTables(string repDir, ref Report clientReport,
                                int mRowStart, ref List<string[]> temp,
                                ref List<int[]> imgList, int ballonTempColNum, int precision_flags) { }

        /// <summary>
        /// creates a treeNode object to set in the hierarchy tree
        /// </summary>
        /// <param name="node_num">currend node's number (counting begins from ViewNode)</param>
        /// <param name="index">the report index</param>
        /// <param name="searchedMid">the presently selected objects ID</param>
        /// <param name="searchedNodeNum">currend node's number if selected object's id and current object's are equal</param>
        /// <param name="is_approved">allwos the knowledge of the object's approved status from a ceratin point in code</param>
        public virtual TreeNode GetMeasurmentTreeNode(ref int node_num, int index, int searchedMid,
                                                        ref int searchedNodeNum, ref bool is_approved)
        {
            // Records this node's number so the caller can select the node whose id matches.
            if (this.mId == searchedMid)
            {
                searchedNodeNum = node_num;
            }
            string nodeText = GetIndexInReportText(index);
            string deviation = IGManager.Strings.GetString("TreeNodeDevAcception",
                                                IGManager.Culture);
            // An empty index text shows the localized deviation text; the base format never gives
            // an empty text, since it always has "-".
            string curNodeText = nodeText.Equals(String.Empty) ? deviation : nodeText;
            // The post-increment gives this node the current number and advances the counter for
            // the next node.
            return new MeasurementNode(curNodeText, node_num++,
                               MeasurementNode.NodeKind.ImageReportObj, this.mId, is_approved);
        }

        /// <summary>
        /// creates a treeNode object to set in the hierarchy tree
        /// </summary>
        /// <param name="nodeNum">currend node's number (counting begins from ViewNode)</param>
        /// <param name="index">the report index</param>
        /// <param name="searchedMid">the presently selected objects ID</param>
        /// <param name="searchedNodeNum">currend node's number if selected object's id and current object's are equal</param>
        internal virtual TreeNode GetTreeNode(ref int nodeNum, int index, int searchedMid, ref int searchedNodeNum)
        {
            // Plain tree nodes are always shown as approved.
            Boolean approve = true;
            return GetMeasurmentTreeNode(ref nodeNum, index, searchedMid, ref searchedNodeNum, ref approve);
        }

        internal virtual string GetIndexInReportText(int index)
        {
            // For index 3 and user name "A1" this gives "3-A1".
            return index + "-" + this.mUserName;
        }

        /// <summary>
        /// Dummy method to be overriten.
        /// Returnes a user control object with the specific object's inspection's field to be set in the program (only for measurments).
        /// </summary>
        /// <param name="equipList">the report's lis of MeasurmentData objects</param>
        /// <param name="isReadOnly">indicates if changeble text fields (combobox and such) should be readOnly.</param>
        /// <returns>a user control object with the specific object's inspection's field to be set in the program or null.</returns>
        public virtual Control GetMeasurmentInfoControl(ref List<Equipment> equipList, Boolean isReadOnly)
        {
            return GetMeasurmentInfoControl(ref equipList, null, false, isReadOnly);
        }

        /// <summary>
        /// Dummy method to be overriten.
        /// Returnes a user control object with the specific object's inspection's field's properties to be set in the program (only for measurments).
        /// </summary>
        /// <returns>a user control object with the specific object's inspection's field's properties to be set in the program or null.</returns>
        internal virtual Control CreateInfoControl()
        {
            return null;
        }

        internal virtual void Clear() { Reset(); }
        internal virtual void Terminate() { Clear(); }
        internal void clean() { Terminate(); }
        internal virtual string GetBalloonName(int index) { return GetIndexInReportText(index); }
        internal virtual bool IsMeasurmentEqual() { return false; }
        internal virtual bool IsToleranceEqual() { return false; }
        internal virtual void DeleteLinkedMD() { }
        internal virtual List<int> getMeasIdList() { return GetChildIndexes(); }
        internal virtual List<int> GetChildIds() { return getMeasIdList(); }
        internal virtual void SetAsNew() { }
        internal List<int> Items { get { return GetChildIds(); } }
        #endregion

        #region overrided methods
        public override bool Equals(object obj)
        {
            // Equal when of the same runtime type with the same id; a null obj throws here.
            return this.GetType().Equals(obj.GetType()) &&
                this.mId == ((DimentionObject)obj).mId;
        }

        public override int GetHashCode()
        {
            // Equality is by id but the hash is by reference, so equal objects can hash
            // differently in hash-based collections.
            return base.GetHashCode();
        }

        ///<summary>
        /// used for debugging
        ///</summary>
        public override string ToString()
        {
            return "ID: " + this.ID + "; Index: " + this.Index + "; SWName: " + this.SWName;
        }

        /// <summary>
        /// Sorts by sheet, then view, then id; sheet and view compare as strings, so "10" comes
        /// before "9".
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            if (!(obj is DimentionObject))
            {
                throw new System.ArgumentException("Tried to compare objects other than inspection objects");
            }
            int order = this.mSheet.CompareTo(((DimentionObject)obj).mSheet);
            if (order != 0)
            {
                return order;
            }
            order = this.mView.CompareTo(((DimentionObject)obj).mView);
            if (order != 0)
            {
                return order;
            }
            return this.mId.CompareTo(((DimentionObject)obj).mId);
        }

        internal virtual Boolean IsSpecial()
        {
            return false;
        }

        internal virtual Boolean IsExcluded()
        {
            return false;
        }

        internal virtual Boolean IsHidden()
        {
            return false;
        }

        internal virtual DimentionObject FindChild(int id)
        {
            return null;
        }

        internal virtual DimentionObject FindMatch(int id, ref DrawingObjectCollection droObjs,
                                    ref DrawingObjectCollection spGrObjs, string viewKey, string sheetKey)
        {
            return null;
        }

        ///<summary>
        ///sets the presents object's properties values to a sent object (parent)
        ///</summary>
        ///<param name="sender">the object to set the presents object's properties values to</param>
        internal void CopyTo(ref DimentionObject sender)
        {
            // Overwrites every base field of sender including id; derived fields are left
            // unchanged.
            sender.appearanceCounter = this.appearanceCounter;
            sender.ballon = this.ballon;
            sender.lvlType = this.lvlType;
            sender.mId = this.mId;
            sender.mIndex = this.mIndex;
            sender.mRemarks = this.mRemarks;
            sender.mSheet = this.mSheet;
            sender.mUserName = this.mUserName;
            sender.mView = this.mView;
            sender.swName = this.swName;
            sender.isInspection = this.isInspection;
        }

        #endregion
    }
}
