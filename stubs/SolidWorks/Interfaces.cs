// Stand-in of the SolidWorks API for running the add-in here, not SolidWorks: the interfaces of namespace
// SldWorks the add-in calls, with only the members it calls, in the forms it calls them. As in the
// API, IX holds the members and X (the object's own interface) adds its events. Plain C#, no COM.
namespace SldWorks
{
    /// <summary>
    /// Holds signatures only, with no behaviour: the event delegates, and interfaces whose members
    /// often return object, so a caller casts a result such as ActiveView, SelectionManager,
    /// GetCurrentSheet or an annotation's GetDisplayData to the interface it needs; DrawingDoc does
    /// not extend ModelDoc2, so code that holds a drawing reaches its model members through a cast
    /// to ModelDoc2.
    /// </summary>
    public delegate int DSldWorksEvents_DocumentLoadNotify2EventHandler(string docTitle, string docPath);

    public delegate int DSldWorksEvents_DestroyNotifyEventHandler();

    public delegate int DDrawingDocEvents_DestroyNotifyEventHandler();

    public delegate int DDrawingDocEvents_NewSelectionNotifyEventHandler();

    public delegate int DModelViewEvents_DestroyNotify2EventHandler(int DestroyType);

    public delegate int DModelViewEvents_RepaintNotifyEventHandler(int repaintType);

    public interface ISldWorks
    {
        object ActiveDoc { get; }

        string RevisionNumber();

        bool SetAddinCallbackInfo(int ModuleHandle, object AddinCallbacks, int Cookie);

        ICommandManager GetCommandManager(int Cookie);

        string GetCurrentLanguage();

        string GetExecutablePath();

        string GetLocalizedMenuName(int MenuId);

        int AddMenuItem3(int DocumentType, int Cookie, string MenuItem, int Position, string MenuCallback, string MenuEnableMethod, string HintString, string BitmapFilePath);

        bool RemoveMenu(int DocType, string MenuItemString, string CallbackFcnAndModule);

        object OpenDoc(string FileName, int Type);

        ModelDoc2 OpenDoc6(string FileName, int Type, int Options, string Configuration, ref int Errors, ref int Warnings);

        ModelDoc2 IActivateDoc3(string Name, bool UseUserPreferences, ref int Errors);

        void CloseDoc(string Name);

        bool CloseAllDocuments(bool IncludeUnsaved);

        object GetFirstDocument();

        object GetMathUtility();

        object GetExportFileData(int FileType);

        void ShowBubbleTooltipAt(int PointX, int PointY, int ArrowPos, string TitleString, string MessageString, string BitmapFile);
    }

    public interface SldWorks : ISldWorks
    {
        event DSldWorksEvents_DocumentLoadNotify2EventHandler DocumentLoadNotify2;

        event DSldWorksEvents_DestroyNotifyEventHandler DestroyNotify;
    }

    public interface ICommandManager
    {
        ICommandGroup CreateCommandGroup(int UserID, string Title, string ToolTip, string Hint, int Position);

        bool RemoveCommandGroup(int UserID);
    }

    public interface ICommandGroup
    {
        string LargeIconList { get; set; }

        string SmallIconList { get; set; }

        string LargeMainIcon { get; set; }

        string SmallMainIcon { get; set; }

        int ShowInDocumentType { get; set; }

        bool HasMenu { get; set; }

        bool HasToolbar { get; set; }

        int AddCommandItem2(string Name, int Position, string HintString, string ToolTip, int ImageListIndex, string CallbackFunction, string EnableMethod, int UserID, int MenuTBOption);

        bool AddSpacer(int Position);

        /// <summary>The indexed property MenuPosition[DocumentType] of the API, in its setter form.</summary>
        void set_MenuPosition(int DocumentType, int Position);

        bool Activate();
    }

    public interface IModelDoc2
    {
        string GetPathName();

        string GetTitle();

        int GetType();

        object GetNext();

        ModelDocExtension Extension { get; }

        ModelViewManager ModelViewManager { get; }

        SketchManager SketchManager { get; }

        object SelectionManager { get; }

        object ActiveView { get; }

        object GetFirstModelView();

        int LengthUnit { get; set; }

        int GetUserPreferenceIntegerValue(int UserPreferenceValue);

        bool SetUserPreferenceIntegerValue(int UserPreferenceValue, int Value);

        object GetUserPreferenceTextFormat(int UserPreferenceValue);

        void SetFeatureManagerWidth(int Width);

        void ViewZoomtofit();

        void ViewZoomTo2(double x1, double y1, double z1, double x2, double y2, double z2);

        void ClearSelection2(bool All);

        void EditDelete();

        object InsertBOMBalloon2(int Style, int Size, int Upper, string UpperText, int Lower, string LowerText);

        void Save();
    }

    public interface ModelDoc2 : IModelDoc2
    {
    }

    public interface DrawingDoc
    {
        object GetCurrentSheet();

        object GetSheetNames();

        bool ActivateSheet(string Name);

        bool ActivateView(string ViewName);

        object GetFirstView();

        event DDrawingDocEvents_DestroyNotifyEventHandler DestroyNotify;

        event DDrawingDocEvents_NewSelectionNotifyEventHandler NewSelectionNotify;
    }

    public interface IModelDocExtension
    {
        bool SaveAs(string Name, int Version, int Options, object ExportData, ref int Errors, ref int Warnings);

