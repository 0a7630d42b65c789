/*
 * Measurement type of the structure family holding an ordered list of member names, each plain or
 * RTF text. Members live in a SortedList whose keys stay 0 to Count-1: add uses Count as the next
 * key and RemoveMember renumbers later keys, so index access stays contiguous. ToString joins the
 * members into one RTF string through a RichTextBox.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TelmeNix.Settings.Data_objects
{
    public class StructureTypeDefintion : MeasurmentTypeDefintion
    {
        private bool _fromSetting;
        private SortedList<int, String> _members;

        public StructureTypeDefintion(String name, bool fromSetting)
            :base(name, MeasurmentsDataRow.CONST_STRUCTURE)
        {
            _fromSetting = fromSetting;
            _members = new SortedList<int, String>();
        }
        
        public int Count
        {
            get
            {
                return _members.Count;
            }
        }

        /// <summary>
        /// has this structure been loaded from setting (or only in the process of editing\creating)
        /// </summary>
        public bool IsFromSetting
        {
            get
            {
                return _fromSetting;
            }
        }

        public String this[int index]
        {
            get 
            {
                // A key not in the list yields null instead of throwing.
                if (_members.ContainsKey(index)) return _members[index];
                return null;
            }
        }

        public void add(String memberName)
        {
            int i = _members.Count;
            _members.Add(i, memberName);
        }

        public void changeMember(int i, String newVal)
        {
            // Indexes at or past Count are ignored, since assigning them would add a new key.
            if (i >= _members.Count) return;
            _members[i] = newVal;
        }

        internal bool ContainsMember(string memberName)
        {
            foreach(String str in _members.Values)
            {
                if (RtfHelpers.SameTextAndFormatting(str, memberName)) return true;
            }
            return false;
        }

        /// <summary>
        /// Each member is placed at the end of the box, RTF members by replacing an empty selection
        /// there and plain ones as text, with '; ' between members. For example, 'A' and 'B' give
        /// RTF whose text is 'A; B'.
        /// </summary>
        protected String getMembersString()
        {
            RichTextBox rtb = new RichTextBox();
            for (int i = 0; i < _members.Count; i++)
            {
                if (RtfHelpers.IsRtfText(_members[i]))
                {
                    rtb.Select(rtb.Text.Length, 0);
                    rtb.SelectedRtf = _members[i];
                }
                else
                {
                    rtb.AppendText(_members[i]);
                }
                if (i < _members.Count - 1)
                {
                    rtb.AppendText(@"; ");
                }
            }
            return rtb.Rtf;
        }

        /// <summary>
        /// removing a member by index
        /// </summary>
        /// <param name="index"></param>
        internal void RemoveMember(int index)
        {
            if (index >= _members.Count) return;
            _members.Remove(index);
            // Shifts each key above the removed one down by one: with keys 0,1,2 and index 1
            // removed, key 2 is taken out and re-added as 1, leaving 0,1.
            for (int i = 0; i < _members.Keys.Count; i++)
            {
                int key = _members.Keys[i];
                if (key > index)
                {
                    int newKey = key - 1;
                    String val = _members[key];
                    _members.RemoveAt(i);
                    _members.Add(newKey, val);
                }
            }
        }

        public void removeAll()
        {
            _members.Clear();
        }

        public override string ToString()
        {
            String members = getMembersString();
            
            return _name + "=" + members;
        }
    }
}
