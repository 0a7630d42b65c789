// Stand-in of the SolidWorks API for running the add-in here, not SolidWorks: an open document held in
// memory (path, title, type, sheets, custom properties, user preferences, one model view, the selection,
// the balloons inserted) that raises the drawing and model view events. The file itself is never read
// or drawn; saving copies it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace SldWorks
{
    public class DrawingDocClass : ModelDoc2, DrawingDoc
    {
        private readonly SldWorksClass app;
        private readonly string path;
        private readonly int type;
        private readonly ModelViewClass modelView = new ModelViewClass();
        private readonly Dictionary<int, int> userPreferences = new Dictionary<int, int>();
        private int currentSheet;

        public readonly List<string> SheetNames = new List<string> { "Sheet1" };
        public readonly SelectionMgrClass Selection = new SelectionMgrClass();
        public readonly CustomPropertyManagerClass CustomProperties = new CustomPropertyManagerClass();
        /// <summary>Balloons inserted by InsertBOMBalloon2 and sketch points made through SketchManager.</summary>
        public readonly List<object> Items = new List<object>();

        public DrawingDocClass(SldWorksClass app, string path, int type)
        {
            this.app = app;
            this.path = path;
            this.type = type;
            LengthUnit = (int)SwConst.swLengthUnit_e.swMM;
        }

        public event DDrawingDocEvents_DestroyNotifyEventHandler DestroyNotify;

        public event DDrawingDocEvents_NewSelectionNotifyEventHandler NewSelectionNotify;

        public int LengthUnit { get; set; }

        /// <summary>The view named by the last ActivateView.</summary>
        public string ActiveViewName { get; private set; }

        public int FeatureManagerWidth { get; private set; }

        public ModelDocExtension Extension
        {
            get { return new ModelDocExtensionClass(this); }
        }

        public ModelViewManager ModelViewManager
        {
            get { return new ModelViewManagerClass(); }
        }

        public SketchManager SketchManager
        {
            get { return new SketchManagerClass(this); }
        }

        public object SelectionManager
        {
            get { return Selection; }
        }

        public object ActiveView
        {
            get { return modelView; }
        }

        public string GetPathName()
        {
            return path;
        }

        public string GetTitle()
        {
            return Path.GetFileName(path);
        }

        int IModelDoc2.GetType()
        {
            return type;
        }

        public object GetNext()
        {
            return app.NextDocument(this);
        }

        public object GetFirstModelView()
        {
            return modelView;
        }

        /// <summary>Preferences never set read as 0.</summary>
        public int GetUserPreferenceIntegerValue(int UserPreferenceValue)
        {
            int value;
            userPreferences.TryGetValue(UserPreferenceValue, out value);
            return value;
        }

        public bool SetUserPreferenceIntegerValue(int UserPreferenceValue, int Value)
        {
            userPreferences[UserPreferenceValue] = Value;
            return true;
        }

        /// <summary>Every text format preference reads as plain text 3.5 mm high (in metres).</summary>
        public object GetUserPreferenceTextFormat(int UserPreferenceValue)
        {
            return new TextFormatClass { CharHeight = 0.0035 };
        }

        public void SetFeatureManagerWidth(int Width)
        {
            FeatureManagerWidth = Width;
        }

        public void ViewZoomtofit()
        {
        }

        public void ViewZoomTo2(double x1, double y1, double z1, double x2, double y2, double z2)
        {
        }

        public void ClearSelection2(bool All)
        {
            Selection.Clear();
        }

        /// <summary>Removes the selected balloons and sketch points from the document.</summary>
        public void EditDelete()
        {
            for (int i = 1; i <= Selection.GetSelectedObjectCount2(-1); i++)
            {
                Items.Remove(Selection.GetSelectedObject6(i, -1));
            }
            Selection.Clear();
        }

        /// <summary>Adds a balloon note with the upper text at the origin.</summary>
        public object InsertBOMBalloon2(int Style, int Size, int Upper, string UpperText, int Lower, string LowerText)
        {
            NoteClass note = new NoteClass(new AnnotationClass("Note" + (Items.Count + 1), UpperText));
            Items.Add(note);
            return note;
        }

        /// <summary>Nothing to write: the document's content is the file it was opened from.</summary>
        public void Save()
        {
        }

        public object GetCurrentSheet()
        {
            return new SheetClass(SheetNames[currentSheet]);
        }

        public object GetSheetNames()
        {
            return SheetNames.ToArray();
        }

        public bool ActivateSheet(string Name)
        {
            int index = SheetNames.IndexOf(Name);
            if (index < 0)
            {
                return false;
            }
            currentSheet = index;
            return true;
        }

        public bool ActivateView(string ViewName)
        {
            ActiveViewName = ViewName;
            return true;
        }

        /// <summary>The stand-in holds no drawing views.</summary>
        public object GetFirstView()
        {
            return null;
        }

        /// <summary>Selects an object of the given swSelectType_e (added to the selection) and raises NewSelectionNotify.</summary>
        public void Select(int selectType, object selected)
        {
            Selection.Add(selectType, selected);
            if (NewSelectionNotify != null)
            {
                NewSelectionNotify();
            }
        }

        /// <summary>Called when the application closes the document: its model view, then the document, raise their destroy events.</summary>
        internal void RaiseDestroy()
        {
            modelView.RaiseDestroy();
            if (DestroyNotify != null)
            {
                DestroyNotify();
            }
        }
    }

    public class ModelDocExtensionClass : ModelDocExtension
    {
        private readonly DrawingDocClass doc;

        public ModelDocExtensionClass(DrawingDocClass doc)
        {
            this.doc = doc;
        }

        /// <summary>Copies the document's file to Name; false with Errors = 1 when that fails.</summary>
        public bool SaveAs(string Name, int Version, int Options, object ExportData, ref int Errors, ref int Warnings)
        {
            Warnings = 0;
            try
            {
                File.Copy(doc.GetPathName(), Name, true);
                Errors = 0;
                return true;
            }
            catch (Exception)
            {
                Errors = 1;
                return false;
            }
        }

        public CustomPropertyManager get_CustomPropertyManager(string Configuration)
        {
            return doc.CustomProperties;
        }

        /// <summary>The stand-in holds no drawing entities to find by name or position: nothing is selected.</summary>
        public bool SelectByID2(string Name, string Type, double X, double Y, double Z, bool Append, int Mark, object Callout, int SelectOption)
        {
            if (!Append)
            {
                doc.Selection.Clear();
            }
            return false;
        }
    }

    /// <summary>Custom properties by name; a property's value is both its text and its resolved value.</summary>
    public class CustomPropertyManagerClass : CustomPropertyManager
    {
        public readonly Dictionary<string, string> Properties = new Dictionary<string, string>();

        /// <summary>Null when there are no properties.</summary>
        public object GetNames()
        {
            return Properties.Count == 0 ? null : new List<string>(Properties.Keys).ToArray();
        }

        public void Get2(string FieldName, out string ValOut, out string ResolvedValOut)
        {
            Properties.TryGetValue(FieldName, out ValOut);
            ResolvedValOut = ValOut;
        }
    }

    /// <summary>The selected objects with their swSelectType_e, indexed from 1 as in the API.</summary>
    public class SelectionMgrClass : SelectionMgr
    {
        private readonly List<KeyValuePair<int, object>> selected = new List<KeyValuePair<int, object>>();

        public void Add(int selectType, object obj)
        {
            selected.Add(new KeyValuePair<int, object>(selectType, obj));
        }

        public void Clear()
        {
            selected.Clear();
        }

        public int GetSelectedObjectCount2(int Mark)
        {
            return selected.Count;
        }

        /// <summary>0 (nothing) outside the selection.</summary>
        public int GetSelectedObjectType3(int Index, int Mark)
        {
            return Index < 1 || Index > selected.Count ? 0 : selected[Index - 1].Key;
        }

        /// <summary>Null outside the selection.</summary>
        public object GetSelectedObject6(int Index, int Mark)
        {
            return Index < 1 || Index > selected.Count ? null : selected[Index - 1].Value;
        }
    }

    public class SheetClass : Sheet
    {
        private readonly string name;

        public SheetClass(string name)
        {
            this.name = name;
        }

        public string GetName()
        {
            return name;
        }
    }

    /// <summary>The document's one window; it has no handle here and shows the sheet unrotated and unscaled.</summary>
    public class ModelViewClass : ModelView
    {
        public event DModelViewEvents_DestroyNotify2EventHandler DestroyNotify2;

        public event DModelViewEvents_RepaintNotifyEventHandler RepaintNotify;

        public int FrameState { get; set; }

        public MathTransform Orientation3
        {
            get { return new MathTransformClass(); }
        }

        public MathTransform Transform
        {
            get { return new MathTransformClass(); }
        }

        public int GetViewHWnd()
        {
            return 0;
        }

        public object GetNext()
        {
            return null;
        }

        /// <summary>Raises RepaintNotify with the given repaint type.</summary>
        public void Repaint(int repaintType)
        {
            if (RepaintNotify != null)
            {
                RepaintNotify(repaintType);
            }
        }

        internal void RaiseDestroy()
        {
            if (DestroyNotify2 != null)
            {
                DestroyNotify2(0);
            }
        }
    }

    /// <summary>
    /// Creates the pane's control as SolidWorks does, by the ProgId the add-in gives: an instance of the
    /// class carrying that ProgIdAttribute among the loaded assemblies (none found: no control).
    /// </summary>
    public class ModelViewManagerClass : ModelViewManager
    {
        public FeatMgrView CreateFeatureMgrControl2(string Bitmap, string ProgId, string LicenseKey, string ToolTip, int WhichPane)
        {
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (System.Reflection.ReflectionTypeLoadException)
                {
                    continue;
                }
                foreach (Type t in types)
                {
                    ProgIdAttribute progId = (ProgIdAttribute)Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute));
                    if (progId != null && progId.Value == ProgId)
                    {
                        return new FeatMgrViewClass((System.Windows.Forms.Control)Activator.CreateInstance(t));
                    }
                }
            }
            return new FeatMgrViewClass(null);
        }
    }

    public class FeatMgrViewClass : FeatMgrView
    {
        private System.Windows.Forms.Control control;

        public FeatMgrViewClass(System.Windows.Forms.Control control)
        {
            this.control = control;
        }

        public bool IsActive { get; private set; }

        public object GetControl()
        {
            return control;
        }

        public bool ActivateView()
        {
            IsActive = true;
            return true;
        }

        /// <summary>Removes the pane: its control is disposed.</summary>
        public bool DeleteView()
        {
            if (control != null)
            {
                control.Dispose();
                control = null;
            }
            IsActive = false;
            return true;
        }
    }

    public class SketchManagerClass : SketchManager
    {
        private readonly DrawingDocClass doc;

        public SketchManagerClass(DrawingDocClass doc)
        {
            this.doc = doc;
        }

        public SketchPoint CreatePoint(double X, double Y, double Z)
        {
            SketchPointClass point = new SketchPointClass(X, Y, Z);
            doc.Items.Add(point);
            return point;
        }
    }

    public class SketchPointClass : SketchPoint
    {
        public SketchPointClass(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; private set; }

        public double Y { get; private set; }

        public double Z { get; private set; }
    }

    public class TextFormatClass : TextFormat
    {
        public bool Bold { get; set; }

        public bool Italic { get; set; }

        public bool Underline { get; set; }

        public bool Strikeout { get; set; }

        public double CharHeight { get; set; }
    }

    /// <summary>Records the sheets chosen for a PDF export.</summary>
    public class ExportPdfDataClass : ExportPdfData
    {
        public object Sheets { get; private set; }

        public bool SetSheets(int Which, object Sheets)
        {
            this.Sheets = Sheets;
            return true;
        }
    }

    public class MathUtilityClass : MathUtility
    {
        public object CreatePoint(object ArrayDataIn)
        {
            return new MathPointClass { ArrayData = ((double[])ArrayDataIn).Clone() };
        }
    }

    public class MathPointClass : MathPoint
    {
        public object ArrayData { get; set; }

        /// <summary>The stand-in's transforms are identities: the point keeps its coordinates.</summary>
        public object MultiplyTransform(MathTransform TransformObjIn)
        {
            return new MathPointClass { ArrayData = ((double[])ArrayData).Clone() };
        }
    }

    /// <summary>The identity transform.</summary>
    public class MathTransformClass : MathTransform
    {
    }
}
