using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using ExcelEntriesDefinitionSetting;
using ExcelEntriesDefinitionSetting.DataObjects;
using TelmeNix.Data_objects;
using TelmeNix.Drawing;
using TelmeNix.Filters;
using TelmeNix.Forms;
using TelmeNix.Settings;
using TelmeNix.Settings.Data_objects;
using TelmeNix.Settings.Setting_Group_Forms;
using TelmeNix.Tools;

namespace TelmeNix
{
    /// <summary>
    /// The hub between the add-in, the open project, the program settings and the main pane.
    /// Its statics are what the rest of the program reads: the UI culture, the string table,
    /// the program settings and the program folder.
    /// </summary>
    public partial class IGManager
    {
        /// <summary>UI culture of every localized string.</summary>
        public static CultureInfo Culture { get; set; } = new CultureInfo("en");

        /// <summary>The program's string table (LocalizedResources).</summary>
        public static ResourceManager Strings { get; set; } = LocalizedResources.ResourceManager();

        /// <summary>Program settings, loaded from the settings file in ProgramLocation.</summary>
        public static TelmeNix.Settings.SettingsDB Options { get; set; }

        /// <summary>Folder the program runs from; file names are appended to it.</summary>
        public static string ProgramLocation { get; set; } = Path.GetDirectoryName(typeof(IGManager).Assembly.Location);

        /// <summary>Format of dimension values; the digits come from the NumberFormatInfo passed with it.</summary>
        public static string DOUBLE_FORMAT = "F";

        /// <summary>Revision counter written into a new report template.</summary>
        public static int revisionLevel = 1;

        /// <summary>Raised by RaiseItemChanged: the sender is the changed item, e is KeyValuePair(id, kind).</summary>
        internal static event GenericEventHandler ItemChanged;

        /// <summary>
        /// Told by an item (measurement, dimension behaviour, template item) that it changed:
        /// ids is KeyValuePair(item id, kind of change).
        /// </summary>
        public static void RaiseItemChanged(object item, object ids)
        {
            GenericEventHandler handler = ItemChanged;
            if (handler != null)
                handler(item, ids);
        }

        #region Instance state

        /// <summary>Kinds of drawing file GetDrawingName is asked for: the drawing and its model.</summary>
        private const string DRAWING_KIND = "LFO";

        private readonly IntPtr msgWindow;
        private readonly int swVersion;
        /// <summary>Unlicensed: the pane shows the not-analyzed logo and hides the reports view.</summary>
        private bool limited;
        /// <summary>Set when the add-in found no complete balloon table: note balloons can't be made.</summary>
        private bool balloonTableMissing;
        private readonly UpdateInfo updateInfo = new UpdateInfo();

        private ReportProjectManager project;
        /// <summary>Folder holding the project folder, with a trailing separator.</summary>
        private string projectFolder = string.Empty;
        private string projectName = string.Empty;
        private int currentRevision = -1;
        private string currentDrwRevName = string.Empty;
        private string currentDrawingPath = string.Empty;
        private readonly List<IGMainMenu> menus = new List<IGMainMenu>();

        /// <summary>Pane measurement waiting to be connected to the next selected drawing dimension.</summary>
        private int rewireId = -1;
        private string futureDrawingPath = string.Empty;
        private string futureRevision = string.Empty;
        private ExternalPropsDefaultNameListEditorForm importForm;
        private List<string> printOptions = new List<string>();

        /// <summary>True after a project was opened until the add-in has loaded its drawing.</summary>
        public bool IsJustOpen { get; set; }

        #endregion

        /// <summary>
        /// Made by the add-in when it connects: msgWindow receives the IGMessages, swVersion is the
        /// CAD major version. Loads the language and the program settings and checks the licence.
        /// </summary>
        public IGManager(IntPtr msgWindow, int swVersion)
        {
            this.msgWindow = msgWindow;
            this.swVersion = swVersion;
            LoadLanguage();
            Options = new SettingsDB();
            string settingsFile = ProgramLocation + TelmeNix.Properties.Settings.Default.SetFile;
            // A program folder without settings gets the settings file the add-in ships (embedded):
            // loading it adds the built-in measurement types.
            if (!File.Exists(settingsFile))
                using (Stream shipped = typeof(IGManager).Assembly.GetManifestResourceStream("ProgramSettings.xml"))
                using (Stream copy = File.Create(settingsFile))
                    shipped.CopyTo(copy);
            Options.UploadProgramSettingFromFile(settingsFile);
            limited = !LicenceServer.IsLicensed(string.Empty, string.Empty);
            ItemChanged += OnItemChanged;
            ExternalPropsDefaultNameListEditorForm.ImportButtonClicked += OnImportButtonClicked;
        }

        #region Project lifecycle

        public bool IsProjectOpen()
        {
            return project != null;
        }

        /// <summary>
        /// Asks where to keep the project of drawingPath (named after the drawing number) and which
        /// default tolerance configuration it applies. drawingNumber and revision come in from the
        /// drawing's properties and go out as the user confirmed them.
        /// </summary>
        public bool NewProjectDialog(string drawingPath, out string projectPath, ref string drawingNumber, ref string revision, out string templatePath)
        {
            string home = Options.projectHomeDirectory;
            if (!Directory.Exists(home))
                home = Path.GetDirectoryName(drawingPath);
            string name = drawingNumber.Trim().Equals(string.Empty) ? Path.GetFileNameWithoutExtension(drawingPath) : drawingNumber.Trim();
            projectPath = string.Empty;
            templatePath = Options.defaultToleraceDefaultConfig.Name;
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.InitialDirectory = home;
                dialog.FileName = name;
                dialog.OverwritePrompt = false;
                dialog.CheckPathExists = true;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                projectPath = dialog.FileName;
            }
            if (drawingNumber.Trim().Equals(string.Empty))
                drawingNumber = Path.GetFileName(projectPath);
            if (revision.Trim().Equals(string.Empty))
                revision = "A";
            return true;
        }

