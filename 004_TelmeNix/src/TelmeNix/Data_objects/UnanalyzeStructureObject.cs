/*
 * Models a dimension whose imported text has not yet been broken into measurements. It keeps that
 * text, a list of dimSuggest entries, a list of tag integers and, optionally, an original object
 * it was copied from. The object counts as approved in CheckValid only while no original is
 * attached; approving through the info control clears the original and raises
 * IGManager.RaiseItemChanged. Analyze produces suggestions through UnitSuggestionParser, and
 * ShowAnalyzeForm lets them be edited in AnalyzeForm. ToXmlElement and the XML constructor share
 * one layout, with the original nested as an "original" element that is read back recursively.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using TelmeNix.Drawing;
using TelmeNix.Forms;
using TelmeNix.Forms.InfoControls;
using TelmeNix.Settings.Data_objects;

namespace TelmeNix.Data_objects
{
    public class UnanalyzeStructureObject : DimentionObject
    {
        #region Fields

        /// <summary>
        /// Tag values; loading from XML keeps them free of duplicates.
        /// </summary>
        List<int> tag_list;
        List<dimSuggest> suggestions;
        string imp_text;

        /// <summary>
        /// The object this one was copied from in FindMatch. A non-null value means this object is
        /// still awaiting approval.
        /// </summary>
        UnanalyzeStructureObject original_dimObj;

        #endregion Fields

        #region Constructors
        public UnanalyzeStructureObject(XmlNode sNode) : base(sNode)
        {
            // imp_text stays null when the node is absent.
            XmlNode impTextNode = sNode.SelectSingleNode("imp_text");
            if (impTextNode != null)
                imp_text = impTextNode.InnerText;
           
            suggestions = new List<dimSuggest>();
            // Suggestions are read from direct "suggest" children, and any field missing from one
            // of them loads as an empty string.
            foreach (XmlNode sugNode in sNode.SelectNodes("suggest"))
            {
                dimSuggest newSug = new dimSuggest();
                newSug.LoadFromXml(sugNode);
                suggestions.Add(newSug);
            }
                
            tag_list = new List<int>();
            int temp;
            XmlNode tList = sNode.SelectSingleNode("tagList");
            if (tList != null)
            {
                foreach (XmlNode tagNode in tList.SelectNodes("tag"))
                {
                    // Tags that are not integers are skipped, and a repeated value is added only
                    // once.
                    temp = -1;
                    if (int.TryParse(tagNode.InnerText, out temp))
                        if (!tag_list.Contains(temp))
                            tag_list.Add(temp);
                }
            }

            // The "original" child has the same layout, so this constructor parses it, recursing
            // as deep as the saved chain goes.
            impTextNode = sNode.SelectSingleNode("original");
                   
            if (impTextNode == null)
                original_dimObj = null;
            else
                original_dimObj = new UnanalyzeStructureObject(impTextNode);
        }

        /// <summary>
        /// Starts with no original, suggestions or tags, so CheckValid returns true.
        /// </summary>
        public UnanalyzeStructureObject( int s_id, string fullName, string s_text, 
                                         string sheet, string view, bool is_inspection) 
            : base(s_id)
        {
            imp_text = s_text;
            swName = fullName;
            suggestions = new List<dimSuggest>();
            tag_list = new List<int>();
            mSheet = sheet;
            mView = view;
            original_dimObj = null;
            isInspection = is_inspection;
        }

        public UnanalyzeStructureObject(int us_id, UnanalyzeStructureObject other)
            : base(us_id, other)
        {
            imp_text = other.imp_text;
            // The original is shared by reference, while the tags and suggestions below are copied
            // into new lists.
            original_dimObj = other.original_dimObj;

            tag_list = new List<int>();
            for (int i = 0; i < other.tag_list.Count; i++)
            {
                tag_list.Add(other.tag_list[i]);
            }

            suggestions = new List<dimSuggest>();     
            for (int i = 0; i < other.suggestions.Count; i++)
            {
                dimSuggest otherDimSug = other.suggestions[i];
                dimSuggest newDimSugg = new dimSuggest();
                // dimSuggest is a struct of four strings, so this rebuild gives an independent
                // value with the same fields.
                newDimSugg.SetFields(otherDimSug.Title, otherDimSug.Description, otherDimSug.Category, otherDimSug.Remark);
                suggestions.Add(newDimSugg);
            }
        }

        public List<dimSuggest> Suggestions
        {
            get { return suggestions; }
        }

        public List<int> TagList
        {
            get { return tag_list; }
        }

        #endregion Constructors

        #region Methods
        /// <summary>
        /// After this call, the Suggestions and TagList properties return null.
        /// </summary>
        internal override void Terminate()          
        {
            base.Terminate();
            tag_list.Clear();
            suggestions.Clear();
            tag_list = null;
            suggestions = null;
            original_dimObj = null;
        }

        /// <summary>
        /// Returns a copy with the new ID that keeps this object's text, tags, suggestions and
        /// original.
        /// </summary>
        internal override DimentionObject FindChild(int newID)         
        {
            return new UnanalyzeStructureObject(newID, this);
        }

        /// <summary>
        /// Runs the parser first when no suggestions exist, then shows the form modally. Both save
        /// outcomes take the edited suggestions and tag list from the form and return true, and
        /// finsih_analyze is true only for FinishAnalyze. Any other way of closing leaves both
        /// lists as they were and returns false.
        /// </summary>
        internal bool ShowAnalyzeForm(out bool finsih_analyze)          
        {
            finsih_analyze = false;
            if (suggestions == null) suggestions = new List<dimSuggest>();
            if (suggestions.Count == 0) Analyze(ReportProjectManager.MeasurementDefinitions);
            AnalyzeForm aForm = new AnalyzeForm(ReportProjectManager.MeasurementDefinitions, suggestions, tag_list);
            aForm.ShowDialog();
            switch (aForm.ClosingReason)
            {
                case AnalyzeForm.ClosingOptions.SaveAndExit:
                    suggestions = aForm.GetSuggestion(ref tag_list);
                    return true;
                case AnalyzeForm.ClosingOptions.FinishAnalyze:
                    suggestions = aForm.GetSuggestion(ref tag_list);
                    finsih_analyze = true;
                    return true;
                default:
                    return false;
            }
        }

        public override Control GetMeasurmentInfoControl(ref List<Settings.Data_objects.Equipment> equipList, 
                                                         List<string> tolStrList, 
                                                         bool isLocPart, bool isReadOnly)
        {
            // imp_text is converted to RTF for display, and CheckValid tells the control whether
            // the object is approved.
            string tempSchemText = Definitions.TelmeNix_Definitions.SW_IG_TagsConvertor.ConvertToRtf(imp_text);
            UnanalyzeStructureUserControl eUserControl = new UnanalyzeStructureUserControl(mId, mUserName, 
                swName, tempSchemText, CheckValid());
            if (isReadOnly)
                eUserControl.disableInputs();
            addHandlersToEvents(eUserControl);
            return eUserControl;    
        }

        private void addHandlersToEvents(UnanalyzeStructureUserControl userControl)         
        {
            userControl.ApprovedButton_Clicked += new MeasurementUserControlEventHandler(userControl_ApprovedButton_Clicked);
            userControl.ViewPrevInfo_Clicked += new MeasurementUserControlEventHandler(userControl_previous_Selected);
        }

        /// <summary>
        /// Handler for the view-previous button: builds the original's control read-only, with an
        /// empty equipment list and null tolerance strings.
        /// </summary>
        object userControl_previous_Selected(object sender, int mId, object data)
        {
            List<Equipment> empty_list = new List<Equipment>();
            return this.original_dimObj.GetMeasurmentInfoControl(ref empty_list, null, false, true);
        }

        /// <summary>
        /// Approval clears the original so that CheckValid becomes true, then announces the change
        /// with a pair of this mId and the Approved option value.
        /// </summary>
        object userControl_ApprovedButton_Clicked(object sender, int mId, object data)
        {
            SetAsNew();
            IGManager.RaiseItemChanged((object)this, (object)new KeyValuePair<int, int>(this.mId, (int)MeasurmentData.ApprovalSystem.ApprovOptions.Approved));
            return null;
        }

        /// <summary>
        /// When mId equals searchedMid, searchedNodeNum records the current node_num before it is
        /// post-incremented for this node. The label is Ballon plus " User:" and the user name, or
        /// a localized "dNoUser" string when the name is blank.
        /// </summary>
        public override TreeNode GetMeasurmentTreeNode(ref int node_num, int mIndex, int searchedMid, ref int searchedNodeNum, ref bool is_approved)
        {
            if (mId == searchedMid)
                searchedNodeNum = node_num;
            is_approved = CheckValid();
            string userName = IGManager.Strings.GetString("dNoUser", IGManager.Culture);
            string temp = (mUserName.Trim().Equals(string.Empty)) ? userName : mUserName;
            string txt = Ballon + " User:" + temp;
            TreeNode newNode = new MeasurementNode(txt, node_num++, MeasurementNode.NodeKind.unanalyze, mId, is_approved);
            return newNode;
        }

        internal override TreeNode GetTreeNode(ref int node_num, int mIndex, int searchedMid, ref int searchedNodeNum)
        {
            bool is_approved = CheckValid();
            return GetMeasurmentTreeNode(ref node_num, mIndex, searchedMid, ref searchedNodeNum, ref is_approved);
        }        

        internal override XmlElement ToXmlElement(ref XmlDocument xDoc, int mIndex, bool is_shared)
        {
            // A shared copy is written as "original" so that the XML constructor, which looks for
            // that name, loads it back as the nested original.
            string elemName = (is_shared) ? "original" : "unanalyze";
            XmlElement usoElem = xDoc.CreateElement(elemName);
            WriteXml(mIndex, ref xDoc, ref usoElem);

            XmlElement imp_textElem = xDoc.CreateElement("imp_text");
            imp_textElem.InnerText = imp_text;
            // Child order is base fields, suggest elements, imp_text, tagList, then the optional
            // original. The reader finds each child by name.
            foreach (dimSuggest sgst in suggestions)
            {
                usoElem.AppendChild(sgst.SaveToXml(ref xDoc));
            }
            usoElem.AppendChild(imp_textElem);            
            
            XmlElement tagListArr = xDoc.CreateElement("tagList");
            foreach (int tag in tag_list)
            {
                XmlElement tagListElem = xDoc.CreateElement("tag");
                tagListElem.InnerText = tag + string.Empty;
                tagListArr.AppendChild(tagListElem);
            }
            usoElem.AppendChild(tagListArr);


            if (original_dimObj != null)
            {
                // The original is written with its own Index and with is_shared true, which
                // recurses through any original it carries.
                XmlElement originalElem = original_dimObj.ToXmlElement(ref xDoc, original_dimObj.Index, true);
                usoElem.AppendChild(originalElem);
            }

            return usoElem;
        }
       
        /// <summary>
        /// The parser receives suggestions and tag_list by ref, so it may add to or replace both
        /// lists.
        /// </summary>
        internal void Analyze(List<MeasurmentDefinitionObject> mds_list)            
        {
            UnitSuggestionParser suggHandler = new UnitSuggestionParser(mds_list);         
            suggHandler.ParseSuggestions(imp_text, ref suggestions, ref tag_list);
        }      
 
        public override string ToString()
        {
            return "UnanalyzeStructureObject ID: " + ID + ",     ListPosition: " + Index;
        }

        internal override void ApplyDrawingObject(DrawingObject drawingObject)
        {
            base.ApplyDrawingObject(drawingObject);
        }

        /// <summary>
        /// Maps this structure onto another view by rewriting the drawing key, replacing every
        /// occurrence of this_viewSketch with other_viewSketch; for example, "D1@V1" becomes
        /// "D1@V2" for V1 and V2. If other_VSC has no match, the result is null. When the two
        /// drawing objects match by key, the copy keeps all analysis data. Otherwise it gets the
        /// same mId, empty suggestions and tags, the other drawing's text, and this object as its
        /// original, so it needs approval. In both cases the name, sheet and view come from the
        /// other side.
        /// </summary>
        internal override DimentionObject FindMatch(int new_id, ref DrawingObjectCollection this_VSC,
            ref DrawingObjectCollection other_VSC, string this_viewSketch, string other_viewSketch)
        {
            DrawingObject this_DO = this_VSC[swName];
            string copyStructureKey = swName.Replace(this_viewSketch, other_viewSketch);
            DrawingObject other_DO = other_VSC[copyStructureKey];
            if (other_DO == null) return null;
            DimentionObject new_dimStructure;
            bool isVariables = other_DO.MatchesKey(this_DO);
            if (isVariables)
            {
                new_dimStructure = FindChild(new_id);
            }
            else
            {
                new_dimStructure = new UnanalyzeStructureObject(mId, this);
            }

            UnanalyzeStructureObject uso = (UnanalyzeStructureObject)new_dimStructure;

            uso.swName = copyStructureKey;
            uso.mSheet = other_DO.Sheet;
            uso.mView = other_DO.View;

            if (!isVariables)
            {
                uso.suggestions = new List<dimSuggest>();
                uso.tag_list = new List<int>();
                uso.imp_text = other_DO.Text.ToString();
                uso.original_dimObj = this;
            }
            return new_dimStructure;
        }

        /// <summary>
        /// Approved exactly when no original is attached.
        /// </summary>
        internal override bool CheckValid()
        {
            return original_dimObj == null;
        }

        internal override void SetAsNew()
        {
            original_dimObj = null;
        }

        #endregion Methods

        /// <summary>
        /// One suggestion made of four strings.
        /// </summary>
        public struct dimSuggest
        {
            internal string Title;
            internal string Description;
            internal string Category;
            internal string Remark;

            /// <summary>
            /// The arguments map in order to Title, Description, Category and Remark.
            /// </summary>
            internal void SetFields(string op, string var, string formul, string typ)
            {
                Title = op;
                Description = var;
                Category = formul;
                Remark = typ;
            }

            /// <summary>
            /// Element names map Title to "option", Description to "variables", Category to "type"
            /// and Remark to "formula". A missing element gives an empty string.
            /// </summary>
            internal void LoadFromXml(XmlNode sNode)
            {
                XmlNode tempNode = sNode.SelectSingleNode("option");
                this.Title = (tempNode != null) ? tempNode.InnerText : string.Empty;

                tempNode = sNode.SelectSingleNode("variables");
                this.Description = (tempNode != null) ? tempNode.InnerText : string.Empty;

                tempNode = sNode.SelectSingleNode("type");
                this.Category = (tempNode != null) ? tempNode.InnerText : string.Empty;

                tempNode = sNode.SelectSingleNode("formula");
                this.Remark = (tempNode != null) ? tempNode.InnerText : string.Empty;

            }

            /// <summary>
            /// Writes the same four element names that LoadFromXml reads, so a saved suggestion
            /// loads back with equal fields.
            /// </summary>
            internal XmlElement SaveToXml(ref XmlDocument xDoc) 
            {
                XmlElement sugg = xDoc.CreateElement("suggest");
                
                XmlElement sugg_opt = xDoc.CreateElement("option");
                sugg_opt.InnerText = Title;
                sugg.AppendChild(sugg_opt);
                
                sugg_opt = xDoc.CreateElement("variables");
                sugg_opt.InnerText = Description;
                sugg.AppendChild(sugg_opt);
                
                sugg_opt = xDoc.CreateElement("type");
                sugg_opt.InnerText = Category;
                sugg.AppendChild(sugg_opt);
                
                sugg_opt = xDoc.CreateElement("formula");
                sugg_opt.InnerText = Remark;
                sugg.AppendChild(sugg_opt);
                
                return sugg;
            }
        } 
    }
}
