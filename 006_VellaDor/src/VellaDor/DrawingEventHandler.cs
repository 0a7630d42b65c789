/*
 * Handles events of one open drawing for the add-in. When the drawing the manager reports as the
 * current revision is destroyed, it disposes the controls of the add-in's two feature manager
 * views, closes the project unless the add-in is closing documents itself, and unhooks everything.
 * On each selection change, it turns selected dimensions, GD&T frames, datum tags and surface
 * finish symbols into name strings. It reports these to the manager, or, while the add-in's
 * isInitialized flag is set, uses them to rewire a connection; shared add-in flags steer this
 * routing and are reset by it.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace VellaDor
{
    public class DrawingEventHandler : DocumentEventHandler
    {
        // Fields
        private SldWorks.DrawingDoc doc;
        /// <summary>
        /// Name of the last singly selected item that was routed; a non-empty match suppresses a
        /// repeat for the same item. Reset when the selection is cleared or several dimensions are
        /// selected.
        /// </summary>
        private string last_sel_dim_name;

        // Methods
        public DrawingEventHandler(SldWorks.ModelDoc2 modDoc, SwAddin addin)
            : base(modDoc, addin)
        {
            doc = (SldWorks.DrawingDoc)document;
            last_sel_dim_name = string.Empty;
        }

        /// <summary>
        /// ConnectModelViews gives each current view of the drawing its own DocView handler.
        /// </summary>
        public override bool AttachEventHandlers()
        {
            doc.DestroyNotify += new SldWorks.DDrawingDocEvents_DestroyNotifyEventHandler(OnDestroy);
            doc.NewSelectionNotify += new SldWorks.DDrawingDocEvents_NewSelectionNotifyEventHandler(OnNewSelection);
            ConnectModelViews();
            return true;
        }

        /// <summary>
        /// Also drops the document from the add-in's table of open documents.
        /// </summary>
        public override bool DetachEventHandlers()
        {
            doc.DestroyNotify -= new SldWorks.DDrawingDocEvents_DestroyNotifyEventHandler(OnDestroy);
            doc.NewSelectionNotify -= new SldWorks.DDrawingDocEvents_NewSelectionNotifyEventHandler(OnNewSelection);
            DisconnectModelViews();
            userAddin.DetachModelEventHandler(document);
            return true;
        }

        /// <summary>
        /// Teardown happens only for the drawing whose path equals the manager's current revision
        /// drawing; other drawings return 0 and stay hooked.
        /// </summary>
        public int OnDestroy()
        {
            //Handle drawing document close event
            var current_doc_name = ((SldWorks.IModelDoc2)((SldWorks.ModelDoc2)doc)).GetPathName();
            var current_rev_doc = userAddin.igManager.GetCurrentRevDrawing();
			if (userAddin!=null && current_doc_name.Equals(current_rev_doc))
            {
                SldWorks.IFeatMgrView view;
                Control dis_control;

                // Both views get the same steps: dispose the hosted control if present, then drop
                // the add-in's reference.
                view = (SldWorks.IFeatMgrView)userAddin.mainFeatureView;
                dis_control = (Control)view.GetControl();
                if (dis_control != null)
                {
                    dis_control.Dispose();
                }
                userAddin.mainFeatureView = null;

                view = (SldWorks.IFeatMgrView)userAddin.secondaryFeatureView;
                dis_control = (Control)view.GetControl();
                if (dis_control != null)
                {
                    dis_control.Dispose();
                }
                userAddin.secondaryFeatureView = null;

                // When closingDocuments is set, the project is left open.
                if (!userAddin.closingDocuments)
			    {
                    userAddin.igManager.CloseProject();
			    }
                this.DetachEventHandlers();
            }
			return 0;
        }


        /// <summary>
        /// Routes by count. None clears the remembered name. Exactly one item takes the single-item
        /// path whatever its type. With more, only dimension-like items count: a dimension plus a
        /// note is handled as a single dimension, while two dimensions and a note send two names to
        /// MultipleDimensionSelection.
        /// </summary>
        public int OnNewSelection()
        {
            SldWorks.SelectionMgr selectMgr = (SldWorks.SelectionMgr)((SldWorks.ModelDoc2)doc).SelectionManager;
            var selected_count = selectMgr.GetSelectedObjectCount2(0);
            if (selected_count == 0)
            {
                last_sel_dim_name = string.Empty;
                selectMgr = null;
                return 0;
            }
            if (selected_count == 1)
            {
                var select_type = selectMgr.GetSelectedObjectType3(1, 0);    
                object annot_obj = selectMgr.GetSelectedObject6(1, 0);
                // selectMgr goes by ref as null; the single-item path does not use it.
                selectMgr = null;
                return OnNewSelection(ref selectMgr, select_type, ref annot_obj);
            }
            else
            {
                //count types of dimension
                //choose on completely dimension
                var dim_list = new List<KeyValuePair<int, object>>();
                // Selection indices run from 1 to the count inclusive, as with index 1 above.
                for (var i = 1; i < selected_count + 1; i++)
                {
                    var sel_type = selectMgr.GetSelectedObjectType3(i, 0);
                    if (IsDimension(sel_type))
                    {
                        dim_list.Add(new KeyValuePair<int, object>(sel_type, selectMgr.GetSelectedObject6(i, 0)));
                    }
                }
                if (dim_list.Count == 0)
                {
                    selectMgr = null;
                    return 0;
                }
                if (dim_list.Count == 1)
                {
                    KeyValuePair<int, object> pair = dim_list[0];
                    var select_type = pair.Key;
                    object annot_obj = dim_list[0].Value;
                    var ret = OnNewSelection(ref selectMgr, select_type, ref annot_obj);
                    dim_list.Clear();
                    return ret;
                }
                else
                {
                    last_sel_dim_name = string.Empty;
                    var partial_dim_mult_class = new List<string>();
                    foreach (KeyValuePair<int, object> pair in dim_list)
                    {
                        partial_dim_mult_class.Add(HandleDimensionStr(pair.Key, pair.Value));
                    }
                    userAddin.igManager.MultipleDimensionSelection(partial_dim_mult_class);
                    dim_list.Clear();
                    return 0;
                }
            }
		}

        /// <summary>
        /// These four selection types are the ones counted as dimensions for filtering, naming and
        /// external reporting.
        /// </summary>
        private static bool IsDimension(int annot_type)
        {
            return annot_type.Equals((int)SwConst.swSelectType_e.swSelDIMENSIONS) ||
                annot_type.Equals((int)SwConst.swSelectType_e.swSelGTOLS) ||
                annot_type.Equals((int)SwConst.swSelectType_e.swSelDATUMTAGS) ||
                annot_type.Equals((int)SwConst.swSelectType_e.swSelSFSYMBOLS);
        }

        /// <summary>
        /// Order matters. A set selectingInternally flag is consumed first, so the add-in's own
        /// selection only updates the remembered name. Then a repeat of the same non-empty name is
        /// dropped. Then, if isInitialized is set, the item goes to rewiring; otherwise
        /// dimension-like items are reported. Non-dimension items give an empty name, which never
        /// counts as a repeat.
        /// </summary>
        private int OnNewSelection(ref SldWorks.SelectionMgr selectMgr, int select_type, ref object annot_obj)
        {
            var dim_name = HandleDimensionStr(select_type, annot_obj);
            if (userAddin.selectingInternally)
            {
                userAddin.selectingInternally = false;
                last_sel_dim_name = dim_name;
                annot_obj = null;
                return 0;
            }

            if (!last_sel_dim_name.Equals(string.Empty) && last_sel_dim_name.Equals(dim_name))
            {
                annot_obj = null;
                return 0;
            }
            last_sel_dim_name = dim_name;

            if (userAddin.isInitialized)
            {
                var rewire_dim = RewireDimension(select_type, annot_obj);
                annot_obj = null;
                return rewire_dim;
            }

            if (IsDimension(select_type))
            {
                userAddin.igManager.ExternalDimWasSelected(dim_name);
            }
            annot_obj = null;
	        return 0;
        }

        /// <summary>
        /// Builds the name the manager sees: a dimension's full name, or an annotation name with a
        /// suffix marking its kind, so a datum tag whose annotation is named Datum1 becomes
        /// Datum1(datum). Any other type yields an empty string.
        /// </summary>
        private static string HandleDimensionStr(int annot_type, object annot_obj)
        {
            string dim_name = string.Empty;
            if (IsDimension(annot_type))
            {
                if (annot_type.Equals((int)SwConst.swSelectType_e.swSelDIMENSIONS))
                {
                    SldWorks.Dimension annot = ((SldWorks.DisplayDimension)annot_obj).GetDimension2(0);
                    dim_name = ((SldWorks.IDimension)annot).FullName;
                    annot = null;
                }
                else if (annot_type.Equals((int)SwConst.swSelectType_e.swSelGTOLS))
                {
                    SldWorks.IAnnotation annot = (SldWorks.IAnnotation)((SldWorks.IGtol)(SldWorks.Gtol)annot_obj).GetAnnotation();
                    dim_name = ((SldWorks.IAnnotation)annot).GetName() + "(gd&t)";
                    annot = null;
                }
                else if (annot_type.Equals((int)SwConst.swSelectType_e.swSelDATUMTAGS))
                {
                    SldWorks.IAnnotation annot = (SldWorks.IAnnotation)((SldWorks.IDatumTag)(SldWorks.DatumTag)annot_obj).GetAnnotation();
                    dim_name = ((SldWorks.IAnnotation)annot).GetName() + "(datum)";
                    annot = null;
                }
                else if (annot_type.Equals((int)SwConst.swSelectType_e.swSelSFSYMBOLS))
                {
                    SldWorks.IAnnotation annot = (SldWorks.IAnnotation)((SldWorks.ISFSymbol)(SldWorks.SFSymbol)annot_obj).GetAnnotation();
                    dim_name = ((SldWorks.IAnnotation)annot).GetName() + "(sf)";
                    annot = null;
                }
            }
            return dim_name;
        }

        /// <summary>
        /// While isDirty is set, only GD&amp;T frames are rewired, using the bare annotation name
        /// without the suffix HandleDimensionStr adds. Otherwise plain dimensions are rewired only
        /// if the manager predicts success, hole callouts are skipped, and surface finish symbols
        /// show a message. Each rewire clears isInitialized, so the next selection is reported
        /// normally.
        /// </summary>
        private int RewireDimension(int select_type, object annot_obj)
        {
            if (userAddin.isDirty)
            {
                if (select_type == (int)SwConst.swSelectType_e.swSelGTOLS)
                {
                    SldWorks.Gtol gtol_obj = (SldWorks.Gtol)annot_obj;
                    SldWorks.IAnnotation tolanot = (SldWorks.IAnnotation)gtol_obj.GetAnnotation();
                    userAddin.igManager.UpdateGeoConnection(tolanot.GetName());
                    userAddin.isInitialized = false;
                    tolanot = null;
                    gtol_obj = null;
                }
                return 0;
            }
            // Types without a case, such as GD&T frames and datum tags here, leave with nothing
            // done.
            switch (select_type)
            {
                case (int)SwConst.swSelectType_e.swSelDIMENSIONS:
	                SldWorks.DisplayDimension dim_obj = (SldWorks.DisplayDimension)(annot_obj);
                    if (!dim_obj.IsHoleCallout())
                    {
                        SldWorks.Dimension dimanot = (SldWorks.Dimension)dim_obj.GetDimension2(0);
                        if (userAddin.igManager.WillUpdateDimConnectionSucceed(dimanot.FullName))
                        {
                            userAddin.igManager.UpdateDimConnection(dimanot.FullName);
                            userAddin.isInitialized = false;
                        }
                        dimanot = null;
                    }
                    else
                    {
                        dim_obj = null;
                        return 0;
                    }
                    break;
                case (int)SwConst.swSelectType_e.swSelSFSYMBOLS:
                    System.Windows.Forms.MessageBox.Show("The rewire method is failing for the dimension");
                    break;
            }
            return 0;
        }
    }
}
