/*
 * Models a location that groups measurements in measList, a sorted list keyed by position, and
 * turns them into tree nodes, XML and report rows. Every report method first calls HasNoReqCells,
 * so a location whose measurements all have blank required-cell text produces no report output.
 * The clone methods take a dictionary of already-created dimension objects keyed by measurement
 * ID, so a measurement shared by several locations is cloned once and that clone is reused.
 * Removal keeps the keys of the remaining measurements contiguous.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AlbIO;
using System.Collections;
using System.Xml;
using TelmeNix.Drawing;
using System.Windows.Forms;

namespace TelmeNix.Data_objects
{
    public class LocationData : StructureObject
    {
        public LocationData(int id, LocationData other)
            : base(id, other)
        { }

        public LocationData(XmlNode mNode)
            : base(mNode)
        { }

        public LocationData(int id, string sheet, string view)
            : base(id, sheet, view)
        { }

        /// <summary>
        /// Adds one DimResult per measurement, in ascending key order because measList is sorted,
        /// with only the measurement ID filled in.
        /// </summary>
        internal void CollectDimResults(ref List<Report.DimResult> r)
        {
            foreach (MeasurmentData md in measList.Values)
            {
                Report.DimResult dimr = new Report.DimResult();
                dimr.mid = md.ID;
                r.Add(dimr);
            }
        }

        /// <summary>
        /// A terminated location is kept in its shape but left out of reports until merged again.
        /// </summary>
        bool terminated;
        internal void TerminateProperty() { terminated = true; }
        internal void UnTerminate() { terminated = false; }
        internal bool IsTerminated() { return terminated; }

        /// <summary>
        /// Builds the copy through the (id, other) constructor; what gets copied is decided by the
        /// base class.
        /// </summary>
        internal LocationData CloneWithId(int newid)
        {
            return new LocationData(newid, this);
        }

        /// <summary>
        /// node_num is a running counter shared across the whole tree: the location takes the
        /// current value, then its children are numbered after it. is_approved is only ever cleared
        /// here, never set, so one unapproved child marks the caller's flag false.
        /// </summary>
        public override TreeNode GetMeasurmentTreeNode(ref int node_num, int index, int searchedMid, ref int searchedNodeNum, ref bool is_approved)
        {
            if (mId == searchedMid)
            {
                searchedNodeNum = node_num;
            }
            string loc_name;
            string loc_num_toDisplay;

            loc_name = IGManager.Strings.GetString("Location_header", IGManager.Culture);

            // A blank or whitespace-only user name falls back to the localized header, e.g. index
            // 3 gives "3.   " followed by that header.
            if (mUserName.Trim().Equals(string.Empty))
                loc_num_toDisplay = index + ".   " + loc_name;
            else
                loc_num_toDisplay = index + ".   " + mUserName;
            MeasurementNode loc_tn;
            // Example: with node_num 5 the location node is numbered 5 and the first child sees 6.
            node_num++;
            loc_tn = new MeasurementNode(loc_num_toDisplay, node_num - 1, MeasurementNode.NodeKind.LocationDimention, mId, true);
            bool msh;

            foreach (int key in measList.Keys)
            {
                // Reset for each child so that one child's false result does not carry over to the
                // next child.
                msh = true;
                // Keys start at zero, so the child's display index is key + 1.
                loc_tn.Nodes.Add(measList[key].GetMeasurmentTreeNode(ref node_num, key + 1, searchedMid, ref searchedNodeNum, ref msh));
                if (!msh)
                    is_approved = false;
            }
            return loc_tn;
        }

        #region XML

        internal override XmlElement ToXmlElement(ref XmlDocument xdoc, int index, bool printAppCommonParam)
        {
            // Passes false for printAppCommonParam whatever the caller asked, then marks the
            // element with type="Location".
            XmlElement locationEl = base.ToXmlElement(ref xdoc, index, false);
            XmlAttribute xtype = xdoc.CreateAttribute("type");
            xtype.Value = "Location";
            locationEl.SetAttributeNode(xtype);

            return locationEl;
        }

        #endregion

        #region report

        /// <summary>
        /// Writes a header row made of the location name plus six empty cells, then delegates with
        /// iteration 1, print_value false and this location's own measList in place of the
        /// passed-in proxies.
        /// </summary>
        internal override void CollectRows(ref Report repToAdd, int iteration_num, ref ArrayList summ, string loc_name, bool print_value, SortedList<int, MeasurmentData> custom_proxies)
        {
            if (!HasNoReqCells())
            {
                summ.Add(new string[] { loc_name, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty });
                int itr = 1;
                base.CollectRows(ref repToAdd, itr, ref summ, loc_name, false, this.measList);
            }
        }

        internal override void CollectAlternateRows(ref Report repToAdd, int iteration_num, ref ArrayList summ, string loc_name, bool print_value, SortedList<int, MeasurmentData> custom_proxies)
        {
            if (!HasNoReqCells())
            {
                summ.Add(new string[] { loc_name, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty });
                int itr = 1;
                base.CollectAlternateRows(ref repToAdd, itr, ref summ, loc_name, false, this.measList);
            }
        }

        /// <summary>
        /// Adds the "WORK AREA" field rows at the current loc_num and advances it, so the location
        /// uses one number before its measurements are numbered.
        /// </summary>
        internal override void AddToReport(int iteration_num, string balloonPrefix, bool print_val, ref int loc_num, ref SortedList<string, List<string>> constr, ref SortedList<string, string[]> stand, ref Report rep, SortedList<int, MeasurmentData> custom_proxies)
        {
            if (!HasNoReqCells())
            {
                ReportTemplate.AddExcelFieldRows(loc_num, balloonPrefix, "WORK AREA", ref stand, ref constr);
                loc_num++;
                int itr = 1;
                base.AddToReport(itr, balloonPrefix, print_val, ref loc_num, ref constr, ref stand, ref rep, this.measList);
            }
        }

        internal override string WriteReportEntry(string query_val, ref Report iGReport, int iteration_num, out int width, int excel_column, int tab)
        {
            // width is 14 even when the method returns an empty string; the children's widths are
            // discarded.
            width = 14;
            if (HasNoReqCells())
                return string.Empty;

            string res = string.Empty;
            int loc_width;
            string colName;
            // Joins the non-empty child entries, each followed by a tab, with newlines between
            // them: children returning "A", "" and "B" give "A\t" + NewLine + "B\t".
            foreach (MeasurmentData md in measList.Values)
            {
                colName = md.WriteReportEntry(string.Empty, ref iGReport, iteration_num, out loc_width, -1, 1);
                if (!colName.Equals(string.Empty))
                {
                    if (!res.Equals(string.Empty))
                        res += Environment.NewLine;
                    res += colName + "\t";
                }
            }
            return res;
        }

        internal override void WriteReportTables(string query_val, ref Report iGReport, int iteration_num, ref List<string[]> dt, ref List<int[]> merges, int rel_loc, int excel_col)
        {
            if (HasNoReqCells())
                return;
            // A seven-column summary row headed by query_val is paired with a merge row of seven
            // 2s, so dt and merges stay the same length.
            string[] summary = new string[] { query_val, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            dt.Add(summary);
            merges.Add(new int[] { 2, 2, 2, 2, 2, 2, 2 });
            int itr = 1;
            // Children are written in key order with relative positions 1, 2, 3, and this
            // location's ID is passed as their iteration number.
            foreach (MeasurmentData md in measList.Values)
            {
                md.WriteReportTables(query_val, ref iGReport, ID, ref dt, ref merges, itr, -1);
                itr++;
            }
        }

        #endregion

        /// <summary>
        /// Returns true for an empty measList as well; text that is only whitespace counts as
        /// empty.
        /// </summary>
        internal bool HasNoReqCells()
        {
            foreach (MeasurmentData d in measList.Values)
            {
                if (!d.ReqCellStr.Trim().Equals(string.Empty))
                    return false;
            }
            return true;
        }

        public override string ToString()
        {
            return "Location ID: " + ID + " Index: " + Index;
        }

        /// <summary>
        /// The clone keeps this location's ID, sheet and view and gets a fresh measList with the
        /// same keys. A measurement already in created_mDimAl is reused; otherwise the result of
        /// FindChild is registered there under its own ID.
        /// </summary>
        internal LocationData CloneWithDimensions(ref SortedList<int, DimentionObject> created_mDimAl)
        {
            LocationData Res = new LocationData(ID, Sheet, View);
            DimentionObject loc_d = (DimentionObject)Res;
            CopyTo(ref loc_d);

            Res.measList = new SortedList<int, MeasurmentData>();
            MeasurmentData md, res_md;
            foreach (int key in measList.Keys)
            {
                md = (measList[key]);
                if (created_mDimAl.ContainsKey(md.ID))
                    res_md = (MeasurmentData)created_mDimAl[md.ID];
                else
                {
                    res_md = (MeasurmentData)((DimentionObject)md).FindChild(md.ID);
                    created_mDimAl.Add(res_md.ID, (DimentionObject)res_md);
                }
                Res.measList.Add(key, res_md);
            }
            return Res;
        }

        /// <summary>
        /// If the removed measurement appears elsewhere, its appearance count is decremented;
        /// otherwise it is set back to first level.
        /// </summary>
        internal override void RemoveMeasurment(int mid, int index, string folder, string name)
        {

            // Does nothing unless the entry at this key is the measurement named by mid.
            if (!(measList.ContainsKey(index)) || measList[index].ID != mid)
                return;
            //check the total number of children under the dim object
            int number_of_Children = measList.Count;

            DimentionObject md_dim = measList[index];
            measList.Remove(index);

            if (md_dim.AppCounter > 1)
            {
                md_dim.DecrementAppearance();
            }
            else
            {
                md_dim.SetFirstLevel();
            }


            //if the index is the only element - create a new doc
            if (index == 0 || (index == 1 && number_of_Children == 2))
            {
                // The new ID comes from the template counter for this folder and name.
                // RaiseChanged may hand back a replacement object, which is used when it is not
                // null.
                int newId = ReportProjectManager.IncrementTemplateCounter(true, folder, name);
                MeasurmentData newMD = new MeasurmentData(newId);

                MeasurmentData tmp = (MeasurmentData)DimentionObject.RaiseChanged(newMD);
                if (tmp != null)
                    newMD = tmp;

                newMD.SetInnerLevel();

                measList.Add(index, newMD);
            }
            else
            {
                // Moves every later key down by one: with keys 0..3, removing 1 moves 2 to 1 and 3
                // to 2. measList[i] is read directly, so keys must run from 0 to count-1 with no
                // gaps.
                for (int i = index + 1; i < number_of_Children; i++)
                {
                    MeasurmentData md2 = measList[i];
                    measList.Remove(i);
                    measList.Add(i - 1, md2);
                }
            }
        }

        internal void RemoveNamedMeasurments()
        {
            // Walks backwards because each Remove shifts the positions of the later keys. Keys are
            // not renumbered afterwards, so gaps can remain.
            for (int i = measList.Keys.Count - 1; i > -1; i--)
            {
                int x = measList.Keys[i];
                DimentionObject dim = measList[x];
                // Only measurements with a non-blank SWName are removed, and each is given the
                // same appearance or level update as in RemoveMeasurment.
                if (!dim.SWName.Trim().Equals(string.Empty))
                {
                    measList.Remove(x);
                    if (dim.AppCounter > 1)
                    {
                        dim.DecrementAppearance();
                    }
                    else
                    {
                        dim.SetFirstLevel();
                    }
                }
            }
        }

        internal LocationData CloneWithDrawings(int new_id,
                                  ref DrawingObjectCollection source_doc,
                                  ref DrawingObjectCollection target_doc,
                                  string source_constr_sheet,
                                  string target_constr_sheet,
                                  ref SortedList<int, DimentionObject> created_mDimAl)
        {
            // The new location starts with an empty sheet and view; CopyTo then copies the base
            // state from this location.
            LocationData newLoc = new LocationData(new_id,
                                                     ReportProjectManager.emptyString,
                                                     ReportProjectManager.emptyString);
            DimentionObject newLoc_dim = (DimentionObject)newLoc;
            CopyTo(ref newLoc_dim);

            MeasurmentData currMD, newMD;
            foreach (int key in measList.Keys)
            {
                currMD = measList[key];
                if (created_mDimAl.ContainsKey(currMD.ID))
                    newMD = (MeasurmentData)created_mDimAl[currMD.ID];
                else
                {
                    // FindMatch looks up the counterpart of this measurement between the source
                    // and target drawing collections and constraint sheets.
                    newMD = (MeasurmentData)currMD.FindMatch(currMD.ID,
                                                               ref source_doc,
                                                               ref target_doc,
                                                               source_constr_sheet,
                                                               target_constr_sheet);
                    //added since otherwise the dim object isn't added to the measurment lists
                    if (newMD != null)
                        created_mDimAl.Add(newMD.ID, (DimentionObject)newMD);
                }
                // When no match is found, the key is left out, so the clone can hold fewer
                // measurements than the original and its keys can have gaps.
                if (newMD != null)
                    newLoc.measList.Add(key, newMD);
            }

            return newLoc;
        }
    }
}