        /// <summary>The indexed property CustomPropertyManager[Configuration] of the API, in its getter form.</summary>
        CustomPropertyManager get_CustomPropertyManager(string Configuration);

        bool SelectByID2(string Name, string Type, double X, double Y, double Z, bool Append, int Mark, object Callout, int SelectOption);
    }

    public interface ModelDocExtension : IModelDocExtension
    {
    }

    public interface CustomPropertyManager
    {
        object GetNames();

        void Get2(string FieldName, out string ValOut, out string ResolvedValOut);
    }

    public interface ExportPdfData
    {
        bool SetSheets(int Which, object Sheets);
    }

    public interface SelectionMgr
    {
        int GetSelectedObjectCount2(int Mark);

        int GetSelectedObjectType3(int Index, int Mark);

        object GetSelectedObject6(int Index, int Mark);
    }

    public interface IModelView
    {
        int FrameState { get; set; }

        MathTransform Orientation3 { get; }

        MathTransform Transform { get; }

        int GetViewHWnd();

        object GetNext();
    }

    public interface ModelView : IModelView
    {
        event DModelViewEvents_DestroyNotify2EventHandler DestroyNotify2;

        event DModelViewEvents_RepaintNotifyEventHandler RepaintNotify;
    }

    public interface ModelViewManager
    {
        FeatMgrView CreateFeatureMgrControl2(string Bitmap, string ProgId, string LicenseKey, string ToolTip, int WhichPane);
    }

    public interface IFeatMgrView
    {
        object GetControl();

        bool ActivateView();

        bool DeleteView();
    }

    public interface FeatMgrView : IFeatMgrView
    {
    }

    public interface MathUtility
    {
        object CreatePoint(object ArrayDataIn);
    }

    public interface MathPoint
    {
        object ArrayData { get; set; }

        object MultiplyTransform(MathTransform TransformObjIn);
    }

    public interface MathTransform
    {
    }

    public interface Sheet
    {
        string GetName();
    }

    public interface View
    {
        string Name { get; }

        object GetNextView();

        object GetOutline();

        DisplayDimension GetFirstDisplayDimension5();

        object GetFirstGTOL();

        object GetFirstDatumTag();

        object GetFirstSFSymbol();
    }

    public interface SketchManager
    {
        SketchPoint CreatePoint(double X, double Y, double Z);
    }

    public interface SketchPoint
    {
    }

    public interface TextFormat
    {
        bool Bold { get; set; }

        bool Italic { get; set; }

        bool Underline { get; set; }

        bool Strikeout { get; set; }

        double CharHeight { get; set; }
    }

    public interface IAnnotation
    {
        string GetName();

        object GetPosition();

        bool SetPosition(double X, double Y, double Z);

        object GetDisplayData();

        bool SetLeader3(int LeaderStyle, int LeaderSide, bool SmartArrowHeadStyle, bool Perpendicular, bool AllAround, bool MultiJog);
    }

    public interface Annotation : IAnnotation
    {
    }

    public interface DisplayData
    {
        int GetTextCount();

        string GetTextAtIndex(int Index);

        double GetTextHeightAtIndex(int Index);

        double GetTextAngleAtIndex(int Index);
    }

    public interface Note
    {
        double Angle { get; set; }

        object GetAnnotation();

        bool SetHeight(double Height);
    }

    public interface DisplayDimension
    {
        object GetNext3();

        object GetAnnotation();

        object GetDimension();

        Dimension GetDimension2(int Index);

        bool IsHoleCallout();

        bool Inspection { get; set; }

        string GetText(int WhichText);

        void SetText(int WhichText, string Text);

        TextFormat IGetTextFormat();

        bool SetTextFormat(int TextFormatType, object TextFormat);

        bool GetUseDocDual();

        void SetDual(bool UseDocSetting);

        int GetPrimaryPrecision();

        int GetPrimaryTolPrecision();
    }

    public interface IDimension
    {
        string FullName { get; }

        string Name { get; set; }

        double Value { get; set; }

        DimensionTolerance Tolerance { get; }

        bool GetSystemChamferValues(ref double Length, ref double Angle);
    }

    public interface Dimension : IDimension
    {
    }

    public interface DimensionTolerance
    {
        int Type { get; }

        double GetMaxValue();

        double GetMinValue();
    }

    public interface IGtol
    {
        object GetAnnotation();

        object GetNextGTOL();

        bool GetCompositeFrame();

        int GetFrameCount();

        int GetTextCount();

        string GetTextAtIndex(int Index);

        double GetTextHeightAtIndex(int Index);

        double GetHeight();

        string GetPTZHeight();

        object GetFrameValues(short FrameNumber);

        object GetFrameSymbols2(short FrameNumber);

        object GetFrameDiameterSymbols(short FrameNumber);

        bool SetFrameValues(short FrameNumber, string Tol1, string Tol2, string Datum1, string Datum2, string Datum3);
    }

    public interface Gtol : IGtol
    {
    }

    public interface IDatumTag
    {
        object GetAnnotation();

        object GetNext();

        string GetLabel();

        double GetTextHeightAtIndex(int Index);
    }

    public interface DatumTag : IDatumTag
    {
    }

    public interface ISFSymbol
    {
        object GetAnnotation();

        object GetNext();

        int GetSymbol();

        bool GetSymbolAllAround();

        string GetText(int Index);

        int GetDirectionOfLay();

        int GetSymbolSurfaceTexture();

        double GetTextHeightAtIndex(int Index);
    }

    public interface SFSymbol : ISFSymbol
    {
    }
}
