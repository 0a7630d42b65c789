/*
 * Models one analyzed drawing structure as a shape. It keeps connection points (locations) and
 * assembly measurements in index-keyed sorted lists, plus a tag list, alongside the measurement
 * list inherited as measList. A shape is built in one of three ways: from an analyzed structure,
 * from the XML that ToXmlElement writes, or empty with an id, sheet and view for copying. The
 * report and tree methods walk the active locations and the two measurement lists, and they build
 * path strings the same way. Clone and SyncWithDrawing rebuild the shape into a shared newObjs
 * registry keyed by ID, so a child reached from several parents is copied only once. Terminate
 * clears and nulls all three lists, so the object must not be used after it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using TelmeNix.Forms.InfoControls;
using TelmeNix.Drawing;
using TelmeNix.Settings.Data_objects;
using TelmeNix.Filters;

namespace TelmeNix.Data_objects
{
    /// <summary>
    /// Adds per-shape locations, assemblies and tags to StructureObject; the inherited measList
    /// holds the shape's own measurements, while mDimensionsList holds its assemblies.
    /// </summary>
    public class ShapeData :StructureObject
    {
        #region members
        //list of connection point per structure in sw document by sw suffix
        private SortedList<int, LocationData> mConnectionPointsList;
        //list of measurments
        private SortedList<int, MeasurmentData> mDimensionsList;      
        //tag list
        private List<int> mTagList;

        #endregion
        #region ctors
        /// <summary>
        /// Takes identity, names, remarks and the inspection flag from the analyzed structure.
        /// Locations and measurements start empty, and tags are copied one by one into a new list,
        /// so later edits to the source TagList do not reach this shape.
        /// </summary>
        public ShapeData(UnanalyzeStructureObject unanlyzeStruct)
            : base(unanlyzeStruct.ID, unanlyzeStruct.Sheet, unanlyzeStruct.View)
        {
            mId = unanlyzeStruct.ID;
            mIndex = unanlyzeStruct.Index;
            mUserName = unanlyzeStruct.UserName;
            mRemarks = unanlyzeStruct.Remarks;
            swName = unanlyzeStruct.SWName;
            isInspection = unanlyzeStruct.IsInspection;
            mConnectionPointsList = new SortedList<int, LocationData>();
            mDimensionsList = new SortedList<int, MeasurmentData>();
            mTagList = new List<int>();
            //copy tag list from unanalyzeStruct
            for (int i = 0; i < unanlyzeStruct.TagList.Count; i++)
                mTagList.Add(unanlyzeStruct.TagList[i]);
        }
        /// <summary>
        /// Reads the Locations, Measurments and TagList child elements that ToXmlElement writes; a
        /// missing element leaves its list empty.
        /// </summary>
        public ShapeData(XmlNode mNode)
            : base(mNode)
        {
            //Locations List
            mConnectionPointsList = new SortedList<int, LocationData>();
            
            XmlNode cp_list_node = mNode.SelectSingleNode(@"Locations");
            if (cp_list_node != null)
            {
                LocationData mloc;
                // Locations are keyed by their stored Index; a second child with an Index already
                // present is skipped, so the first one wins.
                foreach (XmlNode n in cp_list_node.ChildNodes)
                {
                    mloc = new LocationData(n);
                    if (!mConnectionPointsList.ContainsKey(mloc.Index))
                    {
                        // The key is taken from the parsed object before RaiseChanged, so the list
                        // key stays the stored Index even when a different object is returned.
                        int id1 = mloc.Index;
                        // RaiseChanged may return an existing object to use instead; when it
                        // returns null, the parsed location is kept and gets SetInnerLevel, as
                        // AddLocation does for new locations.
                        LocationData loc011 = (LocationData)DimentionObject.RaiseChanged(mloc);
                        if (loc011 == null)
                        {
                            loc011 = mloc;
                            loc011.SetInnerLevel();
                        }
                        mConnectionPointsList.Add(id1, loc011);
                    }
                }
                
            }
            //end of Locations List
            //Dimensions List
            mDimensionsList = new SortedList<int, MeasurmentData>();
            
            XmlNode dim_list_node = mNode.SelectSingleNode(@"Measurments");
            if (dim_list_node != null)
            {
                MeasurmentData nmdata;
                foreach (XmlNode n in dim_list_node.ChildNodes)
                {
                    nmdata = new MeasurmentData(n);
                    if (!mDimensionsList.ContainsKey(nmdata.Index))
                    {
                        int id1 = nmdata.Index;
                        // Same substitution rule as for locations: a non-null result of
                        // RaiseChanged replaces the parsed measurement, otherwise the parsed one
                        // gets SetInnerLevel.
                        MeasurmentData measurement = (MeasurmentData)DimentionObject.RaiseChanged(nmdata);
                        if (measurement == null)
                        {
                            measurement = nmdata;
                            measurement.SetInnerLevel();
                        }
                        mDimensionsList.Add(id1, measurement);
                    }
                }
               
            }
            //end of Dimensions List
            //Tag List
            mTagList = new List<int>();
            
            XmlNode tag_list_node = mNode.SelectSingleNode(@"TagList");
            if (tag_list_node != null)
            {
                
                // Only Tag children count; non-integer text is skipped and repeats are dropped, so
                // <Tag>3</Tag><Tag>3</Tag><Tag>x</Tag> yields [3].
                foreach (XmlNode n in tag_list_node.SelectNodes(@"Tag"))
                {
                    int tag = -1;
                    if (int.TryParse(n.InnerText, out tag))
                    {
                        if (!mTagList.Contains(tag))
                            mTagList.Add(tag);
                    }
                }

            }
            //end of tag list

        }
        /// <summary>
        /// Creates a shape with empty lists, which Clone and SyncWithDrawing fill afterwards.
        /// </summary>
        public ShapeData(int id, string sheet, string view,bool is_inspection)
            : base(id, sheet, view)
        { 
            //locations list
            mConnectionPointsList = new SortedList<int, LocationData>();
            //measurments list           
            mDimensionsList = new SortedList<int, MeasurmentData>();
            //tag list
            mTagList = new List<int>();
            isInspection = is_inspection;

        }
        #endregion
        #region props

        /// <summary>
        /// Counts every connection point, including terminated ones.
        /// </summary>
        public int Apperances
        {
            get { return mConnectionPointsList.Count; }          
        }
        /// <summary>
        /// Returns the live list, so a caller's changes alter this shape's tags.
        /// </summary>
        public List<int> Tags
        {
            get { return mTagList; }
        }
        #endregion
        #region methods
        /// <summary>
        /// Copies the base fields, then the tags, then measList through CopyDimentionsList, then
        /// the assemblies, then the locations. Each child copy is looked up in or added to newObjs
        /// by ID, so a child shared by several parents is copied only once per clone pass.
        /// </summary>
        internal ShapeData Clone(ref SortedList<int, DimentionObject> newObjs)
        {
            ShapeData s = new ShapeData(ID, Sheet, View, IsInspection);
            // CopyTo takes a ref DimentionObject, so the new shape is passed through a local
            // variable of the base type.
            DimentionObject ss = s; this.CopyTo(ref ss);
            CopyGeneral(s);
            CopyDimentionsList(ref newObjs, s);
            s.mDimensionsList = new SortedList<int, MeasurmentData>();
            foreach (int k in mDimensionsList.Keys)
            {
                MeasurmentData m = mDimensionsList[k];
                MeasurmentData mcopy =null;
                // Reuses a copy that was registered earlier in this pass instead of making a
                // second one.
                if (newObjs.ContainsKey(m.ID))
                {
                    mcopy = (MeasurmentData)newObjs[m.ID];
                }
                else
                {
                    // The object FindChild returns for the measurement's own ID is used as the
                    // copy and registered. Unlike CopyDimentionsList, its name and sheet are left
                    // unchanged.
                    mcopy = (MeasurmentData)m.FindChild(m.ID);
                    newObjs.Add(mcopy.ID, mcopy);
                }
              
                s.mDimensionsList.Add(k, mcopy);
            }
            s.mConnectionPointsList = new SortedList<int, LocationData>();
            foreach (int k in mConnectionPointsList.Keys)
            {
                LocationData cp = mConnectionPointsList[k];
                // Locations are not looked up in newObjs first, so a location ID must not be
                // registered yet; SortedList.Add throws ArgumentException on a duplicate key.
                LocationData cpcopy = cp.CloneWithDimensions(ref newObjs);
                newObjs.Add(cpcopy.ID, cpcopy);
                s.mConnectionPointsList.Add(k, cpcopy);
            }
            return s;
        }
        /// <summary>
        /// Copies measList into the target under the same keys. A fresh copy takes the target's
        /// swName, sheet and view, while a copy already in newObjs is reused unchanged.
        /// </summary>
        private void CopyDimentionsList(ref SortedList<int, DimentionObject> newObjs, ShapeData s)
        {
            s.measList = new SortedList<int, MeasurmentData>();
            foreach (int k in measList.Keys)
            {
                MeasurmentData m = measList[k];
                MeasurmentData mcopy = null;
                if (newObjs.ContainsKey(m.ID))
                {
                    mcopy = (MeasurmentData)newObjs[m.ID];
                }
                else
                {
                    mcopy = (MeasurmentData)m.FindChild(m.ID);
                    mcopy.SWName = s.swName;
                    
                    mcopy.SetSheetAndView(s.Sheet, s.View);
                    newObjs.Add(mcopy.ID, mcopy);
                }
              
                s.measList.Add(k, mcopy);
            }

        }
        /// <summary>
        /// Gives the target its own tag list with the same values; no other data is copied here.
        /// </summary>
        private void CopyGeneral(ShapeData s)
        {
            s.mTagList = new List<int>();
            for (int i = 0; i < mTagList.Count; i++)
            {
                s.mTagList.Add(mTagList[i]);
            }

        }

        #region Methods Related to Location
    
        /// <summary>
        /// return the connecrion point List
        /// </summary>
        /// <returns></returns>
        internal SortedList<int, LocationData> GetLocations()
        {
            // Returns the live list; callers that change it change this shape.
            return mConnectionPointsList;
        }
        /// <summary>
        /// add a connection point to the list
        /// </summary>
        /// <param name="loc"></param>
        internal void AddLocation(LocationData loc)
        {
            // The new key is the current count, so three locations at keys 0, 1 and 2 give key 3.
            // Keys must stay dense from zero, because Add throws if that key already exists.
            int loc_index = mConnectionPointsList.Count;

            loc.Index = loc_index;
            loc.SetInnerLevel();
            mConnectionPointsList.Add(loc_index, loc);
        }
        /// <summary>
        /// trminate all the location points of this structure
        /// </summary>
        internal void ResetLocationStates()
        {
            // Calls TerminateProperty on each location; SyncWithDrawing calls this on a
            // re-analyzed shape before carrying over the old locations.
            foreach (LocationData loc in mConnectionPointsList.Values)
            {
                loc.TerminateProperty();
            }
        }
        /// <summary>
        /// check is this shape contains a specific connection point
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        internal bool ContainsLocationId(int mid)
        {
            // Matches on the location's ID, not on its list key.
            foreach (LocationData loc in mConnectionPointsList.Values)
            {
                if (loc.ID == mid)
                    return true;
            }
            return false;
            
        }
        /// <summary>
        /// adding locations to this shape, if the shape conatins different number of locations
        ///  add to this object the ones that this shapeData contains
        /// </summary>
        /// <param name="shape"></param>
        internal void MergeLocations(ShapeData shape)
        {
            // Pairs locations by position, only up to the shorter list, so extra entries on either
            // side are left as they are. The other shape's key at position i indexes both lists,
            // so both must share keys there. Each matched entry is replaced by a clone of the
            // other shape's location that keeps this shape's ID.
            for (int i = 0; i < shape.mConnectionPointsList.Count && i < mConnectionPointsList.Count; i++)
            {
                int ind = shape.mConnectionPointsList.Keys[i];
                mConnectionPointsList[ind].UnTerminate();
                int localId = mConnectionPointsList[ind].ID;
                LocationData locData = shape.mConnectionPointsList[ind].CloneWithId(localId);
                mConnectionPointsList[ind] = locData;
            }
        }
        #endregion
        #region Methods Related to Measurment
        /// <summary>
        /// return a list of all measurments in this stru
        /// </summary>
        /// <returns></returns>
        internal SortedList<int, MeasurmentData> GetMeasurements()
        {
            return mDimensionsList;
        }
        /// <summary>
        /// With keys 0, 1 and 4 the new key is 5, so a gap left by CopyMeasurements dropping an
        /// unmatched entry is never reused.
        /// </summary>
        internal void AddMeasurement(MeasurmentData data)
        {
            // The index is one past the highest key, which equals the count while keys are dense.
            int dimInd = mDimensionsList.Count == 0 ? 0 : mDimensionsList.Keys[mDimensionsList.Count - 1] + 1;
            data.Index = dimInd;
            data.SetInnerLevel();
            mDimensionsList.Add(dimInd, data);
        }
      
        internal void RemoveAllMeasurements()
        {
            // Walks from the last key down, so a removal never shifts a position still to be
            // visited. Each removed assembly gets SetFirstLevel, and measList is left untouched.
            for (int i = mDimensionsList.Keys.Count - 1; i > -1; i--)
            {
                int ind = mDimensionsList.Keys[i];
                DimentionObject dim = mDimensionsList[ind];
                mDimensionsList.Remove(ind);
                dim.SetFirstLevel();
            }
        }
      
        /// <summary>
        /// get all measurments in specific category( circles/lines/etc)
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        internal List<MeasurmentData> FilterMeasurementsByDimType(string category)
        {
            List<MeasurmentData> ms = new List<MeasurmentData>();
            foreach (MeasurmentData m in mDimensionsList.Values)
            {
                string mtype = m.Type;
                // Looks up the definition by the measurement's Type string. Only a definition
                // whose runtime type is exactly MeasurmentTypeDefintion (not a subclass) with an
                // SWDimType equal to category is kept.
                MeasurmentDefinitionObject def = RtfHelpers.FindMeasurementDefinition(ref ReportProjectManager.MeasurementDefinitions, ref mtype);
                if (def.GetType().Equals(typeof(MeasurmentTypeDefintion)))
                {
                    MeasurmentTypeDefintion mDef = (MeasurmentTypeDefintion)def;
                    if (mDef.SWDimType.Equals(category))
                    {
                        ms.Add(m);
                    }
                }
            }
            return ms;
        }
       /// <summary>
        /// return a list on the ids of the measurments
       /// </summary>
       /// <returns></returns>
        internal List<int> GetMeasurementIds()
        {
            // Lists the assembly IDs only; measList is not included.
            List<int> ms = new List<int>();
            foreach (MeasurmentData m in mDimensionsList.Values)
                ms.Add(m.ID);
            return ms;
        }
        #endregion

        #region Methods To Buld The Xml OF the Document
        /// <summary>
        /// Extends the base element with type="shape" and the three child lists. The element names
        /// and the key-as-index values match what the XmlNode constructor reads back.
        /// </summary>
        internal override XmlElement ToXmlElement(ref XmlDocument xDoc, int index, bool connect)
        {
            XmlElement shapeNode = base.ToXmlElement(ref xDoc, index, false);
            XmlAttribute shapeTypeAtt = xDoc.CreateAttribute(@"type");
            shapeTypeAtt.Value = @"shape";
            shapeNode.SetAttributeNode(shapeTypeAtt);

            XmlElement mLocations = xDoc.CreateElement(@"Locations");
            foreach (int ind in mConnectionPointsList.Keys)
            {
                LocationData loc = mConnectionPointsList[ind];
                mLocations.AppendChild(loc.ToXmlElement(ref xDoc, ind, false));
            }
            shapeNode.AppendChild(mLocations);

            XmlElement mMeasurments = xDoc.CreateElement(@"Measurments");
            foreach (int ind in mDimensionsList.Keys)
            {
                MeasurmentData d = mDimensionsList[ind];
                mMeasurments.AppendChild(d.ToXmlElement(ref xDoc, ind, false));
            }
            shapeNode.AppendChild(mMeasurments);

            XmlElement mTags = xDoc.CreateElement(@"TagList");
            foreach(int tag in mTagList)
            {
                XmlElement xTag = xDoc.CreateElement(@"Tag");
                // Concatenating with an empty string turns the int into text, which the XML
                // constructor parses back with int.TryParse.
                xTag.InnerText=tag+string.Empty;
                mTags.AppendChild(xTag);
            }
            shapeNode.AppendChild(mTags);
            return shapeNode;
        }
        #endregion
        #region methods to build the report
        /// <summary>
        /// Paths join with an underscore unless the parent path is empty: parent "" and index 3
        /// give "3", and "A" with 3 gives "A_3". With useLocations on, "_id", "_meas" or "_ass" is
        /// appended and a header row of the base path plus six empty cells is added first.
        /// </summary>
        internal override void CollectRows(ref Report report, int index, ref ArrayList table, string phisical_path, bool ballon, SortedList<int, MeasurmentData> allMeasList)
        {
            string base_path = phisical_path +
                 (phisical_path.Equals(string.Empty) ? string.Empty : @"_") + index;
            string local_path = base_path + (IGManager.Options.useLocations ? @"_id" : string.Empty);
            string meas_path = base_path + (IGManager.Options.useLocations ? @"_meas" : string.Empty);
            string ass_path = base_path + (IGManager.Options.useLocations ? @"_ass" : string.Empty);
            if (IGManager.Options.useLocations)
            {
                string[] data = new string[] {base_path,
                    string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};
                table.Add(data);
            }
            bool addDims = true;
            if (IGManager.Options.useLocations)
            {
                int locationIndex = 1;
                // For each active location, the location's rows are written and then measList and
                // the assemblies are written again, so the measurement rows repeat once per active
                // location.
                foreach (LocationData l in mConnectionPointsList.Values)
                {
                    if (!l.IsTerminated())
                    {
                        l.CollectRows(ref report, locationIndex, ref table, local_path + locationIndex,
                            true, null);
                        base.CollectRows(ref report, -1, ref table, meas_path, true, measList);
                        base.CollectRows(ref report, 1, ref table, ass_path, true, mDimensionsList);
                        addDims = false;
                    }
                    locationIndex++;
                }
            }
            // Runs when locations are off or every location is terminated, so the measurements
            // still appear exactly once.
            if (addDims)
            {
                base.CollectRows(ref report, -1, ref table, meas_path, true, measList);
                base.CollectRows(ref report, -1, ref table, ass_path, true, mDimensionsList);
            }
        }
        /// <summary>
        /// Follows CollectRows step for step but calls the alternate-row methods.
        /// </summary>
        internal override void CollectAlternateRows(ref Report report, int index, ref ArrayList table, string phisical_path, bool ballon, SortedList<int, MeasurmentData> allMeasList)
        {
            string base_path = phisical_path +
                (phisical_path.Equals(string.Empty) ? string.Empty : @"_") + index;
            string local_path = base_path + (IGManager.Options.useLocations ? @"_id" : string.Empty);
            string meas_path = base_path + (IGManager.Options.useLocations ? @"_meas" : string.Empty);
            string ass_path = base_path + (IGManager.Options.useLocations ? @"_ass" : string.Empty);
            if (IGManager.Options.useLocations)
            {
                string[] data = new string[] {base_path,
                    string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};
                table.Add(data);
            }
            bool addDims = true;
            if (IGManager.Options.useLocations)
            {
                int locationIndex = 1;
                foreach (LocationData l in mConnectionPointsList.Values)
                {
                    if (!l.IsTerminated())
                    {
                        l.CollectAlternateRows(ref report, locationIndex, ref table, local_path + locationIndex,
                            true, null);
                        base.CollectAlternateRows(ref report, -1, ref table, meas_path, true, measList);
                        base.CollectAlternateRows(ref report, 1, ref table, ass_path, true, mDimensionsList);
                        addDims = false;
                    }
                    locationIndex++;
                }
            }
            if (addDims)
            {
                base.CollectAlternateRows(ref report, -1, ref table, meas_path, true, measList);
                base.CollectAlternateRows(ref report, -1, ref table, ass_path, true, mDimensionsList);
            }
        }
        /// <summary>
        /// Same walk as CollectRows, producing template field rows instead. The STAR header row
        /// takes one counter value, and each callee advances the shared counter further through
        /// ref.
        /// </summary>
        internal override void AddToReport(int index, string phisical_path, bool ballon,
            ref int counter, ref SortedList<string, List<string>> tableReplacements, 
            ref SortedList<string, string[]> styleReplacements, ref Report report, SortedList<int, MeasurmentData> allMeasList)
        {
            string base_path = phisical_path +
                 (phisical_path.Equals(string.Empty) ? string.Empty : @"_") + index;
            string local_path = base_path + (IGManager.Options.useLocations ? @"_id" : string.Empty);
            string meas_path = base_path + (IGManager.Options.useLocations ? @"_meas" : string.Empty);
            string ass_path = base_path + (IGManager.Options.useLocations ? @"_ass" : string.Empty);
            if (IGManager.Options.useLocations)
            {
                ReportTemplate.AddExcelFieldRows(counter, base_path, @"STAR", ref styleReplacements, ref tableReplacements);
                counter++;
            }
            bool addDims = true;
            if (IGManager.Options.useLocations)
            {
                int locationIndex = 1;
                foreach (LocationData l in mConnectionPointsList.Values)
                {
                    if (!l.IsTerminated())
                    {
                        l.AddToReport( locationIndex, local_path + locationIndex,
                           true, ref counter, ref tableReplacements, ref styleReplacements, ref report, null);
                        base.AddToReport(-1, meas_path, true, ref counter,
                            ref tableReplacements, ref styleReplacements, ref report, measList);
                        base.AddToReport(-1, ass_path, true, ref counter,
                            ref tableReplacements, ref styleReplacements, ref report, mDimensionsList);
                        addDims = false;
                    }
                    locationIndex++;
                }
            }
            if (addDims)
            {
                base.AddToReport(-1, meas_path, true, ref counter,
                            ref tableReplacements, ref styleReplacements, ref report, measList);
                base.AddToReport(-1, ass_path, true, ref counter,
                            ref tableReplacements, ref styleReplacements, ref report, mDimensionsList);
            }
        }
        /// <summary>
        /// Builds XSL-FO markup. The entry path is the Ballon number alone, and columns is always
        /// 2. With useLocations on, each active location becomes a one-column table, 190 wide,
        /// holding a caption row with the location number and a cell with the location entry
        /// followed by its measurement tables.
        /// </summary>
        internal override string WriteReportEntry(string phisical_path,
            ref Report report, int index, out int columns, int parent_row,int shift)
        {
            columns = 2;
            string table = string.Empty;
            string ftphisical_path = Ballon+string.Empty;

            bool addDims = true;
            if (IGManager.Options.useLocations)
            {
                int locationIndex = 1;
                foreach (LocationData l in mConnectionPointsList.Values)
                {
                    int lcols;
                    if (!l.IsTerminated())
                    {
                        string loc_table;
                        loc_table = l.WriteReportEntry(ftphisical_path, ref report,
                            locationIndex, out lcols, -1,0);
                        Adding(ref report, index, ftphisical_path, ref loc_table);
                        // Puts an extra empty block between consecutive location tables; each
                        // table already ends with one.
                        if (!table.Equals(string.Empty))
                            table += @"<fo:block/>";

                        addDims = false;

                        //adding the table to the fo

                        string[] headers = new string[] { };
                        int[] colWidth = new int[] { 190 };
                        List<string[]> data = new List<string[]>();
                        List<int[]> span = new List<int[]>();

                        string locationStr = IGManager.Strings.GetString(@"Location_Caption", IGManager.Culture);
                        string idStr = IGManager.Strings.GetString(@"Id_Caption", IGManager.Culture);
                        data.Add(new string[] { locationStr + @": " + ftphisical_path +
                        @" - " + idStr + @": " + locationIndex});
                        span.Add(new int[] { 2 });
                        data.Add(new string[] { loc_table });
                        span.Add(new int[] { 7 });


                        table += AlbIO.XmlFoGenerator.table(headers, colWidth, data, span, 1) + @"<fo:block/>";
                    }
                    locationIndex++;
                }
            }
            // Without active locations, a single table captioned with the same Location_Caption
            // resource and no id holds the measurement tables.
            if (addDims)
            {
                string report_table = string.Empty;
                Adding(ref report, index, ftphisical_path, ref report_table);
                //add to the report
                string[] headers = new string[] { };
                int[] colWidth = new int[] { 190 };
                List<string[]> data = new List<string[]>();
                List<int[]> span = new List<int[]>();

                string dimensionStr = IGManager.Strings.GetString(@"Location_Caption", IGManager.Culture);
                data.Add(new string[] {  dimensionStr+@": " + ftphisical_path});
                span.Add(new int[] { 2 });
                data.Add(new string[] { report_table });
                span.Add(new int[] { 7 });
                table += AlbIO.XmlFoGenerator.table(headers, colWidth, data, span, 1) + @"<fo:block/>";
            }
            return table;
        }
        /// <summary>
        /// Appends the measList table (sub-index per key) and then the assembly table (no
        /// sub-index). BuildMeasurementsTable always returns table markup plus a block, so both are
        /// appended even when their lists are empty.
        /// </summary>
        private void Adding(ref Report report, int index, string phisical_path, ref string report_table)
        {
            string meas_table = BuildMeasurementsTable(phisical_path, ref report, index,
                measList, false);
            if (!meas_table.Equals(string.Empty))
                report_table += @"<fo:block/>" + meas_table;

            meas_table = BuildMeasurementsTable(phisical_path, ref report, index,
                mDimensionsList, true);
            if (!meas_table.Equals(string.Empty))
                report_table += @"<fo:block/>" + meas_table;
        }
        /// <summary>
        /// For assemblies the sub argument is -1, and for measList it is key + 1, so key 0 becomes
        /// 1. Non-empty entries are joined with blocks and wrapped in a single-cell table 185 wide.
        /// </summary>
        private string BuildMeasurementsTable(string base_path, ref Report report, 
            int index, SortedList<int, MeasurmentData> mMeas, bool ballon)
        {
            string table = string.Empty;
            foreach (int i in mMeas.Keys)
            {
                MeasurmentData data = mMeas[i];
                int sub = ballon ? (-1) : (i + 1);
                int col;
                string m_table = data.WriteReportEntry(base_path, ref report, index, out col,sub,2);
                if (!m_table.Equals(string.Empty))
                {
                    if (!table.Equals(string.Empty))
                        table += @"<fo:block/>";
                    table += m_table + @"<fo:block/>";
                }
            }
            //add table
            string[] headers = new string[] { };
            int[] colWidth = new int[] { 185 };
            List<string[]> tableData = new List<string[]>();
            List<int[]> span = new List<int[]>();
            tableData.Add(new string[] { table });
            span.Add(new int[] { 7 });
            return AlbIO.XmlFoGenerator.table(headers, colWidth, tableData, span, 1) + @"<fo:block/>";
        }
        #endregion
        #region methods to convert FR document to xml
        internal override void WriteReportTables(string path, ref Report report, int index, ref List<string[]> data, ref List<int[]> span, int row, int col)
        {
            // Unlike the other report methods, the path ends in Ballon rather than index: path "P"
            // with Ballon 7 gives "P_7", and an empty path gives "7".
            string ftphisical_path = path + (path.Equals(string.Empty) ? string.Empty : @"_") + Ballon;
            string local_path = ftphisical_path + (IGManager.Options.useLocations ? @"_id" : string.Empty);
            string meas_path = ftphisical_path + (IGManager.Options.useLocations ? @"_meas" : string.Empty);
            string ass_path = ftphisical_path + (IGManager.Options.useLocations ? @"_ass" : string.Empty);
            if (IGManager.Options.useLocations)
            {
                string[] locations_data = new string[] {ftphisical_path,
                    string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};
                data.Add(locations_data);
                // The header row spans each of its seven cells with 2.
                span.Add(new int[] {2,2,2,2,2,2,2});
            }
            bool addDims = true;
            if (IGManager.Options.useLocations)
            {
                int locationIndex = 1;
                foreach (LocationData l in mConnectionPointsList.Values)
                {
                    if (!l.IsTerminated())
                    {
                        l.WriteReportTables(local_path + locationIndex,
                            ref report, l.ID, ref data, ref span, locationIndex,-1);

                        // measList rows get -Index-1 (Index 0 gives -1) and assemblies get Index+1
                        // (Index 0 gives 1), so the sign tells the two lists apart. Each is
                        // written under the current location's ID.
                        foreach (MeasurmentData m in measList.Values)
                        {
                            m.WriteReportTables(meas_path, 
                                ref report, l.ID, ref data, ref span, -m.Index-1, -1);
                        }
                        foreach (MeasurmentData m in mDimensionsList.Values)
                        {
                            m.WriteReportTables(ass_path, 
                                ref report, l.ID, ref data, ref span, m.Index+1, -1);
                        }
                       
                        addDims = false;
                    }
                    locationIndex++;
                }
            }
            // Without active locations the measurements are written once, with -1 in place of a
            // location ID.
            if (addDims)
            {
                //adding dimentions and assemblies
                foreach (MeasurmentData m in measList.Values)
                {
                    m.WriteReportTables(meas_path, 
                        ref report, -1, ref data, ref span, -m.Index-1, -1);
                }
                foreach (MeasurmentData m in mDimensionsList.Values)
                {
                    m.WriteReportTables(ass_path, 
                        ref report, -1, ref data, ref span, m.Index+1, -1);
                }
            }
        }
        /// <summary>
        /// Builds a tree with the shape node on top and a measurements group and an assemblies
        /// group below, plus a physical-dimension group when useLocations is on. node_num is shared
        /// by ref with every child call, so nodes are numbered in depth-first order without
        /// repeats. searchedNodeNum records the number of the node whose id equals searchedMid, and
        /// is_approved is only ever set to false here.
        /// </summary>
        public override TreeNode GetMeasurmentTreeNode(ref int node_num, int index, int searchedMid, ref int searchedNodeNum, ref bool is_approved)
        {
            //shape node
            if (mId == searchedMid)
                searchedNodeNum = node_num;

         
            string notApprovedCaption = IGManager.Strings.GetString(@"not_aprobed", IGManager.Culture);
            string measurementsCaption = IGManager.Strings.GetString(@"measurments_n", IGManager.Culture);
            string physicalDimCaption = IGManager.Strings.GetString(@"phisical_dim", IGManager.Culture);
            string assembliesCaption = IGManager.Strings.GetString(@"assemblies", IGManager.Culture);

            // A blank or whitespace-only user name shows the not_aprobed caption instead.
            string shapeName = mUserName.Trim().Equals(string.Empty) ? notApprovedCaption : mUserName;
            TreeNode shape = new MeasurementNode(Ballon + @"-" + shapeName, node_num++, MeasurementNode.NodeKind.Shape, mId, CheckValid());
            //group by Measurments
            int measInd = shape.Nodes.Add(
                new MeasurementNode(measurementsCaption, node_num++, MeasurementNode.NodeKind.Group, -1,true));
            TreeNode mGrp = shape.Nodes[measInd];
            foreach (int k in measList.Keys)
            {
                bool temp = true;
                // measList keys map to -(k+1) and assembly keys to k+1, the same sign split used
                // by WriteReportTables.
                TreeNode mNode = measList[k].GetMeasurmentTreeNode(ref node_num, -(k + 1), searchedMid, ref searchedNodeNum, ref temp);
                mGrp.Nodes.Add(mNode);
                if (!temp)
                    is_approved = false;
            }
            //group By Assemblies
            int assInd = shape.Nodes.Add(
                new MeasurementNode(assembliesCaption, node_num++, MeasurementNode.NodeKind.AssemblyGroup, mId, true));
            TreeNode mGrp2 = shape.Nodes[assInd];
            
            foreach (int k in mDimensionsList.Keys)
            {
                bool temp = true;
                TreeNode mNode = mDimensionsList[k].GetMeasurmentTreeNode(ref node_num, k + 1, searchedMid, ref searchedNodeNum, ref temp);
                mGrp2.Nodes.Add(mNode);
                if (!temp)
                    is_approved = false;
            }
            //InfoLocations
            if (IGManager.Options.useLocations)
            {
                int mocationInd = shape.Nodes.Add(
                    new MeasurementNode(physicalDimCaption, node_num++, MeasurementNode.NodeKind.Group, -1, true));
                TreeNode mGrp3 = shape.Nodes[mocationInd];
                foreach (int k in mConnectionPointsList.Keys)
                {
                    bool temp = true;
                    TreeNode mNode = mConnectionPointsList[k].GetMeasurmentTreeNode(ref node_num, k + 1, searchedMid, ref searchedNodeNum, ref temp);
                    mGrp3.Nodes.Add(mNode);
                    if (!temp)
                        is_approved = false;
                }
            }
            return shape;
        }
            
       
        /// <summary>
        /// Gives a flat tree of the shape and, when useLocations is on, one Location node per
        /// connection point, labeled with its key plus one and tied to that location's ID.
        /// </summary>
        internal override TreeNode GetTreeNode(ref int key, int parent, int fathersType, ref int actInd)
        {
            string notApprovedCaption = IGManager.Strings.GetString(@"not_aprobed", IGManager.Culture);
            string locationCaption = IGManager.Strings.GetString(@"location_caption", IGManager.Culture);

            string shapeName = mUserName.Trim().Equals(string.Empty) ? notApprovedCaption : mUserName;
            TreeNode shape = new MeasurementNode(Ballon + @"-" + shapeName, key++, MeasurementNode.NodeKind.Shape, mId, true);
            if (IGManager.Options.useLocations)
            {
                foreach (int k in mConnectionPointsList.Keys)
                {
                    string name = locationCaption + @": " + (k + 1);
                    TreeNode mLoc = new MeasurementNode(name, key++, MeasurementNode.NodeKind.Location, mConnectionPointsList[k].ID, true);
                    shape.Nodes.Add(mLoc);
                }
            }
            return shape;
        }
        /// <summary>
        /// return the gtoup of info controls
        /// </summary>
        internal override Control CreateInfoControl()
        {
            // The info control is tied to this shape's id only.
            GeoListInfoControl infoControl = new GeoListInfoControl(mId);
            return infoControl;
        }
        #endregion

        #region method to terminate
        /// <summary>
        /// Base data is terminated first, then every location and assembly. The lists are cleared
        /// and set to null, so any later call that touches them throws NullReferenceException.
        /// </summary>
        internal override void Terminate()
        {
            base.Terminate();
            //terminate all the connection points
            foreach (LocationData cp in mConnectionPointsList.Values)
            {
                cp.Terminate();
            }
            mConnectionPointsList.Clear();
            mConnectionPointsList = null;
            //terminate all the measurments
            foreach (MeasurmentData mData in mDimensionsList.Values)
            {
                mData.Terminate();
            }
            mDimensionsList.Clear();
            mDimensionsList = null;
            mTagList.Clear(); mTagList = null;
        }
        #endregion

        #region overriden methods
        /// <summary>
        /// retun string representing this object
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return @"this Object is Structure:ID: " + ID + @",Index:" + Index;
        }


        #endregion
        #endregion

        #region DSP Methods
        /// <summary>
        /// Adds one (measurement ID, location ID) pair per location for every measList and assembly
        /// entry, followed by the location's own results. For example, two locations with three
        /// measurements and one assembly give eight pairs plus the location results. A shape with
        /// no locations adds nothing.
        /// </summary>
        internal void CollectResults(ref List<Report.DimResult> mdimResults)
        {
            foreach (LocationData loc in mConnectionPointsList.Values)
            {
                //for each mData all locations
                
                //measurments
                foreach (MeasurmentData meas in measList.Values)
                {
                    Report.DimResult dimresult = new Report.DimResult();
                    dimresult.mid = meas.ID;
                    dimresult.locId = loc.ID;
                    mdimResults.Add(dimresult);
                }
                //assemblies
                foreach (MeasurmentData meas in mDimensionsList.Values)
                {
                    Report.DimResult dimresult = new Report.DimResult();
                    dimresult.mid = meas.ID;
                    dimresult.locId = loc.ID;
                    mdimResults.Add(dimresult);
                }

                //add location measurments
                loc.CollectDimResults(ref mdimResults);

            }
        }
        #region DSP Analyzing Methods
        /// <summary>
        /// this methof analyze encapsolate all the old objects with the new shape
        /// </summary>
        /// <param name="analyzeData"></param>
        /// <param name="phisical_path"></param>
        internal void ApplySuggestions(UnanalyzeStructureObject analyzeData, string phisical_path, 
            ref ReportTemplate report, ref ReportProjectManager analyzer)
        {
            // Clears the base data and tags before the suggestions are replayed.
            ClearAll();
            mTagList.Clear();

            int connectionPoints = 1;
            foreach (UnanalyzeStructureObject.dimSuggest suggest in analyzeData.Suggestions)
            {
                // Every suggestion other than ApplyCP goes to the analyzer. An ApplyCP
                // suggestion's Title holds the wanted connection-point count, which falls back to
                // 1 when it is not an integer; the last such suggestion wins, and with none the
                // count stays 1.
                if (!suggest.Description.Equals(@"ApplyCP"))
                {
                    analyzer.ApplyStructureChange(mId, analyzeData, 
                        suggest, phisical_path, report);
                }
                //filter connection points suggestions
                else
                {
                    if (!int.TryParse(suggest.Title, out connectionPoints))
                        connectionPoints = 1;
                }

            }
            // Assigns the analyzed structure's list itself, not a copy, so the two objects share
            // it from here on.
            mTagList = analyzeData.TagList;
            //the number of connection points have changed thus, add cp
            if (connectionPoints != mConnectionPointsList.Count && connectionPoints > mConnectionPointsList.Count)
            {
                for (int i = mConnectionPointsList.Count; i < connectionPoints; i++)
                {
                    //adding connection points
                    int locId = ReportProjectManager.IncrementTemplateCounter(true, phisical_path, analyzer.GetProjectName());
                    report.AddLocation(mId, locId, analyzeData.Sheet, analyzeData.View);
                    //adding ballon and measurment list
                    for (int k = 0; k < 2; k++)
                    {
                        int listId = ReportProjectManager.IncrementTemplateCounter(true, phisical_path, analyzer.GetProjectName());//measurment id
                        report.AddChildMeasurement(locId, listId, false);
                    }
                }
            }

        }  
   
       
        #endregion
        #endregion

        #region Search and update methods
        /// <summary>
        /// Returns measList IDs followed by location IDs; assemblies are not included.
        /// </summary>
        internal override List<int> GetChildIds()
        {
            List<int> ids = new List<int>();
            foreach (DimentionObject dim in measList.Values)
            {
                ids.Add(dim.ID);
            }
            foreach (LocationData loc in mConnectionPointsList.Values)
            {
                ids.Add(loc.ID);
            }
            return ids;
        }
        /// <summary>
        /// Searches the base list first, then the assemblies; on a hit in the assemblies, index
        /// receives the key.
        /// </summary>
        internal override MeasurmentData FindById(int mid, ref int index)
        {
            MeasurmentData found = base.FindById(mid, ref index);
            if (found != null)
                return found;
            foreach (int k in mDimensionsList.Keys)
            {
                if (mDimensionsList[k].ID == mid)
                {
                    index = k;
                    return mDimensionsList[k];
                }
            }
            return null;
        }
        /// <summary>
        /// A matching index and ID in measList goes to the base class. Otherwise the assembly at
        /// that index is found by key alone, and every assembly sharing its name prefix is removed.
        /// The prefix is the SWName up to the string returned by StringResolver.DecodeString, which
        /// the name must contain, because IndexOf returning -1 makes Substring throw.
        /// </summary>
        internal override void RemoveMeasurment(int mid, int index, string path, string suffix)
        {
            if (measList.ContainsKey(index) && measList[index].ID == mid)
            {
                base.RemoveMeasurment(mid, index, path, suffix);
                return;
            }
            if (mDimensionsList.ContainsKey(index))
            {
                DimentionObject dim = mDimensionsList[index];
                string prefix = dim.SWName;
                prefix = prefix.Substring(0, prefix.IndexOf(StringResolver.DecodeString(-1831829309)));
                //remove all the assembly dimensions with the same name prefix
                for (int i = mDimensionsList.Keys.Count - 1; i > -1; i--)
                {
                    int key = mDimensionsList.Keys[i];
                    DimentionObject current = mDimensionsList[key];
                    if (current.SWName.StartsWith(prefix))
                    {
                        mDimensionsList.Remove(key);
                        current.SetFirstLevel();
                    }
                }
                //re-index the remaining dimensions
                int newKey = 0;
                // Renumbers the remaining keys densely from zero, so keys 0, 3 and 5 become 0, 1
                // and 2. A moved entry gets key i, which sorts after all earlier keys and before
                // all later ones, so it lands back at position i and the loop stays in step.
                for (int i = 0; i < mDimensionsList.Keys.Count; i++)
                {
                    int key = mDimensionsList.Keys[i];
                    if (key != newKey)
                    {
                        DimentionObject current = mDimensionsList[key];
                        mDimensionsList.Remove(key);
                        mDimensionsList.Add(newKey, (MeasurmentData)current);
                    }
                    newKey++;
                }
            }
        }
        /// <summary>
        /// Finds the old drawing object by swName and the new one by the suffix-swapped name; if
        /// the new one is missing, nothing is registered. An unchanged drawing is copied, a changed
        /// one is matched without analysis when autoAnalyze is off, and otherwise it is re-analyzed
        /// into a new shape.
        /// </summary>
        internal void SyncWithDrawing(int mid, ref DrawingObjectCollection oldObjects, ref DrawingObjectCollection newObjects,
            string oldSuffix, string newSuffix, ref SortedList<int, DimentionObject> newObjs, string phisical_path,
            ref ReportTemplate report, ref ReportProjectManager analyzer)
        {
            DrawingObject oldObject = oldObjects[swName];
            // Replace swaps every occurrence, so "A_old" with "_old" changed to "_new" becomes
            // "A_new".
            string newName = swName.Replace(oldSuffix, newSuffix);
            DrawingObject newObject = newObjects[newName];
            if (newObject == null)
                return;
            if (newObject.MatchesKey(oldObject))
            {
                //the shape didn't change, copy it
                ShapeData s = new ShapeData(ID, string.Empty, string.Empty, false);
                DimentionObject ss = s;
                this.CopyTo(ref ss);
                s.SWName = newName;
                s.mSheet = newObject.Sheet;
                s.mView = newObject.View;
                s.isInspection = newObject.IsInspection;
                CopyGeneral(s);
                CopyDimentionsList(ref newObjs, s);
                CopyMeasurements(ref s, ref oldObjects, ref newObjects, oldSuffix, newSuffix, ref newObjs);
                CopyLocations(ref s, ref oldObjects, ref newObjects, oldSuffix, newSuffix, ref newObjs);
                // In this branch the shape is registered only after all its children have been
                // copied into newObjs.
                newObjs.Add(s.ID, s);
                return;
            }
            if (!IGManager.Options.autoAnalyze)
            {
                UnanalyzeStructureObject unanalyzed = new UnanalyzeStructureObject(mId, swName, oldObject.Text.ToString(),
                    oldObject.Sheet, oldObject.View, oldObject.IsInspection);
                // Without auto-analysis, the old text is wrapped as an unanalyzed structure, and
                // whatever FindMatch returns is registered in the shape's place.
                DimentionObject match = unanalyzed.FindMatch(mId, ref oldObjects, ref newObjects, oldSuffix, newSuffix);
                newObjs.Add(match.ID, match);
                return;
            }
            //the shape changed, analyze it again
            UnanalyzeStructureObject oldStruct = new UnanalyzeStructureObject(mId, swName, oldObject.Text.ToString(),
                oldObject.Sheet, oldObject.View, oldObject.IsInspection);
            UnanalyzeStructureObject newStruct = new UnanalyzeStructureObject(mId, newName, newObject.Text.ToString(),
                newObject.Sheet, newObject.View, newObject.IsInspection);
            newStruct.Analyze(ReportProjectManager.MeasurementDefinitions);
            ShapeData shape = new ShapeData(newStruct);
            // The new shape is registered before ApplySuggestions, which adds locations and
            // measurements through the report.
            newObjs.Add(shape.ID, shape);
            shape.ApplySuggestions(newStruct, phisical_path, ref report, ref analyzer);
            // The old structure is passed to each new measList entry through SetSubDimension.
            shape.ApplySubDimension(oldStruct);
            CopyMeasurements(ref shape, ref oldObjects, ref newObjects, oldSuffix, newSuffix, ref newObjs);
            // Old locations are carried over only when the counts match; otherwise the re-analyzed
            // shape keeps its own.
            if (mConnectionPointsList.Count == shape.mConnectionPointsList.Count)
            {
                shape.ResetLocationStates();
                CopyLocations(ref shape, ref oldObjects, ref newObjects, oldSuffix, newSuffix, ref newObjs);
            }
        }
        private void ApplySubDimension(UnanalyzeStructureObject structure)
        {
            foreach (MeasurmentData m in measList.Values)
            {
                m.SetSubDimension(structure);
            }
        }
        /// <summary>
        /// Replaces the target's location list with clones matched against the new drawing, each
        /// keeping its old ID. Each clone is registered, and Add throws if that ID is already in
        /// newObjs.
        /// </summary>
        private void CopyLocations(ref ShapeData shape, ref DrawingObjectCollection oldObjects, ref DrawingObjectCollection newObjects,
            string oldSuffix, string newSuffix, ref SortedList<int, DimentionObject> newObjs)
        {
            shape.mConnectionPointsList = new SortedList<int, LocationData>();
            foreach (int k in mConnectionPointsList.Keys)
            {
                LocationData cp = mConnectionPointsList[k];
                LocationData cpcopy = cp.CloneWithDrawings(cp.ID, ref oldObjects, ref newObjects, oldSuffix, newSuffix, ref newObjs);
                newObjs.Add(cpcopy.ID, cpcopy);
                shape.mConnectionPointsList.Add(k, cpcopy);
            }
        }
        /// <summary>
        /// Replaces the target's assembly list, reusing registered copies or matching against the
        /// new drawing. A null match is dropped, which can leave gaps in the keys.
        /// </summary>
        private void CopyMeasurements(ref ShapeData shape, ref DrawingObjectCollection oldObjects, ref DrawingObjectCollection newObjects,
            string oldSuffix, string newSuffix, ref SortedList<int, DimentionObject> newObjs)
        {
            shape.mDimensionsList = new SortedList<int, MeasurmentData>();
            foreach (int k in mDimensionsList.Keys)
            {
                MeasurmentData m = mDimensionsList[k];
                MeasurmentData mcopy;
                if (newObjs.ContainsKey(m.ID))
                {
                    mcopy = (MeasurmentData)newObjs[m.ID];
                }
                else
                {
                    mcopy = (MeasurmentData)m.FindMatch(m.ID, ref oldObjects, ref newObjects, oldSuffix, newSuffix);
                    if (mcopy != null)
                        newObjs.Add(mcopy.ID, mcopy);
                }
                if (mcopy != null)
                    shape.mDimensionsList.Add(k, mcopy);
            }
        }
        /// <summary>
        /// Refreshes the measList entries only.
        /// </summary>
        internal override void Refresh()
        {
            foreach (MeasurmentData m in measList.Values)
            {
                m.Refresh();
            }
        }
        /// <summary>
        /// Returns false at the first invalid measList entry; an empty list is valid.
        /// </summary>
        internal override bool CheckValid()
        {
            foreach (MeasurmentData m in measList.Values)
            {
                if (!m.CheckValid())
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Checks the base first, then each assembly against the filter directly, then each
        /// location through its own HasMatch; the first hit returns true.
        /// </summary>
        internal override bool HasMatch(ObjectFilter filter)
        {
            if (base.HasMatch(filter))
                return true;
            foreach (MeasurmentData m in mDimensionsList.Values)
            {
                if (filter.PassFilter(m))
                    return true;
            }
            foreach (LocationData loc in mConnectionPointsList.Values)
            {
                if (loc.HasMatch(filter))
                    return true;
            }
            return false;
        }
        #endregion
    }
}