        /// <summary>
        /// Creates the project folders and settings file for projectPath (its last part is the
        /// project name) with the program's equipment, measurement types, the tolerances of
        /// configuration configName and the company setting of company.
        /// </summary>
        public void CreateNewProject(string projectPath, string company, string firstRevName, string drawingDir, string configName)
        {
            CloseProject();
            projectPath = projectPath.TrimEnd('\\', '/');
            projectName = Path.GetFileName(projectPath);
            projectFolder = Path.GetDirectoryName(projectPath) + Path.DirectorySeparatorChar;
            CompanySetting companySetting = Options.ContainsCompany(company) ? Options.GetCompany(company).Clone() : new CompanySetting(company);
            project = new ReportProjectManager(projectName, company, Options.eqList, Options.measlist,
                Options.GetToleranceTypes(configName), companySetting, string.Empty);
            project.EnsureProjectFolders(projectFolder);
            currentDrwRevName = firstRevName;
            currentRevision = -1;
            currentDrawingPath = string.Empty;
        }

        /// <summary>Asks for a project folder; false when cancelled.</summary>
        public bool SelectOpenProject(out string projectPath, int swVersion)
        {
            projectPath = string.Empty;
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (Directory.Exists(Options.projectHomeDirectory))
                    dialog.SelectedPath = Options.projectHomeDirectory;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                projectPath = dialog.SelectedPath;
            }
            return true;
        }

        /// <summary>
        /// Opens the project in projectPath on its newest revision and asks the add-in to open that
        /// revision's drawing. Returns the project path, or null when it can't be read.
        /// </summary>
        public string OpenProject(bool wasOpen, string projectPath, int swVersion)
        {
            CloseProject();
            projectPath = projectPath.TrimEnd('\\', '/');
            string name = Path.GetFileName(projectPath);
            string folder = Path.GetDirectoryName(projectPath) + Path.DirectorySeparatorChar;
            ReportProjectManager opened = new ReportProjectManager();
            SortedList<int, IGMainMenu.projData> data = opened.LoadProjectData(name, folder, false, -1);
            if (data == null || data.Count == 0)
                return null;
            project = opened;
            projectName = name;
            projectFolder = folder;
            SortedList<int, string> templates = project.Revisions.GetTemplates();
            string lastName = templates.Values[templates.Count - 1];
            int lastRevision = -1;
            foreach (object value in project.Revisions.GetProjects(lastName).Values)
                lastRevision = Math.Max(lastRevision, ((ItemInfo)value).GetIndex());
            SetCurrentRevision(lastRevision);
            currentDrawingPath = GetRevDrawingFile(lastRevision) ?? string.Empty;
            // The scanned objects of the drawing the add-in is asked to open: the pane reads them before it is loaded.
            if (File.Exists(currentDrawingPath))
                project.LoadDrawing(currentDrawingPath);
            IsJustOpen = true;
            IGMessages.Post(msgWindow, IGMessages.OpenRevisionDrawing, lastRevision, 1);
            return projectPath;
        }

        public void SaveProject()
        {
            if (project != null)
                project.SaveProject(projectFolder);
        }

        /// <summary>Saves and forgets the open project; the panes it gave out are left to the add-in.</summary>
        public void CloseProject()
        {
            if (project == null)
                return;
            SaveProject();
            menus.Clear();
            project = null;
            projectName = string.Empty;
            projectFolder = string.Empty;
            currentRevision = -1;
            currentDrwRevName = string.Empty;
            currentDrawingPath = string.Empty;
            rewireId = -1;
        }

        /// <summary>Loads the drawing objects the scanner wrote for drawingPath.</summary>
        public void LoadDrawingDB(string drawingPath)
        {
            project.LoadDrawing(drawingPath);
            currentDrawingPath = drawingPath;
        }

        /// <summary>The scanned drawing of the next revision becomes the source of the next template.</summary>
        public void AddNewDrawing(string drawingPath)
        {
            project.SetTemplateSourcePath(drawingPath, projectFolder);
            currentDrawingPath = drawingPath;
        }

        /// <summary>Adds drawing revision revName with an empty template; returns its revision number.</summary>
        public int AddDrwRev(string revName)
        {
            SetCurrentRevision(project.AddRevisionFromCurrent(projectFolder, revName));
            return currentRevision;
        }

        /// <summary>
        /// Adds drawing revision revName carrying the listed versions (orders) of the current
        /// drawing revision over; returns the revision made for the last of them.
        /// </summary>
        public int AddDrwRev(string revName, ref List<int> changedItems)
        {
            int revision = project.MergeDrawingRevisions(projectFolder, revName, currentDrwRevName, ref changedItems);
            SetCurrentRevision(revision);
            return revision;
        }

        /// <summary>
        /// Gives the add-in the drawing and name of the revision to add (chosen with "new revision
        /// with drawing") and the versions of the current drawing revision to carry over.
        /// </summary>
        public bool AddNewDrwRev(ref string drawingPath, ref string revName, ref List<int> changedItems)
        {
            changedItems = new List<int>();
            if (project == null || !File.Exists(futureDrawingPath))
                return false;
            drawingPath = futureDrawingPath;
            revName = futureRevision.Trim().Equals(string.Empty) ? Path.GetFileNameWithoutExtension(futureDrawingPath) : futureRevision.Trim();
            foreach (object value in project.Revisions.GetProjects(currentDrwRevName).Values)
                changedItems.Add(((ItemInfo)value).GetOrder());
            changedItems.Sort();
            futureDrawingPath = string.Empty;
            futureRevision = string.Empty;
            return true;
        }

        public string GetFutureNewDrwRevPath()
        {
            return futureDrawingPath;
        }

        /// <summary>The add-in read the new drawing's revision: now it is asked to add that revision.</summary>
        public void FinishGettingFutureNewDrwRev(string revision)
        {
            futureRevision = revision;
            IGMessages.Post(msgWindow, IGMessages.AddNewRevision, 0, 0);
        }

        /// <summary>Balloon numbers and names of the current template and its project's property names, for the scanner.</summary>
        public void GetProjectHistoryInformation(ref int maxBalloon, ref Hashtable nameToBalloon, ref List<int> existingBalloons, ref List<string> newPropNames, ref List<string> excludedPropNames)
        {
            foreach (SWBallonDetails details in project.GetBalloonDetails(true).Values)
            {
                nameToBalloon[details.swDimensionName] = details.balloon;
                existingBalloons.Add(details.balloon);
                maxBalloon = Math.Max(maxBalloon, details.balloon);
            }
            foreach (string name in ReportProjectManager.CompanySettings.ExternalPropertiesDefaultNames)
            {
                if (!newPropNames.Contains(name))
                    newPropNames.Add(name);
            }
        }

        private void SetCurrentRevision(int revision)
        {
            currentRevision = revision;
            if (revision < 0)
                return;
            string name = string.Empty;
            int order = 0;
            string title = string.Empty;
            project.GetRevisionInfo(revision, ref name, ref order, ref title);
            currentDrwRevName = name;
            project.LoadTemplateRevision(revision, projectFolder);
        }

        #endregion

        #region Paths

        /// <summary>[0] the folder of the revision drawings, [1] the design drawing name.</summary>
        public string[] GetNextDrawingPathComponents()
        {
            return ReportProjectManager.BuildNextRevisionPaths(projectFolder, projectName, currentDrawingPath.Equals(string.Empty) ? null : currentDrawingPath);
        }

        /// <summary>Drawing (kind "LFO") or model ("LMO") file of revision revName.</summary>
        public string GetDrawingName(string dir, string desDwgName, string kind, string revName)
        {
            string sep = StringResolver.DecodeString(-1831824349);
            string extension = kind.Equals(DRAWING_KIND) ? StringResolver.DecodeString(-1831853637) : ".SLDPRT";
            return dir + desDwgName + sep + kind + sep + revName + extension;
        }

        /// <summary>The drawing objects file the scanner writes for revision revName: the one LoadDrawingDB reads.</summary>
        public string GetDrawingXmlFile(string dir, string desDwgName, string revName)
        {
            return DrawingDbPath(GetDrawingName(dir, desDwgName, DRAWING_KIND, revName));
        }

        /// <summary>The dimensions and balloons file of the design drawing.</summary>
        public string GetDimAndBaloonXmlFile(string dir, string desDwgName)
        {
            return ReportProjectManager.BuildPathWithSuffix(dir, desDwgName);
        }

        /// <summary>The path ReportProjectManager.LoadDrawing loads for drawingPath.</summary>
        private static string DrawingDbPath(string drawingPath)
        {
            string sep = StringResolver.DecodeString(-1831824349);
            string folder = Path.GetDirectoryName(drawingPath);
            string name = Path.GetFileNameWithoutExtension(drawingPath);
            string version = name.Substring(name.LastIndexOf(sep) + 1);
            name = name.Remove(name.LastIndexOf(sep));
            name = name.Remove(name.LastIndexOf(sep));
            return folder + StringResolver.DecodeString(-1831824165) + name + sep + version + StringResolver.DecodeString(-1831853655);
        }

        public string GetRevDrawingFile(int revision)
        {
            return project.GetRevisionFilePath(revision, projectFolder);
        }

        public string GetCurrentRevDrawing()
        {
            return currentDrawingPath;
        }

        #endregion

        #region Pane

        /// <summary>
        /// A new main pane for the open project (null when none is open), showing revision
        /// (-1: the current one) with its template tree. Each call gives its own instance.
        /// </summary>
        public Control GetProjectMenu(bool forceCreate, int revision, bool scanSucceeded)
        {
            if (project == null)
                return null;
            if (revision != -1 && revision != currentRevision)
                SetCurrentRevision(revision);
            menus.RemoveAll(m => m.IsDisposed);
            IGMainMenu menu = new IGMainMenu(limited, limited ? 0 : 1, updateInfo, scanSucceeded);
            WireMenu(menu);
            menus.Add(menu);
            LoadMenu(menu, scanSucceeded);
            return menu;
        }

        /// <summary>Reloads the project into the panes given out.</summary>
        public void RefreshMainMenu(bool wasOpen, int swVersion)
        {
            foreach (IGMainMenu menu in menus)
            {
                if (!menu.IsDisposed)
                    LoadMenu(menu, true);
            }
        }

        public void ExpandTemplate()
        {
            foreach (IGMainMenu menu in menus)
            {
                if (!menu.IsDisposed)
                    menu.RefreshTemplateView();
            }
        }

        /// <summary>Puts the drawing's objects that are not in the template yet into it (when auto insert is set).</summary>
        public void AllDimToTemplate(bool newProject)
        {
            if (project == null || !Options.autoInsert)
                return;
            List<string> names = new List<string>(project.GetAvailableDimensions(new ObjectFilter()).Keys);
            project.SyncDrawingObjects(currentRevision, projectFolder, names, ref ReportProjectManager.MeasurementDefinitions, Options.autoAnalyze);
            project.SaveProject(projectFolder);
        }

        /// <summary>Takes the drawing's custom property values into the template fields.</summary>
        public void AddCustomProperties()
        {
            project.RefreshDrawingObjects(projectFolder, true);
        }

        private void LoadMenu(IGMainMenu menu, bool gotNewDims)
        {
            string name = string.Empty;
            int order = -1;
            string title = string.Empty;
            if (currentRevision >= 0)
                project.GetRevisionInfo(currentRevision, ref name, ref order, ref title);
            menu.LoadProject(projectName, project.GetProjectData(projectFolder), currentRevision >= 0 ? name : null, order, gotNewDims);
            if (currentRevision >= 0)
            {
                object[] view = GetRevisionView(currentRevision);
                menu.UpdateMeasurement((MeasurementNode)view[0], (bool)view[3], (MeasurementNode)view[0]);
            }
        }

        /// <summary>Template tree, report tree, last report number (-1: none) and whether all of revision's items are approved.</summary>
        private object[] GetRevisionView(int revision)
        {
            bool foundRoot;
            MeasurementNode templateNode = project.GetFilterTree(revision, projectFolder, out foundRoot, new ObjectFilter());
            int reportId = project.GetPreviousRevision(revision, projectFolder);
            object reportNode = reportId >= 1 ? project.GetRevisionTree(revision, reportId, projectFolder) : null;
            return new object[] { templateNode, reportNode, reportId >= 1 ? reportId : -1, foundRoot };
        }

        private void WireMenu(IGMainMenu menu)
        {
            menu.CurrentRevisionChanged += Menu_CurrentRevisionChanged;
            menu.NewRevisionAdded = Menu_NewRevisionAdded;
            menu.AddNewRevisionWithDrawing = Menu_AddNewRevisionWithDrawing;
            menu.PrintDrawingWithBallons += Menu_PrintDrawingWithBallons;
            menu.MeasurmentWasChocen += Menu_MeasurmentWasChocen;
            menu.ShowCurrentDimensionToolTipInDRW += Menu_ShowCurrentDimensionToolTip;
            menu.DimHistoryWasSelected += Menu_DimHistoryWasSelected;
            menu.DisconnectSWDimButton_Clicked += Menu_AvailableDimensions;
            menu.AddMultiDim_FilterEnabled += Menu_AvailableDimensions;
            menu.DisconnectDim_Selected += Menu_DisconnectDim_Selected;
            menu.OkButtonInDisconnectedDim_Click += Menu_OkButtonInDisconnectedDim_Click;
            menu.ProjectSetting_Clicked += delegate { EditProjectSetting(); };
            menu.ReAnalyzeStructure_Clicked += Menu_ReAnalyzeStructure_Clicked;
            menu.ExternalFilesClicked += Menu_ExternalFilesClicked;
            menu.ReportsView_Clicked += Menu_ReportsView_Clicked;
            menu.GeneralInfoRequested += Menu_GeneralInfoRequested;
            menu.DeleteMeasurmentFromTemplate += Menu_DeleteMeasurmentFromTemplate;
            menu.ApproveMeasurmentRightClicked += Menu_ApproveMeasurmentRightClicked;
            menu.LocationCopy += Menu_LocationCopy;
            menu.AddDimension += Menu_AddDimension;
            menu.AddShapeStructure += Menu_AddShapeStructure;
            menu.FilterTemplateEnabled += Menu_FilterEnabled;
            menu.FilterDetailsBtnClicked += delegate { return project.GetExportState(); };
            menu.AddMultiFilterDetailsBtnClicked += delegate { return project.GetEmptyExportState(); };
            menu.RemoveMultipleBtnClicked += delegate { return GetRevisionView(currentRevision)[0]; };
            menu.FilterOfMultiRemoveEnabled += Menu_FilterOfMultiRemoveEnabled;
            menu.MultipuleRemoveNodeSelected += Menu_MultipuleRemoveNodeSelected;
            menu.MultipuleRemoveOkButton_Click += Menu_MultipuleRemoveOkButton_Click;
            menu.ReportAdd += Menu_ReportAdd;
            menu.ReportMeasurment_Chocen += Menu_ReportMeasurment_Chocen;
            menu.ReportLocation_Chocen += Menu_ReportLocation_Chocen;
            menu.ShapeStructure_Chocen += Menu_ReportLocation_Chocen;
            menu.PrintProject_Clicked += Menu_PrintProject_Clicked;
            menu.GeometricListWasChocen += delegate (object sender)
            {
                return project.GetMeasurementInfo(currentRevision, FindMenu(sender as Control).CurrentMeasurementId);
            };
        }

        /// <summary>
        /// The print options: revision range, equipment, empty rows and Excel template of the
        /// current revision's reports, which are then written with the chosen Excel template. The revisions offered are the versions of the newest drawing
        /// revision, or those of the last print.
        /// </summary>
        private void Menu_PrintProject_Clicked(object sender, EventArgs e)
        {
            List<string> equipment = new List<string>();
            foreach (Equipment eq in Options.eqList)
                equipment.Add(eq.EquipmentFullString);
            if (printOptions.Count == 0)
                printOptions = project.GetVersionEntries().ConvertAll(v => v.ToString());
            PrintChoiceDialog choice = new PrintChoiceDialog { PrintOptions = printOptions };
            using (PrintChoiceForm form = new PrintChoiceForm(currentRevision, equipment, ref choice, Options.xlsTemplatesDefaultDir))
            {
                form.ShowDialog();
            }
            if (choice.Cancelled)
                return;
            printOptions = choice.PrintOptions;
            if (File.Exists(choice.ExcelTemplate))
                PrintReportsToExcel(choice);
        }

        /// <summary>
        /// Writes each chosen report of the current revision into a copy of the chosen Excel
        /// template's workbook (its header cells take the template's general fields, its table is followed by the chosen number of empty rows) in the
        /// revision's folder, and adds the copy to the revision's external files.
        /// </summary>
        private void PrintReportsToExcel(PrintChoiceDialog choice)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(choice.ExcelTemplate);
            string name = Path.GetFileNameWithoutExtension(choice.ExcelTemplate);
            ExcelTemplate excel = new ExcelTemplate(name, doc.DocumentElement);
            string workbook = Path.Combine(Path.GetDirectoryName(choice.ExcelTemplate), excel.ExcelFile);
            ReportTemplate template = project.GetCurrentTemplate();
            SortedList<string, string[]> header = new SortedList<string, string[]>();
            foreach (HeaderEntryDefine entry in excel.HeaderDefintion)
                header[entry.cell.col + entry.cell.row] = new string[] { entry.cell.col, entry.cell.row + string.Empty, template.GetGeneralFieldValue(entry.field.name) };
            string revisionFolder = ReportProjectManager.BuildRevisionKey(currentRevision, projectFolder, projectName);
            int last = project.GetPreviousRevision(currentRevision, projectFolder);
            for (int number = 1; number <= last; number++)
            {
                if (!choice.RevisionRange.Equals(QuaneVia.STR_ALL_REVISIONS) && !InRange(choice.RevisionRange, number))
                    continue;
                Report report = template.GetReport(number);
                SortedList<string, string[]> rows = new SortedList<string, string[]>();
                int end = template.WriteExcelRows(excel, ref report, ref rows);
                string output = Path.Combine(revisionFolder, name + "-" + number + Path.GetExtension(workbook));
                File.Copy(workbook, output, true);
                if (AlbIO.MSExcelIO.ProduceDocument(header, rows, string.Empty,
                    new SortedList<string, System.Drawing.Size>(), excel.TableStartingRow, output, end + choice.EmptyRows))
                    AddExternalFile(currentRevision, output, name);
            }
        }

        /// <summary>Whether number is in range, a list such as "1,3-5" (as the print dialog checked it).</summary>
        private static bool InRange(string range, int number)
        {
            foreach (string part in range.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] bounds = part.Split('-');
                if (number >= int.Parse(bounds[0]) && number <= int.Parse(bounds[bounds.Length - 1]))
                    return true;
            }
            return false;
        }

        /// <summary>The template tree (its item tree and the approve flag) after a change of the current template.</summary>
        private object[] TemplateChanged()
        {
            project.SaveProject(projectFolder);
            object[] view = GetRevisionView(currentRevision);
            return new object[] { view[0], view[3], view[0] };
        }

        /// <summary>Approves the chosen item: a changed measurement drops its link to the earlier one, a changed structure its original.</summary>
        private object Menu_ApproveMeasurmentRightClicked(object sender, object args)
        {
            DimentionObject dim = project.GetDimension(FindMenu(sender as Control).CurrentMeasurementId);
            dim.DeleteLinkedMD();
            dim.SetAsNew();
            foreach (int child in dim.GetChildIds())
                project.GetDimension(child).DeleteLinkedMD();
            return TemplateChanged();
        }

        /// <summary>The locations of the copied structure are merged into the one pasted on.</summary>
        private object Menu_LocationCopy(object sender, int sourceId, int targetId)
        {
            project.UpdateDimensionLink(sourceId, targetId, projectFolder);
            return TemplateChanged();
        }

        /// <summary>Adds a measurement to the template; gives the tree, the node to select, the approve flag and the source tree.</summary>
        private object Menu_AddDimension(object sender, object args)
        {
            return AddedItemView(project.AppendNewRevision(currentRevision, projectFolder));
        }

        /// <summary>Adds a measurement to the chosen structure.</summary>
        private object Menu_AddShapeStructure(object sender, object args)
        {
            return AddedItemView(project.CopyRevision(currentRevision, FindMenu(sender as Control).CurrentMeasurementId, projectFolder));
        }

        private object AddedItemView(int newId)
        {
            project.SaveProject(projectFolder);
            object[] view = GetRevisionView(currentRevision);
            MeasurementNode node = FindItemNode((MeasurementNode)view[0], newId);
            return new object[] { view[0], node == null ? -1 : node.GetNodeId(), view[3], view[0] };
        }

        private static MeasurementNode FindItemNode(MeasurementNode node, int measurementId)
        {
            if (node.GetMeasurementId() == measurementId)
                return node;
            foreach (MeasurementNode child in node.Nodes)
            {
                MeasurementNode found = FindItemNode(child, measurementId);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>The template tree with only the items passing filter.</summary>
        private object Menu_FilterEnabled(object sender, object filter)
        {
            bool allApproved;
            return project.GetFilterTree(currentRevision, projectFolder, out allApproved, (ObjectFilter)filter);
        }

        /// <summary>The remove view shows the measurements part of the tree (as when it opened), filtered.</summary>
        private object Menu_FilterOfMultiRemoveEnabled(object sender, object filter)
        {
            MeasurementNode measurements = (MeasurementNode)((MeasurementNode)Menu_FilterEnabled(sender, filter)).Nodes[1];
            measurements.Remove();
            return measurements;
        }

        /// <summary>An item chosen in the remove view is selected in the drawing.</summary>
        private object Menu_MultipuleRemoveNodeSelected(object sender, object measurementId)
        {
            IGMessages.Post(msgWindow, IGMessages.SelectDimension, SourceOf(GetSelectedDimentionSWName(), 0, 3), 0);
            return null;
        }

        /// <summary>Removes the checked items (measurement id to position); gives the tree and the approve flag.</summary>
        private object Menu_MultipuleRemoveOkButton_Click(object sender, object checkedItems)
        {
            foreach (int id in ((SortedList<int, int>)checkedItems).Keys)
                project.RemoveDimension(id, -1, currentRevision, projectFolder);
            return TemplateChanged();
        }

        /// <summary>A new report of the current revision; gives its tree and number.</summary>
        private object Menu_ReportAdd(object sender, object args)
        {
            int reportId = project.CreateRevisionReport(currentRevision, projectFolder);
            return new object[] { project.GetRevisionTree(currentRevision, reportId, projectFolder), reportId };
        }

        /// <summary>The chosen measurement's values in the current report.</summary>
        private object Menu_ReportMeasurment_Chocen(object sender)
        {
            IGMainMenu menu = FindMenu(sender as Control);
            return JoinPanel(menu, project.GetMeasurementInfoControl(currentRevision, menu.CurrentReportNumber, menu.CurrentMeasurementId, projectFolder), -1);
        }

        /// <summary>The chosen location's (or structure's) values in the current report.</summary>
        private object Menu_ReportLocation_Chocen(object sender)
        {
            IGMainMenu menu = FindMenu(sender as Control);
            return JoinPanel(menu, project.GetDimensionInfoControl(currentRevision, menu.CurrentReportNumber, menu.CurrentMeasurementId, projectFolder), -1);
        }

        /// <summary>The reports view shows the report chosen there, else the last one (the first is made when there is none).</summary>
        private object Menu_ReportsView_Clicked(object sender)
        {
            int reportId = ((IGMainMenu)sender).CurrentReportNumber;
            if (reportId < 1)
                reportId = project.GetPreviousRevision(currentRevision, projectFolder);
            if (reportId < 1)
                reportId = project.CreateRevisionReport(currentRevision, projectFolder);
            return new object[] { project.GetRevisionTree(currentRevision, reportId, projectFolder), reportId };
        }

        /// <summary>The template's general information (fields, external files) for the info panel.</summary>
        private object Menu_GeneralInfoRequested(object sender)
        {
            return JoinPanel(FindMenu(sender as Control), project.GetTemplatePreviewControl(currentRevision, projectFolder), -1);
        }

        /// <summary>Removes the chosen measurement from the template; gives the tree to show, the spec flag and the source tree.</summary>
        private object Menu_DeleteMeasurmentFromTemplate(object sender, object args)
        {
            IGMainMenu menu = FindMenu(sender as Control);
            project.RemoveDimension(menu.CurrentMeasurementId, -1, currentRevision, projectFolder);
            object[] view = GetRevisionView(currentRevision);
            return new object[] { view[0], view[3], view[0] };
        }

        /// <summary>The current revision's external files: added and removed files are saved at once.</summary>
        private void Menu_ExternalFilesClicked(object sender, EventArgs e)
        {
            using (ExternalFilesForm form = project.OpenExternalFilesForm(projectFolder))
            {
                if (form == null)
                    return;
                form.FilesAdded += delegate (object s, object files)
                {
                    project.AddExternalFileList((List<string>)files, projectFolder);
                    return null;
                };
                form.FilesRemoved += delegate (object s, object names)
                {
                    ReportTemplate template = project.GetCurrentTemplate();
                    template.removeDimObject((List<string>)names);
                    template.SaveExternalFiles(ReportProjectManager.BuildRevisionKey(template.Revision, projectFolder, projectName));
                    return null;
                };
                form.ShowDialog();
            }
        }

        private object Menu_CurrentRevisionChanged(object sender)
        {
            IGMainMenu menu = (IGMainMenu)sender;
            string previousName = currentDrwRevName;
            SetCurrentRevision(project.GetRevisionNumber(menu.CurrentDrawingRevision, menu.CurrentVersion));
            if (!currentDrwRevName.Equals(previousName))
                IGMessages.Post(msgWindow, IGMessages.OpenRevisionDrawing, currentRevision, 0);
            return GetRevisionView(currentRevision);
        }

        private object Menu_NewRevisionAdded(object sender)
        {
            string shownName = currentDrwRevName;
            int revision = project.CreateNewTemplate(projectFolder, false, Options.useDefultNameForFstTemplate ? string.Empty : Options.customNameFstTemplate);
            SetCurrentRevision(revision);
            string name = string.Empty;
            int order = 0;
            string title = string.Empty;
            project.GetRevisionInfo(revision, ref name, ref order, ref title);
            if (!name.Equals(shownName))
            {
                // Made under the newest drawing revision, not the older one shown: the pane shows it there and the add-in opens its drawing.
                LoadMenu((IGMainMenu)sender, false);
                IGMessages.Post(msgWindow, IGMessages.OpenRevisionDrawing, revision, 0);
                return null;
            }
            return new IGMainMenu.VerEntry(order, title);
        }

        /// <summary>Asks for the new revision's drawing, then the add-in reads its revision property.</summary>
        private void Menu_AddNewRevisionWithDrawing(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.InitialDirectory = Path.GetDirectoryName(currentDrawingPath);
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                futureDrawingPath = dialog.FileName;
            }
            futureRevision = string.Empty;
            IGMessages.Post(msgWindow, IGMessages.ReadFutureRevisionProperties, 0, 0);
        }

        private void Menu_PrintDrawingWithBallons(object sender, IGMainMenu.FileFormat format)
        {
            IGMessages.Post(msgWindow, IGMessages.ExportRevisionFiles, currentRevision, (int)format);
        }

        /// <summary>Shows the chosen measurement's details; a user's choice is also selected in the drawing.</summary>
        private object Menu_MeasurmentWasChocen(object sender, object args)
        {
            object[] values = args as object[];
            if (values != null && values.Length > 1 && values[1] is bool && (bool)values[1])
                IGMessages.Post(msgWindow, IGMessages.SelectDimension, SourceOf(GetSelectedDimentionSWName(), 0, 3), 0);
            IGMainMenu menu = FindMenu(sender as Control);
            int id = menu == null ? -1 : menu.CurrentMeasurementId;
            // A measurement of a structure comes with the structure's id (its panel offers the structure's tolerances).
            int shapeId = values != null && values.Length > 0 && values[0] is int ? (int)values[0] : -1;
            return id < 0 ? null : JoinPanel(menu, project.GetMeasurementInfoForShape(currentRevision, id, shapeId), shapeId);
        }

        private void Menu_ShowCurrentDimensionToolTip(object sender, EventArgs e)
        {
            IGMessages.Post(msgWindow, IGMessages.ShowDimensionTooltip, SourceOf(GetSelectedDimentionSWName(), 0, 3), 0);
        }

        private object Menu_DimHistoryWasSelected(object sender)
        {
            IGMessages.Post(msgWindow, IGMessages.SelectDimension, 4, 0);
            return null;
        }

        private object Menu_AvailableDimensions(object sender, string drwName, int version, object args)
        {
            return project.GetAvailableDimensions(((IGMainMenu)sender).AddMultipleFilter);
        }

        private object Menu_DisconnectDim_Selected(object sender, string drwName, int version, object args)
        {
            IGMessages.Post(msgWindow, IGMessages.SelectDimension, SourceOf((string)((object[])args)[0], 1, 2), 0);
            return project.GetDrawingObjectValue((string)((object[])args)[0]);
        }

        private object Menu_OkButtonInDisconnectedDim_Click(object sender, string drwName, int version, object args)
        {
            project.SyncDrawingObjects(currentRevision, projectFolder, (List<string>)args, ref ReportProjectManager.MeasurementDefinitions, true);
            project.SaveProject(projectFolder);
            object[] view = GetRevisionView(currentRevision);
            return new object[] { view[0], view[3] };
        }

        /// <summary>The chosen measurement is connected to the next dimension selected in the drawing.</summary>
        private void Menu_ReAnalyzeStructure_Clicked(object sender, EventArgs e)
        {
            IGMainMenu menu = FindMenu((Control)sender);
            rewireId = menu == null ? -1 : menu.CurrentMeasurementId;
            if (rewireId >= 0)
                IGMessages.Post(msgWindow, IGMessages.ArmRewire, SourceOf(project.GetSwName(currentRevision, rewireId, projectFolder), 0, 1), 0);
        }

        private IGMainMenu FindMenu(Control control)
        {
            while (control != null && !(control is IGMainMenu))
                control = control.Parent;
            return control != null ? (IGMainMenu)control : (menus.Count > 0 ? menus[menus.Count - 1] : null);
        }

        private void OnItemChanged(object item, object ids)
        {
            foreach (IGMainMenu menu in menus)
            {
                if (!menu.IsDisposed)
                    menu.RefreshTemplateViewCurrent();
            }
            // An item approved in its panel (of this project's pane) shows as after the right-click Approve.
            int id = ids is KeyValuePair<int, int> && ((KeyValuePair<int, int>)ids).Value == (int)MeasurmentData.ApprovalSystem.ApprovOptions.Approved ? ((KeyValuePair<int, int>)ids).Key : -1;
            IGMainMenu shown = menus.Find(m => !m.IsDisposed && id >= 0 && m.CurrentMeasurementId == id);
            if (shown != null && ReferenceEquals(project.GetDimension(id), item))
                ShowTemplateChanged(shown);
        }

        #endregion

        #region Selection between drawing and pane

        /// <summary>A dimension selected in the drawing selects its measurement in the panes.</summary>
        public void ExternalDimWasSelected(string swName)
        {
            if (project == null)
                return;
            List<int> ids = project.GetDimensionIds(new List<string> { swName });
            if (ids.Count == 0)
                return;
            foreach (IGMainMenu menu in menus)
            {
                if (!menu.IsDisposed)
                    menu.SelectFirstMeasurment(ids[0]);
            }
        }

        /// <summary>Several selected drawing objects: highlighted in the open filter tree, else the first is selected.</summary>
        public void MultipleDimensionSelection(List<string> swNames)
        {
            if (project == null || swNames.Count == 0)
                return;
            foreach (IGMainMenu menu in menus)
            {
                if (!menu.IsDisposed && menu.IsTreeFilterShown())
                    menu.SyncSelectedMeasurements(project.GetDrawingKeys(swNames));
            }
            ExternalDimWasSelected(swNames[0]);
        }

        /// <summary>Drawing name of the measurement selected in the pane ("" when none).</summary>
        public string GetSelectedDimentionSWName()
        {
            IGMainMenu menu = ActiveMenu();
            if (menu == null || menu.CurrentMeasurementId < 0)
                return string.Empty;
            return project.GetSwName(currentRevision, menu.CurrentMeasurementId, projectFolder);
        }

        public string GetDisconnectDimensionSWName()
        {
            IGMainMenu menu = ActiveMenu();
            return menu == null ? string.Empty : menu.GetSelectedNodeName();
        }

        public string GetSelectedHistoryDimSWName()
        {
            IGMainMenu menu = ActiveMenu();
            if (menu == null)
                return string.Empty;
            foreach (SWBallonDetails details in project.GetBalloonDetails(true).Values)
            {
                if (details.balloon == menu.CurrentBalloonInHistoryView)
                    return details.swDimensionName;
            }
            return string.Empty;
        }

        public bool ContainSWDim(string swName)
        {
            return project != null && project.GetDrawingObject(swName) != null;
        }

        public string GetSheet(string swName)
        {
            return project.GetDrawingObject(swName).Sheet;
        }

        public string GetView(string swName)
        {
            return project.GetDrawingObject(swName).View;
        }

        public double[] GetPosition(string swName)
        {
            return project.GetDrawingObject(swName).Position;
        }

        public void getSelectionProperties(out bool showTooltip, out bool zoomTo, out bool suppressTooltip)
        {
            showTooltip = Options.showDimToolTip;
            zoomTo = Options.zoom2Select;
            suppressTooltip = !Options.showDimToolTip;
        }

        public bool WillUpdateDimConnectionSucceed(string fullName)
        {
            return rewireId >= 0 && ContainSWDim(fullName) && project.FindDimension(fullName) == null;
        }

        /// <summary>Connects the waiting measurement to drawing dimension fullName.</summary>
        public void UpdateDimConnection(string fullName)
        {
            DimentionObject dim = project.GetDimension(rewireId);
            dim.SWName = fullName;
            dim.ApplyDrawingObject(project.GetDrawingObject(fullName));
            rewireId = -1;
            project.SaveProject(projectFolder);
            RefreshMainMenu(true, swVersion);
        }

        /// <summary>Connects the waiting measurement to the GD&amp;T frame annotName.</summary>
        public void UpdateGeoConnection(string annotName)
        {
            if (WillUpdateDimConnectionSucceed(annotName))
                UpdateDimConnection(annotName);
        }

        /// <summary>The wParam telling the add-in the kind of drawing object swName: gtol for a GD&amp;T frame, else plain.</summary>
        private int SourceOf(string swName, int plain, int gtol)
        {
            return project.GetDrawingObject(swName) is GeometricDimension ? gtol : plain;
        }

        private IGMainMenu ActiveMenu()
        {
            IGMainMenu found = null;
            foreach (IGMainMenu menu in menus)
            {
                if (menu.IsDisposed)
                    continue;
                if (found == null || menu.CurrentMeasurementId >= 0)
                    found = menu;
            }
            return found;
        }

        #endregion

        #region Balloons and outputs

        public void BalloonTableDoesNotExist()
        {
            balloonTableMissing = true;
        }

        public SortedList<string, SWBallonDetails> GetBaloonsInfo()
        {
            return project.GetBalloonDetails(true);
        }

        public bool DoBalloonDatumTags()
        {
            return Options.balloonDatumTag;
        }

        public bool IsBalloonTypeBracket()
        {
            return Options.balloonType == SettingsDB.BalloonType.Bracket;
        }

        public bool IsNoteBalloonType()
        {
            return !balloonTableMissing && Options.balloonType == SettingsDB.BalloonType.NoteBalloon;
        }

        public void GetBalloonStyle(out bool bold, out bool italic, out bool underline, out bool strikeout)
        {
            bold = Options.balloonTextFormat.Bold;
            italic = Options.balloonTextFormat.Italic;
            underline = Options.balloonTextFormat.Underline;
            strikeout = Options.balloonTextFormat.Strikeout;
        }

        /// <summary>Where the ballooned output of revision goes: the revision's external files and/or a folder beside the drawing.</summary>
        public void GetProduceBalloonedDrawingInformation(int revision, IGMainMenu.FileFormat format, out bool exportFirst, out string firstPath, out bool exportSecond, out string secondPath)
        {
            string output = project.GetExportPath(revision, format, projectFolder);
            exportFirst = Options.createOutputInExternalFileDir;
            firstPath = exportFirst ? output : string.Empty;
            exportSecond = Options.createOutputInDirAtOriginalLoc;
            secondPath = string.Empty;
            if (exportSecond)
            {
                string dir = Path.Combine(Path.GetDirectoryName(currentDrawingPath), Options.outputDirName);
                Directory.CreateDirectory(dir);
                secondPath = Path.Combine(dir, Options.balloonedDrwPrefix + Path.GetFileName(output));
            }
        }

        public void AddExternalFile(int revision, string path, string description)
        {
            project.RegisterTemplateFile(revision, path, description, projectFolder);
        }

        #endregion

        #region Imports

        /// <summary>The editor of default property names asked for the names of a drawing: the add-in reads them.</summary>
        private void OnImportButtonClicked(object sender, EventArgs e)
        {
            importForm = (ExternalPropsDefaultNameListEditorForm)sender;
            IGMessages.Post(msgWindow, IGMessages.ImportPropertyNames, 0, 0);
        }

        /// <summary>The drawing chosen in the editor of default property names ("" when none).</summary>
        public string GetDrwFilePathToImportFrom()
        {
            return importForm == null || importForm.GetSelectedFilePath() == null ? string.Empty : importForm.GetSelectedFilePath();
        }

        /// <summary>The drawing's property names are selected (added where missing) in the editor that asked.</summary>
        public void FinishImportOfPropertyNameList(string[] propertyNames)
        {
            if (importForm != null && !importForm.IsDisposed)
                importForm.SelectItems(propertyNames);
            importForm = null;
        }

        #endregion

        #region Commands

        /// <summary>The settings dialog; OK keeps (and the dialog saves) what the user set.</summary>
        public void EditSetting()
        {
            // The pages edit the settings they are given in place: they get a copy (through the
            // settings file's own format), so Cancel leaves the program's settings as they were.
            string copyFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            Options.SaveSettingToFile(copyFile);
            SettingsDB copy = new SettingsDB();
            copy.UploadProgramSettingFromFile(copyFile);
            File.Delete(copyFile);
            using (SettingsManager manager = new SettingsManager(copy, balloonTableMissing))
            {
                if (manager.ShowDialog() == DialogResult.OK)
                    Options = manager.Settings;
            }
        }

        /// <summary>
        /// The project's own copy of its company's fields (saved with the project); "save to global"
        /// also puts them into the program settings, into that company or as a new one.
        /// </summary>
        private void EditProjectSetting()
        {
            CompanySetting company = ReportProjectManager.CompanySettings;
            using (CustomPropertiesLocalForm form = new CustomPropertiesLocalForm(company))
            {
                form.SaveToGlobalButtonClicked += delegate
                {
                    company.MergeProperties(form.PropertiesList);
                    SortedList<string, CompanyCustomProperty> fields = company.Clone().GetPropertyMap();
                    if (Options.ContainsCompany(company.Name))
                        Options.UpdateCompanyProperties(company.Name, fields);
                    else
                        Options.AddCompanyWithProperties(company.Name, fields);
                    Options.SaveSettingToFile(ProgramLocation + TelmeNix.Properties.Settings.Default.SetFile);
                };
                // The editor is a page without a frame or OK button: shown in a window the user closes,
                // what the user set is kept when it closes.
                form.FormBorderStyle = FormBorderStyle.Sizable;
                form.ControlBox = true;
                form.ShowDialog();
                company.MergeProperties(form.PropertiesList);
                SaveProject();
            }
        }

        /// <summary>The Excel report template editor; OK keeps its template folder in the settings.</summary>
        public void SetXlsTemplates()
        {
            using (ExcelEntriesDefinitionForm form = new ExcelEntriesDefinitionForm(Culture))
            {
                List<Field> header = new List<Field>();
                foreach (string tag in new string[] { AlbIO.XMLStringTables.XML_CUST_NAME_TAG_STRING, AlbIO.XMLStringTables.XML_DRG_NO_TAG_STRING,
                    AlbIO.XMLStringTables.XML_CAT_NO_TAG_STRING, AlbIO.XMLStringTables.XML_ITEM_NO_TAG_STRING, AlbIO.XMLStringTables.XML_ORDER_NO_TAG_STRING,
                    AlbIO.XMLStringTables.XML_DESCRIPTION_TAG_STRING, AlbIO.XMLStringTables.XML_RE_TAG_STRING, AlbIO.XMLStringTables.XML_VERSION_TAG_STRING })
                    header.Add(new Field(tag, Field.FieldTypes.Text, string.Empty));
                List<Field> table = new List<Field>();
                // The view row's field, then the fields MeasurmentData.AppendReportSection and ShapeData.AddToReport write the report rows under.
                foreach (string tag in new string[] { AlbIO.XMLStringTables.XML_VIEW_TAG_STRING, StringResolver.DecodeString(-1831816420), "Type",
                    StringResolver.DecodeString(-1831828543), "LocX", "LocY", StringResolver.DecodeString(-1831806593), StringResolver.DecodeString(-1831828577),
                    StringResolver.DecodeString(-1831828595), StringResolver.DecodeString(-1831828608), "STAR", "WORK AREA" })
                    table.Add(new Field(tag, Field.FieldTypes.Text, string.Empty));
                form.LoadParam(Options.xlsTemplatesDefaultDir, Path.GetTempPath(), header, table, Options.BuildExcelFieldMap());
                // The editor has no OK button: the folder the user chose is kept when it closes.
                form.ShowDialog();
                if (form.TemplateDirectory.Equals(string.Empty) || form.TemplateDirectory.Equals(Options.xlsTemplatesDefaultDir))
                    return;
                Options.xlsTemplatesDefaultDir = form.TemplateDirectory;
                Options.SaveSettingToFile(ProgramLocation + TelmeNix.Properties.Settings.Default.SetFile);
            }
        }

        /// <summary>The language dialog; the chosen language is kept for the next start.</summary>
        public void ChangeLanguage()
        {
            using (LangSettingsForm form = new LangSettingsForm(Culture))
            {
                if (form.ShowDialog() != DialogResult.OK)
                    return;
                Culture = form.Language;
                File.WriteAllText(LanguageFile, Culture.Name);
            }
        }

        public void ShowHelp()
        {
            string help = Path.Combine(ProgramLocation, "Help.chm");
            if (File.Exists(help))
                Help.ShowHelp(null, help);
            else
                MessageBox.Show(help);
        }

        public void ShowAboutMenu()
        {
            System.Reflection.AssemblyName assembly = typeof(IGManager).Assembly.GetName();
            MessageBox.Show(assembly.Name + " " + assembly.Version, assembly.Name);
        }

        /// <summary>
        /// The registration screen for this machine's key. The program stays in limited mode
        /// unless the licence server accepts the key.
        /// </summary>
        public void Register(string machineKey, string secureCode)
        {
            using (ConForm form = new ConForm(machineKey, secureCode, limited))
            {
                form.ShowDialog();
            }
            limited = !LicenceServer.IsLicensed(machineKey, secureCode);
            foreach (IGMainMenu menu in menus)
            {
                if (!menu.IsDisposed)
                    menu.SetLogoState(limited, limited ? 0 : 1);
            }
        }

        /// <summary>Milliseconds the add-in waits between closing and reopening drawings.</summary>
        public int GetWaitingTimeForGC()
        {
            return Options.timeWaitingBetweenRevisions;
        }

        private static string LanguageFile
        {
            get { return Path.Combine(ProgramLocation, "Language.txt"); }
        }

        private static void LoadLanguage()
        {
            if (File.Exists(LanguageFile))
                Culture = new CultureInfo(File.ReadAllText(LanguageFile).Trim());
        }

        #endregion
    }
}
