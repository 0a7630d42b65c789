/*
 * Models a dimension structure that owns its measurements in a SortedList keyed by index, so
 * iteration follows ascending index. Instances come from a copy, from a saved XML node, or start
 * empty for a sheet and view. ToXmlElement writes the same "measList" layout that the XML
 * constructor reads back. Removal paths call DimentionObject.RaiseRemoved before dropping an
 * entry, and loading lets DimentionObject.RaiseChanged supply a replacement for each measurement.
 * The report helpers walk a list passed in by the caller rather than measList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using TelmeNix.Forms;
using TelmeNix.Forms.InfoControls;
using System.Windows.Forms;
using TelmeNix.Settings;


using TelmeNix.Drawing;
using TelmeNix.Filters;
using TelmeNix.Settings.Data_objects;

namespace TelmeNix.Data_objects
{
    /// <summary>
    /// Represent Dimention Structure 
    /// that contain list of Measurments
    /// </summary>
    public class StructureObject : DimentionObject
    {
        #region Fields

        /// <summary>
        /// Each key equals the entry's Index when added. ReplaceMeasurment and RemoveMeasurment
        /// take this key, not a position.
        /// </summary>
        protected SortedList<int, MeasurmentData> measList;

        #endregion Fields

        #region Constructors

        public StructureObject(int id, StructureObject other)
            : base(id, other)
        {
            measList = new SortedList<int, MeasurmentData>();
            // The new list holds the same MeasurmentData instances as other, so a change to one
            // entry is seen through both structures.
            foreach (int key in other.measList.Keys)
            {
                MeasurmentData measD = other.measList[key];
                measList.Add(key, measD); 
            }
        }

        public StructureObject(XmlNode sNode)
            : base(sNode)
        {
            measList = new SortedList<int, MeasurmentData>();
            // Requires a "measList" child; without it, SelectSingleNode returns null and the loop
            // throws.
            foreach (XmlNode mNode in sNode.SelectSingleNode("measList").ChildNodes)
            {
                MeasurmentData m = new MeasurmentData(mNode);
                // When two nodes share an index, only the first is kept.
                if (!measList.ContainsKey(m.Index))
                {
                    // The key is read from the parsed node before RaiseChanged, so any replacement
                    // object is stored under the saved index.
                    int index = m.Index;
                    MeasurmentData temp = (MeasurmentData)DimentionObject.RaiseChanged(m);
                    // A null result means no replacement was given; the parsed object is used
                    // instead, and only then is SetInnerLevel called on it.
                    if (temp == null)
                    {
                        temp = m;
                        temp.SetInnerLevel();
                    }
                    measList.Add(index, temp);
                }
            }
        }

        public StructureObject(int id, string sheet, string view) : base(id)
        {
            measList = new SortedList<int, MeasurmentData>();
            mSheet = sheet;
            mView = view;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Terminates the child measurements, then drops the list; any later call that touches
        /// measList on this instance will throw.
        /// </summary>
        internal override void Terminate()
        {
            base.Terminate();
            foreach (MeasurmentData mData in measList.Values)
                mData.Terminate();
            measList.Clear();
            measList = null;
        }

        internal void AddMeasurment(MeasurmentData m)
        {
            // The new index is one past the highest key, which equals the count while keys are dense.
            int newIndex = measList.Count == 0 ? 0 : measList.Keys[measList.Count - 1] + 1;
            // For keys 0, 1 and 4 the new index is 5, not the count 3; an empty list gives 0.
            m.Index = newIndex;
            m.SetInnerLevel();
            measList.Add(m.Index, m);
        }

        /// <summary>
        /// pos receives the zero-based position, in ascending key order, of the first entry with
        /// the given ID. When nothing matches, the method returns null and leaves pos unchanged.
        /// </summary>
        internal virtual MeasurmentData FindById(int mid, ref int pos)
        {
            int count = 0;
            foreach (MeasurmentData m in measList.Values)
            {
                if (m.ID == mid)
                {
                    pos = count;
                    return m;
                }
                count++;
            }
            return null;
        }

        public override Control GetMeasurmentInfoControl(ref List<Equipment> equipList, List<string> tolStrList, bool isLocPart, bool isReadOnly)
        {
            return null;
        }        

        /// <summary>
        /// IDs come out in ascending key order.
        /// </summary>
        internal override List<int> getMeasIdList()
        {
            List<int> mIDs = new List<int>();
            foreach (DimentionObject d in measList.Values)
            {
                mIDs.Add(d.ID);
            }
            return mIDs;
        }

        internal override XmlElement ToXmlElement(ref XmlDocument xDoc, int mIndex, bool is_shared)
        {
            XmlElement st = xDoc.CreateElement("structure");
            WriteXml(mIndex, ref xDoc, ref st);
            
            XmlElement mDataArr = xDoc.CreateElement("measList");
            // Each child is written with its key as the index argument and with is_shared false.
            foreach(int key in measList.Keys)
            {
                MeasurmentData md = measList[key];
                mDataArr.AppendChild(md.ToXmlElement(ref xDoc, key, false));
            }
            st.AppendChild(mDataArr);
            return st;
        }

        /// <summary>
        /// Walks mList, not this structure's own list. Row numbers move away from zero: a start of
        /// 2 gives 2, 3, 4, a start of -2 gives -2, -3, -4, and 0 counts upward. colIndex advances
        /// once per measurement, after AppendReportSection may also have moved it.
        /// </summary>
        internal virtual void AddToReport(int rowIndex, string ball, bool isSW, ref int colIndex, ref SortedList<string, List<string>> worksheetsColumns, ref SortedList<string, string[]> file_names, ref Report report, SortedList<int, MeasurmentData> mList)
        {
            int rwIndex;
            foreach (MeasurmentData hit in mList.Values)
            {
                rwIndex = rowIndex;
                rowIndex += (rowIndex < 0) ? -1 : 1;
                hit.AppendReportSection(rwIndex, ball, isSW, -1/*can't be efficint*/, ref colIndex, ref worksheetsColumns, ref file_names, ref   report);
                colIndex++;
            }
        }

        /// <summary>
        /// Uses the same row stepping as AddToReport. A null row from BuildReportRow is skipped but
        /// still uses up its row number.
        /// </summary>
        internal virtual void CollectRows(ref Report report, int rowIndex, ref ArrayList svRecord, string prBallon, bool isSW, SortedList<int, MeasurmentData> mList)
        {
            int structIndex;
            string[] row;

            foreach (MeasurmentData hit in mList.Values)
            {
                structIndex = rowIndex;
                rowIndex += (rowIndex < 0) ? -1 : 1;
                row = hit.BuildReportRow(ref report, structIndex, prBallon, isSW,-1/*can't be efficint*/);
                if (row != null)
                    svRecord.Add(row);
            }
        }

        /// <summary>
        /// Same as CollectRows, except that each row comes from BuildReportRowIndexed.
        /// </summary>
        internal virtual void CollectAlternateRows(ref Report report, int rowIndex, ref ArrayList svRecord, string prBallon, bool isSW, SortedList<int, MeasurmentData> mList)
        {
            int structIndex;
            string[] row;

            foreach (MeasurmentData hit in mList.Values)
            {
                structIndex = rowIndex;
                rowIndex += (rowIndex < 0) ? -1 : 1;
                row = hit.BuildReportRowIndexed(ref report, structIndex, prBallon, isSW, -1/*can't be efficint*/);
                if (row != null)
                    svRecord.Add(row);
            }
        }
        
        internal void ClearAll() 
        {
            // The update i--, i++ leaves i at 0, so each pass removes the current first entry and
            // the loop ends once Count reaches 0. Unlike after Terminate, the list stays usable
            // afterwards.
            for (int i = 0; i < measList.Count; i--, i++)
            {
                int key = measList.Keys[i];
                DimentionObject.RaiseRemoved(measList[key]);
                measList.Remove(key);
            }
        }

        internal void ReplaceMeasurment(int mid, int index, MeasurmentData mData)
        {
            // index is a key: a missing key throws KeyNotFoundException, and a mismatched ID
            // leaves the list unchanged without notice.
            if(measList[index].ID == mid)
                measList[index] = mData;
        }

        public override string ToString()
        {
            return "StructureId: " + ID + ",     ListPosition: " + Index;
        }

        internal override void ApplyDrawingObject(DrawingObject drawingObject)
        {
            base.ApplyDrawingObject(drawingObject);
        }

        internal virtual void RemoveMeasurment(int mid, int index, string sheet, string view)
        {
            // Removal happens only when the entry under key index has ID mid, and RaiseRemoved is
            // called before the entry leaves the list. A missing key throws.
            if (measList[index].ID == mid)
            {
                MeasurmentData mData = measList[index];
                DimentionObject.RaiseRemoved(mData);
                measList.Remove(index);
            }
        }

        internal override bool CheckValid()
        {
            return true;
        }

        internal override void SetAsNew()
        {           
        }

        /// <summary>
        /// Returns true at the first measurement that passes the filter, and false for an empty
        /// list.
        /// </summary>
        internal virtual bool HasMatch(ObjectFilter filter)
        {
            foreach (MeasurmentData mData in measList.Values) 
            {
                if (filter.PassFilter(mData)) 
                    return true;
            }
            return false;                   
        }

        #endregion Methods
    }
}
