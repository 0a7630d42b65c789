/*
 * Runs one open report project: it keeps the project's name, part, description and template file
 * name, and fills a set of static lists shared by every instance (drawing objects, equipment,
 * measurement definitions, tolerance types, company settings). Loading goes LoadProjectData →
 * LoadSettingFile → InitializeProjectFile/UpdateSettingsFile → RegisterRevision → GetProjectData.
 * Templates live in a queue that holds at most two; its tail is the "current" template, and most
 * editing methods work on that tail. LoadTemplateRevision moves a requested revision to the tail,
 * so callers must load a revision before calling the methods that act on the current template.
 * Changes reach disk through SaveProject, which writes the current template, or through
 * EnsureProjectFolders, which writes both cached templates; the static path builders give every
 * file and folder its name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AlbIO;
using TelmeNix.Data_objects;
using TelmeNix.Drawing;
using TelmeNix.Filters;
using TelmeNix.Forms;
using TelmeNix.Forms.InfoControls;
using TelmeNix.Settings;
using TelmeNix.Settings.Data_objects;

/// <summary>
/// Only one project is open at a time in practice, because the static fields are shared by all
/// instances: creating any manager, or calling ClearApp, empties the lists that every other
/// instance also reads.
/// </summary>
internal sealed class ReportProjectManager
{
    #region Fields

    /// <summary>
    /// Set by the constructor or by LoadProjectData, and used as the base name of every project
    /// file and folder the path builders produce.
    /// </summary>
    string projectName;
    string partName;
    /// <summary>
    /// Holds only a file name, with no directory part: LoadSettingFile and SetTemplateSourcePath
    /// strip the directory before storing it. It stays null until one of them, or a constructor via
    /// the settings file, sets it, and CreateNewTemplate branches on that null.
    /// </summary>
    string templatePath;
    string description;
    /// <summary>
    /// Cache of at most two templates. Each enqueue site dequeues once when Count is already two.
    /// The tail entry is what GetCurrentTemplate returns.
    /// </summary>
    Queue<ReportTemplate> _templates;
    /// <summary>
    /// Static and reused: ClearApp calls Reset on the existing collection rather than replacing it,
    /// so references to it held elsewhere stay valid.
    /// </summary>
    internal static DrawingObjectCollection DrawingObjects;
    internal static readonly string emptyString = string.Empty;
    /// <summary>
    /// Filled by RegisterRevision from the settings file, and extended by AddEntry each time a
    /// revision is created; it maps version names and positions to revision numbers.
    /// </summary>
    internal RevisionRegistry Revisions;
    internal ExternalPropertyStore ExternalProperties;
    /// <summary>
    /// ClearApp clears this list in place, but the constructor and LoadSettingFile assign a
    /// brand-new list, so earlier references to it keep the old items.
    /// </summary>
    internal static List<Equipment> Equipments;
    /// <summary>
    /// Cleared in place by ClearApp and then appended to, never reassigned here; LoadSettingFile
    /// and RtfHelpers receive it by ref.
    /// </summary>
    internal static List<MeasurmentDefinitionObject> MeasurementDefinitions;
    internal static List<DefaultToleranceType> DefaultToleranceTypes;
    /// <summary>
    /// Set to null by ClearApp. It must be assigned again, by the constructor or LoadSettingFile,
    /// before UpdateSettingsFile or SyncExternalPropertyDefaults runs, because both dereference it.
    /// </summary>
    internal static CompanySetting CompanySettings;
    #endregion Fields

    #region Constructors

    /// <summary>
    /// Leaves an empty project; because ClearApp ends with a five-second sleep, constructing an
    /// instance blocks the calling thread for at least that long.
    /// </summary>
    public ReportProjectManager()
    {
        ClearApp();
    }

    /// <summary>
    /// Builds a new project in memory from caller settings. Each equipment, measurement definition
    /// and tolerance type is stored as the object its Clone returns, not the caller's instance. A
    /// null list or null compSettings raises an exception during the copy loops.
    /// </summary>
    public ReportProjectManager(string projectName, string partName, List<Equipment> equipments, List<MeasurmentDefinitionObject> measSetting,
        List<DefaultToleranceType> tolSetting, CompanySetting compSettings, string description)
    {
        ClearApp();
        this.projectName = projectName;
        this.partName = partName;
        this.description = description;
        // Equipments gets a fresh list, while definitions and tolerances are appended to the
        // static lists ClearApp has just emptied.
        Equipments = new List<Equipment>();
        Equipment eq;
        foreach (Equipment eqt in equipments)
        {
            eq = (Equipment)eqt.Clone();
            Equipments.Add(eq);
        }
        MeasurmentDefinitionObject mdOb;
        foreach (MeasurmentDefinitionObject ob in measSetting)
        {
            mdOb = (MeasurmentDefinitionObject)ob.Clone();
            MeasurementDefinitions.Add(mdOb);
        }
        DefaultToleranceType toleranceType;
        foreach (DefaultToleranceType toleranceObj in tolSetting)
        {
            toleranceType = (DefaultToleranceType)toleranceObj.Clone();
            DefaultToleranceTypes.Add(toleranceType);
        }
        // The project gets its own CompanySetting object from Clone, replacing the null that
        // ClearApp left.
        CompanySettings = compSettings.Clone();
    }
    #endregion Constructors

    /// <summary>
    /// Returns the stored template file name without a directory, or null when no template source
    /// has been set.
    /// </summary>
    public string GetTemplatePath()
    {
        return templatePath;
    }

    public string GetProjectName()
    {
        return projectName;
    }

    public string GetPartName()
    {
        return partName;
    }

    public string GetDescription()
    {
        return description;
    }

    /// <summary>
    /// Resets all project state, instance and static, to empty. Tolerance types and cached
    /// templates are cleared item by item before their collections are emptied. It is called by
    /// both constructors and by LoadProjectData when clear is true.
    /// </summary>
    private void ClearApp()
    {
        projectName = string.Empty;
        partName = string.Empty;
        templatePath = null;
        description = string.Empty;
        // The static list is emptied rather than replaced, so any code still holding a reference
        // to it also sees it empty.
        if (MeasurementDefinitions != null)
            MeasurementDefinitions.Clear();
        else
            MeasurementDefinitions = new List<MeasurmentDefinitionObject>();
        if (DefaultToleranceTypes != null)
        {
            foreach (DefaultToleranceType item in DefaultToleranceTypes)
            {
                item.Clear();
            }
            DefaultToleranceTypes.Clear();
        }
        else
        {
            DefaultToleranceTypes = new List<DefaultToleranceType>();
        }
        // After this the settings-file writers cannot run until CompanySettings is assigned again.
        if (CompanySettings != null)
        {
            CompanySettings = null;
        }
        if (_templates != null)
        {
            foreach (ReportTemplate obj in _templates)
            {
                obj.ClearAll();
            }
            _templates.Clear();
        }
        else
        {
            // Capacity two matches the two-template limit the enqueue sites enforce.
            _templates = new Queue<ReportTemplate>(2);
        }
        // Existing instances are reset or cleared rather than recreated, so only the first call
        // allocates these objects.
        if (DrawingObjects != null)
        {
            DrawingObjects.Reset();
        }
        else
        {
            DrawingObjects = new DrawingObjectCollection();
        }
        if (Revisions != null)
        {
            Revisions.Clear();
        }
        else
        {
            Revisions = new RevisionRegistry();
        }
        if (ExternalProperties != null)
        {
            ExternalProperties.Clear();
        }
        else
        {
            ExternalProperties = new ExternalPropertyStore();
        }
        if (Equipments != null)
        {
            Equipments.Clear();
        }
        else
        {
            Equipments = new List<Equipment>();
        }
        // Forces a full garbage collection, then sleeps the calling thread for 5000 ms; every
        // ClearApp call therefore takes at least five seconds.
        GC.Collect();
        System.Threading.Thread.Sleep(5000);
    }

    /// <summary>
    /// Names the project's reports folder, which EnsureProjectFolders creates as reportsFolder. The
    /// result is just name plus a fixed resolved suffix, so callers prepend the parent folder
    /// themselves.
    /// </summary>
    public static string AppendDefaultSuffix(string name)
    {
        return name + StringResolver.DecodeString(-1831853685);
    }

    /// <summary>
    /// Joins name, part and version with the resolved separator and ends with the same suffix that
    /// GetExportPath uses for the DRW format. LoadDrawing parses names of this shape back. folder
    /// is concatenated as is, so it must already end in its own separator.
    /// </summary>
    internal static string BuildFilePath(string folder, string name, string part, string version)
    {
        return folder + name + StringResolver.DecodeString(-1831824349) + part +
            StringResolver.DecodeString(-1831824349) + version + StringResolver.DecodeString(-1831853637);
    }

    /// <summary>
    /// Gives a drawing path of the form name, separator, part and the drawing suffix. LoadDrawing
    /// and MergeDrawingRevisions both build this same shape, passing a version as part.
    /// </summary>
    internal static string BuildTemplatePath(string folder, string name, string part)
    {
        return folder + name + StringResolver.DecodeString(-1831824349) + part + StringResolver.DecodeString(-1831853655);
    }

    /// <summary>
    /// Used for the revisions file given to Revisions.Register and for the external-properties
    /// file, both inside the reports folder.
    /// </summary>
    internal static string BuildPathWithSuffix(string folder, string name)
    {
        return folder + name + StringResolver.DecodeString(-1831853662);
    }

    /// <summary>
    /// Equals BuildRevisionKey(revision, folder, name) followed by the joining string, the name
    /// again and a file suffix, so the revision file sits inside the folder that
    /// CreateRevisionFolders makes for that revision. Templates are saved to and loaded from this
    /// path.
    /// </summary>
    internal static string BuildRevisionFileName(int revision, string folder, string name)
    {
        return folder + name + StringResolver.DecodeString(-1831854007) + revision +
            StringResolver.DecodeString(-1831824165) + name + StringResolver.DecodeString(-1831854016);
    }

    /// <summary>
    /// Names the revision folder itself: CreateRevisionFolders creates exactly folder + project
    /// name + this marker + revision.
    /// </summary>
    public static string BuildRevisionKey(int revision, string folder, string name)
    {
        return folder + name + StringResolver.DecodeString(-1831854007) + revision;
    }

    /// <summary>
    /// Names the project settings file relative to a parent folder: a subfolder called name
    /// containing a file also based on name. LoadSettingFile rebuilds the same path by hand from
    /// path + name.
    /// </summary>
    public static string BuildSelfNamedPath(string name)
    {
        return name + StringResolver.DecodeString(-1831824165) + name + StringResolver.DecodeString(-1831853965);
    }

    /// <summary>
    /// Names the third project folder, which EnsureProjectFolders creates as imagesFolder.
    /// </summary>
    public static string AppendFolderSuffix(string name)
    {
        return name + StringResolver.DecodeString(-1831853981);
    }

    /// <summary>
    /// Names a second file in the project folder. It has its own suffix, unlike BuildSelfNamedPath,
    /// and serves Revisions, ResetTemplateNameInXml and the external properties as settingsPath.
    /// </summary>
    internal static string BuildNamedPath(string folder, string name)
    {
        return folder + name + StringResolver.DecodeString(-1831824165) + name + StringResolver.DecodeString(-1831854060);
    }

    /// <summary>
    /// Writes a fresh settings file: one root element and one child node per project value. When
    /// CreateXmlDoc reports failure, nothing is written and errMsg is dropped.
    /// </summary>
    private void CreateNewRevFile(string filePath)
    {
        String errMsg = string.Empty;
        bool created = XmlIO.CreateXmlDoc(filePath, StringResolver.DecodeString(-1831819570), ref errMsg);
        if (created)
        {
            XmlDocument xml = XmlIO.LoadXmlDoc(filePath, ref errMsg);
            XmlNode node = xml.DocumentElement;
            XmlIO.InsertNode(ref xml, ref node, StringResolver.DecodeString(-1831816448), GetProjectName());
            // Both date nodes start at today. UpdateSettingsFile, SaveAndIncrementCounter and
            // SetProjectDescription later touch only the second one.
            XmlIO.InsertNode(ref xml, ref node, StringResolver.DecodeString(-1831854077), DateTime.Now.ToShortDateString());
            XmlIO.InsertNode(ref xml, ref node, StringResolver.DecodeString(-1831854033), DateTime.Now.ToShortDateString());
            // 1 + string.Empty yields "1". This node is the counter that IncrementDrawingCounter
            // advances to number revisions, so the first revision created gets 1.
            XmlIO.InsertNode(ref xml, ref node, StringResolver.DecodeString(-1831853863), 1 + string.Empty);
            XmlIO.InsertNode(ref xml, ref node, StringResolver.DecodeString(-1831825416), partName);
            XmlIO.InsertNode(ref xml, ref node, StringResolver.DecodeString(-1831853881), description);
            string image = string.Empty;
            // The image node stays empty when no template source is set; otherwise only the file
            // name is kept.
            if (templatePath != null)
            {
                string dir = System.IO.Path.GetDirectoryName(templatePath);
                // When templatePath has a directory part, that directory followed by the joining
                // string is cut out, leaving the file name; a bare file name is used unchanged.
                image = (dir.Equals(string.Empty)) ?
                    templatePath : templatePath.Replace(dir + StringResolver.DecodeString(-1831824165), string.Empty);
            }
            XmlIO.InsertNode(ref xml, ref node, StringResolver.DecodeString(-1831853845), image);
            // The second counter, also starting at "1", is the one IncrementTemplateCounter
            // advances to issue ids for measurements and structures.
            XmlIO.InsertNode(ref xml, ref node, StringResolver.DecodeString(-1831853932), 1 + string.Empty);
            // Equipment, measurement-definition and tolerance nodes start empty;
            // UpdateSettingsFile fills them from the static lists.
            XmlIO.InsertNode(ref xml, ref node, StringResolver.DecodeString(-1831853896), string.Empty);
            XmlIO.InsertNode(ref xml, ref node, StringResolver.DecodeString(-1831853909), string.Empty);
            XmlIO.InsertNode(ref xml, ref node, StringResolver.DecodeString(-1831853231), string.Empty);
            xml.Save(filePath);
        }
    }

    /// <summary>
    /// Creates the revision folder named by BuildRevisionKey plus three subfolders under it.
    /// Directory.CreateDirectory does nothing for folders that already exist, so repeating the call
    /// is harmless. The subfolder with the last suffix is the one GetProjectData lists to count
    /// reports.
    /// </summary>
    private void CreateRevisionFolders(string folder, int revision)
    {
        string revisionFolder = folder + GetProjectName() + StringResolver.DecodeString(-1831854007) + revision;
        System.IO.Directory.CreateDirectory(revisionFolder);
        System.IO.Directory.CreateDirectory(revisionFolder + StringResolver.DecodeString(-1831853190));
        System.IO.Directory.CreateDirectory(revisionFolder + StringResolver.DecodeString(-1831853215));
        System.IO.Directory.CreateDirectory(revisionFolder + StringResolver.DecodeString(-1831853295));
    }

    /// <summary>
    /// Advances a named counter node in the project settings file and returns the value
    /// XmlIO.IncrementCounter gives back. The callers below use that value as a new revision number
    /// or object id.
    /// </summary>
    internal static int SaveAndIncrementCounter(bool replaceExisting, String folder, String counterName, string name)
    {
        String path = folder + BuildSelfNamedPath(name);
        String errMsg = string.Empty;

        if (replaceExisting)
        {
            XmlDocument xmlFile = XmlIO.LoadXmlDoc(path, ref errMsg);
            XmlElement nd = xmlFile.DocumentElement;
            XmlNode nd2 = nd.CloneNode(true);
            XmlIO.UpdateNode(ref nd2, StringResolver.DecodeString(-1831854033), DateTime.Now.ToShortDateString());
            xmlFile.Save(path);
        }
        return XmlIO.IncrementCounter(path, StringResolver.DecodeString(-1831819570), replaceExisting, counterName, ref errMsg);
    }

    /// <summary>
    /// Advances the counter that CreateNewRevFile seeds as the second "1". The value serves as the
    /// id of a new measurement or structure, and the counter is project-wide, not per revision.
    /// </summary>
    internal static int IncrementTemplateCounter(bool replaceExisting, string folder, string name)
    {
        return SaveAndIncrementCounter(replaceExisting, folder, StringResolver.DecodeString(-1831853932), name);
    }

    /// <summary>
    /// Calls IncrementRevisionCounter with replaceExisting false and subtracts one. The result is
    /// passed to the report controls as figId.
    /// </summary>
    internal int GetPreviousRevision(int revision, string folder)
    {
        return IncrementRevisionCounter(false, folder, projectName, revision) - 1;
    }

    /// <summary>
    /// Works on the revision file rather than the settings file; with true, CreateRevisionReport
    /// uses this counter to number new reports.
    /// </summary>
    internal static int IncrementRevisionCounter(bool replaceExisting, String folder, string name, int revision)
    {
        String path = BuildRevisionFileName(revision, folder, name);
        String errMsg = string.Empty;
        return XmlIO.IncrementCounter(path, StringResolver.DecodeString(-1831820335), replaceExisting, StringResolver.DecodeString(-1831853306), ref errMsg);
    }

    /// <summary>
    /// Advances the first counter seeded in CreateNewRevFile; the value becomes a new revision
    /// number, and CreateNewTemplate treats the value 1 as the first revision.
    /// </summary>
    internal static int IncrementDrawingCounter(bool replaceExisting, String folder, string name)
    {
        return SaveAndIncrementCounter(replaceExisting, folder, StringResolver.DecodeString(-1831853863), name);
    }

    /// <summary>
    /// Gives the path of the image a revision refers to, rebased into the project's reports folder,
    /// or null when the revision file does not exist.
    /// </summary>
    internal string GetRevisionFilePath(int revision, string folder)
    {
        string path = BuildRevisionFileName(revision, folder, GetProjectName());
        if (!System.IO.File.Exists(path))
        {
            return null;
        }
        string image = (string)XmlIO.GetObject(path, StringResolver.DecodeString(-1831820335),
            StringResolver.DecodeString(-1831853271), typeof(string));
        // Only the file name of the stored image is kept, so the returned path always points into
        // the reports folder, whatever directory was recorded.
        string dir = System.IO.Path.GetDirectoryName(image);
        if (!dir.Equals(string.Empty))
            image = image.Replace(dir + StringResolver.DecodeString(-1831824165), string.Empty);
        string prefix = folder + AppendDefaultSuffix(GetProjectName());
        return prefix + StringResolver.DecodeString(-1831824165) + image;
    }

    /// <summary>
    /// The version names come out ordered by their integer keys, since GetTemplates returns a
    /// SortedList.
    /// </summary>
    internal IList<string> GetVersionNames()
    {
        return Revisions.GetTemplates().Values;
    }

    /// <summary>
    /// Lists the entries of the version with the highest key only. At least one version must be
    /// registered, because an empty list makes Keys[Count - 1] throw.
    /// </summary>
    internal List<IGMainMenu.VerEntry> GetVersionEntries()
    {
        List<IGMainMenu.VerEntry> verEns = new List<IGMainMenu.VerEntry>();
        SortedList<int, string> templates = Revisions.GetTemplates();
        // The largest key is the last one of the sorted list.
        int lastRev = templates.Keys[templates.Keys.Count - 1];
        Hashtable projs = Revisions.GetProjects(templates[lastRev]);
        foreach (object value in projs.Values)
        {
            ItemInfo prj = (ItemInfo)value;
            prj.GetIndex();
            IGMainMenu.VerEntry ver = new IGMainMenu.VerEntry(prj.GetOrder(), prj.GetTitle());
            verEns.Add(ver);
        }
        // List.Sort orders the entries by VerEntry's own comparison, not by the Hashtable's order.
        verEns.Sort();
        return verEns;
    }

    /// <summary>
    /// For every version, in key order, counts the report files of each of its revisions. The
    /// result is keyed by the 1-based position of the version: with two versions the keys are 1 and
    /// 2.
    /// </summary>
    internal SortedList<int, IGMainMenu.projData> GetProjectData(string folder)
    {
        SortedList<int, IGMainMenu.projData> revDatas = new SortedList<int, IGMainMenu.projData>();
        SortedList<int, string> templates = Revisions.GetTemplates();

        for (int i = 0; i < templates.Keys.Count; i++)
        {
            string revName = templates[templates.Keys[i]];
            Hashtable projs = Revisions.GetProjects(revName);
            SortedList<IGMainMenu.VerEntry, int> amounts = new SortedList<IGMainMenu.VerEntry, int>();
            foreach (object value in projs.Values)
            {
                ItemInfo prj = (ItemInfo)value;
                int rev = prj.GetIndex();
                IGMainMenu.VerEntry ver = new IGMainMenu.VerEntry(prj.GetOrder(), prj.GetTitle());
                // Targets the reports subfolder made by CreateRevisionFolders; Directory.GetFiles
                // throws when it is missing, and LoadProjectData turns that into a null result.
                string folderReport = BuildRevisionKey(rev, folder, projectName) + StringResolver.DecodeString(-1831853295);
                // Directory.GetFiles lists only files directly in the folder, not in subfolders.
                string[] files = System.IO.Directory.GetFiles(folderReport);
                // SortedList.Add throws on a duplicate VerEntry, so two entries that compare equal
                // within one version abort the whole call.
                amounts.Add(ver, files.Count());
            }

            // Each version's data pairs its name with the entry-to-report-count map built above.
            IGMainMenu.projData data = new IGMainMenu.projData();
            data.drwRevName = revName;
            data.ver_reportAmount = amounts;
            revDatas.Add(i + 1, data);
        }
        return revDatas;
    }

    /// <summary>
    /// The broadest save in this class: it makes sure the three project folders exist, then
    /// rewrites the settings file and saves every cached template, up to two. Many editing methods
    /// end with it.
    /// </summary>
    internal void EnsureProjectFolders(string comPath)
    {
        string projectFolder = comPath + GetProjectName();
        string reportsFolder = comPath + AppendDefaultSuffix(GetProjectName());
        string imagesFolder = comPath + AppendFolderSuffix(GetProjectName());
        // CreateDirectory alone would already ignore existing folders; the Exists checks only skip
        // that call.
        if (!System.IO.Directory.Exists(projectFolder))
        {
            System.IO.Directory.CreateDirectory(projectFolder);
        }
        if (!System.IO.Directory.Exists(reportsFolder))
        {
            System.IO.Directory.CreateDirectory(reportsFolder);
        }
        if (!System.IO.Directory.Exists(imagesFolder))
        {
            System.IO.Directory.CreateDirectory(imagesFolder);
        }
        InitializeProjectFile(comPath);
        SaveTemplates(comPath);
    }

    /// <summary>
    /// Saves the settings file and only the tail template. The other cached template, if any, is
    /// not written here, unlike EnsureProjectFolders.
    /// </summary>
    public void SaveProject(string path)
    {
        InitializeProjectFile(path);

        ReportTemplate temp = GetCurrentTemplate();
        if (temp != null)
        {
            String errMsg = string.Empty;
            temp.SaveToXml(BuildRevisionFileName(temp.Revision, path, GetProjectName()), ref errMsg);
        }
    }

    /// <summary>
    /// Creates the project settings file if missing and refreshes its contents
    /// </summary>
    internal void InitializeProjectFile(string curPath)
    {
        // The file is created only once, but UpdateSettingsFile then rewrites the date, image,
        // equipment, measurement definitions, tolerances and company settings from the current
        // static state on every call.
        string filePath = curPath + BuildSelfNamedPath(GetProjectName());
        if (!System.IO.File.Exists(filePath))
        {
            CreateNewRevFile(filePath);
        }
        UpdateSettingsFile(filePath);
    }

    /// <summary>
    /// Writes the report to the path derived from the revision folder and report number, the same
    /// path CreateAReport reads back.
    /// </summary>
    private void SaveReport(int reportNum, string prefix, ReportTemplate template, Report report)
    {
        string errMsg = string.Empty;
        string revNamePath = Report.GetRevReportPath(BuildRevisionKey(template.Revision, prefix, projectName), reportNum);
        report.SaveToXml(revNamePath, ref errMsg);
    }

    /// <summary>
    /// Each cached template goes to its own revision file; errors from SaveToXml are collected in
    /// errMsg but not inspected.
    /// </summary>
    private void SaveTemplates(string path)
    {
        string errMsg = string.Empty;
        string filePath;
        foreach (ReportTemplate template in _templates)
        {
            filePath = BuildRevisionFileName(template.Revision, path, GetProjectName());
            template.SaveToXml(filePath, ref errMsg);
        }
    }

    /// <summary>
    /// Opens a project: it optionally clears everything (five-second pause included), reads the
    /// settings file, rewrites it when measurement definitions were changed while loading,
    /// registers the revisions and returns per-version report counts. Any exception gives null.
    /// Fields assigned before the exception, such as projectName, keep their new values.
    /// </summary>
    public SortedList<int, IGMainMenu.projData> LoadProjectData(string name, string path, bool clear, int revision)
    {
        // fullpath is the project folder; LoadSettingFile appends the joining string, the name and
        // the settings suffix, which reaches the same file as path + BuildSelfNamedPath(name).
        string fullpath = path + name;
        if (clear)
        {
            ClearApp();
        }

        this.projectName = name;
        try
        {
            // True means CheckAndUpdateDefaultMeasurmentSettingExists changed the definitions, so
            // the file is rewritten to hold them.
            bool f = LoadSettingFile(fullpath);
            if (f)
            {
                InitializeProjectFile(path);
            }
            RegisterRevision(path, revision);
            return GetProjectData(path);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Maps a file named like BuildFilePath output to its drawing and loads it. For a file name
    /// without extension of the form N s P s V (s being the resolved separator), version becomes V
    /// and name becomes N, so the drawing path is folder + joining string + N s V plus the drawing
    /// suffix.
    /// </summary>
    internal void LoadDrawing(string filePath)
    {
        string folder = System.IO.Path.GetDirectoryName(filePath);
        string name = System.IO.Path.GetFileNameWithoutExtension(filePath);
        // Fewer than two separators make LastIndexOf return -1, and the Remove calls below then
        // throw.
        string version = name.Substring(name.LastIndexOf(StringResolver.DecodeString(-1831824349)) + 1);
        name = name.Remove(name.LastIndexOf(StringResolver.DecodeString(-1831824349)));
        name = name.Remove(name.LastIndexOf(StringResolver.DecodeString(-1831824349)));
        string drawingPath = folder + StringResolver.DecodeString(-1831824165) + name +
            StringResolver.DecodeString(-1831824349) + version + StringResolver.DecodeString(-1831853655);
        // Reloads only when a different drawing is requested, so repeated calls for the same file
        // keep the loaded objects.
        if (!DrawingObjects.DrawingName.Equals(drawingPath))
        {
            DrawingObjects.Load(drawingPath);
        }
    }

    /// <summary>
    /// Rebuilds a report from the file SaveReport writes and attaches it to the template with
    /// LoadReport; load errors in errMsg are ignored.
    /// </summary>
    private Report CreateAReport(int reportNum, string prefix, ReportTemplate template)
    {
        string errMsg = string.Empty;
        string revNamePath = Report.GetRevReportPath(BuildRevisionKey(template.Revision, prefix, projectName), reportNum);
        Report report = new Report(reportNum);
        report.LoadXml(revNamePath, ref errMsg);
        template.LoadReport(report);
        return report;
    }

    /// <summary>
    /// Loads the project settings file
    /// </summary>
    /// <returns>true if the measurement settings were updated</returns>
    private bool LoadSettingFile(string path)
    {
        // Same file that InitializeProjectFile reaches through BuildSelfNamedPath, since path
        // already ends with the project name.
        string filePath = path + StringResolver.DecodeString(-1831824165) + projectName + StringResolver.DecodeString(-1831853965);
        templatePath = (string)XmlIO.GetObject(filePath,
            StringResolver.DecodeString(-1831819570), StringResolver.DecodeString(-1831853845), typeof(string));
        partName = (string)XmlIO.GetObject(filePath,
            StringResolver.DecodeString(-1831819570), StringResolver.DecodeString(-1831825416), typeof(string));
        string folder = System.IO.Path.GetDirectoryName(templatePath);
        // Like CreateNewRevFile, keeps only the file name part of the stored template path.
        templatePath = folder.Equals(string.Empty) ? templatePath : templatePath.Replace(folder + StringResolver.DecodeString(-1831824165), string.Empty);

        description = (string)XmlIO.GetObject(filePath,
            StringResolver.DecodeString(-1831819570), StringResolver.DecodeString(-1831853881), typeof(string));
        // A new list replaces Equipments; when the node holds no list, the project ends up with no
        // equipment.
        Equipments = new List<Equipment>();
        List<string> eqListw = (List<string>)XmlIO.GetObject(filePath,
            StringResolver.DecodeString(-1831819570), StringResolver.DecodeString(-1831853896), typeof(List<string>));
        if (eqListw != null)
        {
            foreach (string _eq in eqListw)
            {
                Equipments.Add(new Equipment(_eq));
            }
        }
        List<string> measSetting = (List<string>)XmlIO.GetObject(filePath,
             StringResolver.DecodeString(-1831819570), StringResolver.DecodeString(-1831853909), typeof(List<string>));
        bool shouldBeUpdated = false;
        // When the node is missing, the definitions keep whatever the list already held and the
        // method returns false.
        if (measSetting != null)
        {
            // SettingsDB fills the static list through ref, and may then add defaults, which is
            // reported back as shouldBeUpdated.
            SettingsDB.LoadMeasurmentSetting(ref MeasurementDefinitions, measSetting);
            shouldBeUpdated = SettingsDB.CheckAndUpdateDefaultMeasurmentSettingExists(ref MeasurementDefinitions);
        }

        XmlNode xmlN = (XmlNode)XmlIO.GetObject(filePath,
            StringResolver.DecodeString(-1831819570), StringResolver.DecodeString(-1831853231), typeof(XmlNode));
        if (xmlN != null)
        {
            // Tolerances are replaced only when the node exists; otherwise the current list is
            // kept.
            DefaultToleranceTypes.Clear();
            XmlNodeList nodes = xmlN.SelectNodes(StringResolver.DecodeString(-1831849812));
            foreach (XmlNode node in nodes)
            {
                DefaultToleranceTypes.Add(new DefaultToleranceType(node));
            }
        }
        XmlNode xmlCompSett = (XmlNode)XmlIO.GetObject(filePath,
            StringResolver.DecodeString(-1831819570), StringResolver.DecodeString(-1831853089), typeof(XmlNode));

        // An older file without company settings gets a default built from partName, appended to
        // the root and saved at once, so later loads take the else branch.
        if (xmlCompSett == null)
        {
            CompanySettings = new CompanySetting(partName);
            String errMsg = string.Empty;
            XmlDocument xmlFile = XmlIO.LoadXmlDoc(filePath, ref errMsg);
            XmlNode nd = xmlFile.DocumentElement;
            XmlElement xmlCompSet = CompanySettings.GetXml(xmlFile);
            nd.AppendChild(xmlCompSet);
            xmlFile.Save(filePath);
        }
        else
        {
            CompanySettings = new CompanySetting(xmlCompSett);
        }
        return shouldBeUpdated;
    }

    /// <summary>
    /// Rewrites the settings file from memory in two passes, with a save between them, because
    /// XmlIO.UpdateObject writes through the file path rather than through this document.
    /// </summary>
    private void UpdateSettingsFile(string filePath)
    {
        String errMsg = string.Empty;
        XmlDocument xml = XmlIO.LoadXmlDoc(filePath, ref errMsg);
        XmlNode rev = xml.DocumentElement;
        // Refreshes the second date node, the one CreateNewRevFile sets to "today" alongside the
        // first.
        XmlIO.UpdateNode(ref rev, StringResolver.DecodeString(-1831854033), DateTime.Now.ToShortDateString());
        string image = string.Empty;
        if (templatePath != null)
        {
            string dir = System.IO.Path.GetDirectoryName(templatePath);
            image = (dir.Equals(string.Empty)) ?
                templatePath : templatePath.Replace(dir + StringResolver.DecodeString(-1831824165), string.Empty);
        }
        XmlIO.UpdateNode(ref rev, StringResolver.DecodeString(-1831853845), image);
        xml.Save(filePath);
        List<object> temp = MeasurementDefinitions.ConvertAll<object>(new Converter<MeasurmentDefinitionObject, object>(MeasurmentDefinitionObject.MeasToObject));
        // rev.Name is the root element's name, so the definitions are written under the same root
        // the file was created with.
        XmlIO.UpdateObject(filePath, rev.Name, StringResolver.DecodeString(-1831853909), temp);
        // Reloaded after UpdateObject so that the final save starts from the file as UpdateObject
        // left it, and the earlier in-memory copy does not overwrite it.
        xml = XmlIO.LoadXmlDoc(filePath, ref errMsg);
        rev = xml.DocumentElement;
        // The equipment node must exist, which CreateNewRevFile guarantees for files it made.
        // RemoveAll drops its children and attributes before each equipment is appended again.
        XmlNode eqs = rev.SelectSingleNode(StringResolver.DecodeString(-1831853896));
        eqs.RemoveAll();
        foreach (Equipment eq in Equipments)
        {
            eqs.AppendChild(eq.CreateXmlNode(xml, StringResolver.DecodeString(-1831853896)));
        }

        XmlNode tolerances = rev.SelectSingleNode(StringResolver.DecodeString(-1831853231));
        // Rebuilt the same way: every tolerance type in the static list is appended after
        // RemoveAll.
        tolerances.RemoveAll();
        foreach (DefaultToleranceType toleranceType in DefaultToleranceTypes)
        {
            tolerances.AppendChild(toleranceType.GetXml(xml));
        }

        XmlNode compSetting = rev.SelectSingleNode(StringResolver.DecodeString(-1831853089));

        XmlElement compSettingTemp;
        // A missing company-settings element is appended. An existing one keeps its own element
        // and attributes and only has its inner XML replaced.
        if (compSetting == null)
        {
            compSettingTemp = CompanySettings.GetXml(xml);
            rev.AppendChild(compSettingTemp);
        }
        else
        {
            XmlElement compSettingToReload = CompanySettings.GetXml(xml);
            compSetting.InnerXml = compSettingToReload.InnerXml;
        }
        xml.Save(filePath);
    }

    /// <summary>
    /// Builds a new export file path for a revision, or null for formats other than Pdf and DRW.
    /// The parameter named extension is used as the folder. The name joins the project, the
    /// revision's item name, its order (plus title when that is not empty) and a counter value,
    /// using the resolved separator.
    /// </summary>
    internal string GetExportPath(int rev, IGMainMenu.FileFormat format, string extension)
    {
        string ext = string.Empty;
        switch (format)
        {
            case IGMainMenu.FileFormat.Pdf:
                ext = StringResolver.DecodeString(-1831829360);
                break;
            case IGMainMenu.FileFormat.DRW:
                ext = StringResolver.DecodeString(-1831853637);
                break;
        }

        if (ext.Equals(string.Empty))
        {
            return null;
        }

        // Export files go into a subfolder of the revision folder.
        string imagePath = BuildRevisionKey(rev, extension, projectName) + StringResolver.DecodeString(-1831853110);
        string rootFileName = string.Empty;
        int rootRev = -1;
        string rootVersion = string.Empty;
        GetRevisionInfo(rev, ref rootFileName, ref rootRev, ref rootVersion);
        // rootRev holds the item's order and rootVersion its title: order 4 with an empty title
        // gives "4"; with a title, order, separator and title are joined.
        string rootFolder = rootVersion.Equals(string.Empty) ? string.Empty + rootRev : rootRev + StringResolver.DecodeString(-1831829309) + rootVersion;
        string rootReport = BuildRevisionFileName(rev, extension, projectName);
        // Takes the next value of a counter kept in the revision file, with replaceExisting true,
        // and uses it as the last part of the name.
        int recNum = ReportTemplate.IncrementXmlCounter(true, rootReport, StringResolver.DecodeString(-1831829253));
        string ret = imagePath + projectName + StringResolver.DecodeString(-1831829309) + rootFileName +
            StringResolver.DecodeString(-1831829309) + rootFolder + StringResolver.DecodeString(-1831829309) + recNum + ext;
        return ret;
    }

    /// <summary>
    /// Feeds Revisions the two files that describe versions and revisions: the BuildNamedPath file
    /// in the project folder and a file inside the reports folder. A revision number is also passed
    /// in.
    /// </summary>
    internal void RegisterRevision(string folder, int revision)
    {
        string settingsPath = BuildNamedPath(folder, GetProjectName());
        string revisionsPath = BuildPathWithSuffix(folder + AppendDefaultSuffix(GetProjectName()) + StringResolver.DecodeString(-1831824165), GetProjectName());
        Revisions.Register(settingsPath, revisionsPath, revision);
    }

    /// <summary>
    /// Copies revisions of sourceVersion into targetVersion. Each listed position is turned into
    /// its revision number, that template is loaded, and a new revision is created that imports it
    /// using both drawings and their name prefixes; the new revision is saved and registered under
    /// targetVersion. Returns the new revision made in the final iteration, or -1 for an empty
    /// list.
    /// </summary>
    internal int MergeDrawingRevisions(string folder, string targetVersion, string sourceVersion, ref List<int> revisions)
    {
        string reportsFolder = AppendDefaultSuffix(GetProjectName());
        string drawingPath = BuildTemplatePath(folder + reportsFolder + StringResolver.DecodeString(-1831824165), GetProjectName(), sourceVersion);
        string sourcePrefix = GetProjectName() + StringResolver.DecodeString(-1831853072) + sourceVersion + StringResolver.DecodeString(-1831824349);
        DrawingObjectCollection sourceDrawing = new DrawingObjectCollection();
        // Both drawings are loaded into local collections, so the static DrawingObjects is not
        // touched by the merge itself.
        sourceDrawing.Load(drawingPath);
        drawingPath = BuildTemplatePath(folder + reportsFolder + StringResolver.DecodeString(-1831824165), GetProjectName(), targetVersion);
        string targetPrefix = GetProjectName() + StringResolver.DecodeString(-1831853072) + targetVersion + StringResolver.DecodeString(-1831824349);
        DrawingObjectCollection targetDrawing = new DrawingObjectCollection();
        targetDrawing.Load(drawingPath);
        int lastRevision = -1;
        int sourceRevision;
        ReportTemplate sourceTemplate;
        int newRevision;
        ReportTemplate newTemplate;
        ReportProjectManager manager;
        string settingsPath;
        foreach (int revision in revisions)
        {
            sourceRevision = Revisions.GetItem(sourceVersion, revision).GetIndex();
            // Loading the source moves it to the cache tail; enqueuing the new template below then
            // leaves the cache holding the source and the new revision.
            sourceTemplate = LoadTemplateRevision(sourceRevision, folder);
            newRevision = IncrementDrawingCounter(true, folder, GetProjectName());
            if (revision == revisions[revisions.Count - 1])
            {
                lastRevision = newRevision;
            }
            CreateRevisionFolders(folder, newRevision);
            newTemplate = new ReportTemplate(newRevision, templatePath);
            // C# does not allow this to be passed by ref inside a class, so a local copy of the
            // reference is passed to ImportFromTemplate.
            manager = this;
            newTemplate.ImportFromTemplate(sourceTemplate, ref sourceDrawing, ref targetDrawing, sourcePrefix, targetPrefix, folder, ref manager);
            if (_templates.Count >= 2)
            {
                _templates.Dequeue();
            }
            _templates.Enqueue(newTemplate);
            // SaveProject writes the tail template, which is the new one just enqueued.
            SaveProject(folder);
            settingsPath = BuildNamedPath(folder, GetProjectName());
            Revisions.AddEntry(targetVersion, newRevision, newTemplate.TemplateName, true, settingsPath);
        }
        return lastRevision;
    }

    /// <summary>
    /// Creates a new revision from templatePath, registers it under the given version and returns
    /// its number. The queue, folders and save steps match CreateNewTemplate.
    /// </summary>
    internal int AddRevisionFromCurrent(string folder, string version)
    {
        int revision = IncrementDrawingCounter(true, folder, GetProjectName());
        CreateRevisionFolders(folder, revision);
        ReportTemplate template = new ReportTemplate(revision, templatePath);
        if (_templates.Count >= 2)
        {
            _templates.Dequeue();
        }
        _templates.Enqueue(template);
        SaveProject(folder);
        string settingsPath = BuildNamedPath(folder, GetProjectName());
        Revisions.AddEntry(version, revision, template.TemplateName, true, settingsPath);
        return revision;
    }

    /// <summary>
    /// Creates and registers a new revision under the version with the highest key. The template is
    /// built in one of three ways: bare when no template source is set; from the source alone for
    /// revision 1 or when empty is true; otherwise from the source plus the dimensions of the
    /// numerically previous revision.
    /// </summary>
    internal int CreateNewTemplate(string folder, bool empty, string templateName)
    {
        ReportTemplate template;
        int revision = IncrementDrawingCounter(true, folder, GetProjectName());
        CreateRevisionFolders(folder, revision);
        if (templatePath == null)
        {
            template = new ReportTemplate(revision);
            template.TemplateName = templateName;
        }
        else if (revision == 1 || empty)
        {
            template = new ReportTemplate(revision, templatePath);
            template.TemplateName = templateName;
        }
        else
        {
            // Example: when the counter yields 5 and empty is false, revision 4 is loaded,
            // whichever version it belongs to, and its dimensions are copied.
            ReportTemplate previous = LoadTemplateRevision(revision - 1, folder);
            template = new ReportTemplate(revision, templatePath);
            template.ImportDimensions(previous);
            template.TemplateName = templateName;
        }
        if (_templates.Count >= 2)
        {
            _templates.Dequeue();
        }
        _templates.Enqueue(template);
        SaveProject(folder);
        // At least one version must be registered, or indexing the last value throws.
        SortedList<int, string> templates = Revisions.GetTemplates();
        string lastVersion = templates.Values[templates.Keys.Count - 1];
        string settingsPath = BuildNamedPath(folder, GetProjectName());
        Revisions.AddEntry(lastVersion, revision, templateName, true, settingsPath);
        return revision;
    }

    /// <summary>
    /// The tail of the queue is the most recently created or loaded template. Many methods below
    /// dereference this result without checking it for null.
    /// </summary>
    public ReportTemplate GetCurrentTemplate()
    {
        if (_templates.Count > 0)
        {
            return _templates.Last();
        }
        return null;
    }

    /// <summary>
    /// Looks only in the cache through FindTemplate and never loads from disk, so an uncached
    /// revision yields null.
    /// </summary>
    internal Control GetTemplatePreviewControl(int revision, String path)
    {
        ReportTemplate template = FindTemplate(revision);
        if (template != null)
        {
            string revisionPath = BuildRevisionKey(template.Revision, path, GetProjectName());
            string exFilesFolderPath = ExternalFile.getExFilesFolderPath(revisionPath);
            return template.CreateInfoControl(exFilesFolderPath);
        }
        return null;
    }

    /// <summary>
    /// Returns only the root node; the count in element 1 is discarded.
    /// </summary>
    internal object GetFilteredItem(int rev, string path, out bool foundRoot)
    {
        return BuildFilterTree(rev, path, -1, out foundRoot, new ObjectFilter())[0];
    }

    /// <summary>
    /// Returns the template for a revision and makes it the cache tail. On a hit the other entries
    /// keep their order: [3, 7] asked for 3 becomes [7, 3]. On a miss the template is read from its
    /// revision file and the oldest entry is evicted: [3, 7] asked for 9 becomes [7, 9].
    /// </summary>
    internal ReportTemplate LoadTemplateRevision(int revisionNumber, string revPath)
    {
        Queue<ReportTemplate> newObjects = new Queue<ReportTemplate>(2);
        ReportTemplate currentReportTemplate = null;
        bool foundRev = false;
        while (_templates.Count != 0 && !foundRev)
        {
            currentReportTemplate = _templates.Dequeue();
            if (currentReportTemplate.Revision == revisionNumber)
            {
                foundRev = true;
            }
            else
            {
                newObjects.Enqueue(currentReportTemplate);
            }
        }
        // A hit leaves the queue rotated so the found template is last, without touching the disk.
        if (foundRev)
        {
            while (_templates.Count != 0)
            {
                newObjects.Enqueue(_templates.Dequeue());
            }
            newObjects.Enqueue(currentReportTemplate);
            _templates = newObjects;
            return currentReportTemplate;
        }
        _templates = newObjects;
        string errMsg = string.Empty;
        string path = BuildRevisionFileName(revisionNumber, revPath, GetProjectName());
        // A template object is always created and cached, even when loading reports an error, so
        // this method never returns null.
        currentReportTemplate = new ReportTemplate(revisionNumber);
        currentReportTemplate.LoadXml(path, ref errMsg);

        // Any load error is shown to the user in a modal message box, with a localized prefix
        // joined by the resolved string.
        if (!errMsg.Equals(string.Empty))
        {
            errMsg = TelmeNix.IGManager.Strings.GetString(StringResolver.DecodeString(-1831853083), TelmeNix.IGManager.Culture) +
                StringResolver.DecodeString(-1831853168) + errMsg;
            MessageBox.Show(errMsg);
        }

        if (_templates.Count >= 2)
        {
            _templates.Dequeue();
        }
        _templates.Enqueue(currentReportTemplate);
        return currentReportTemplate;
    }

    /// <summary>
    /// Searches only the cache and does not reorder it, so the current template stays the same;
    /// with duplicate revisions the last match wins, and an uncached revision gives null.
    /// </summary>
    private ReportTemplate FindTemplate(int revTemp)
    {
        ReportTemplate ret = null;
        foreach (ReportTemplate rep in _templates)
        {
            if (rep.Revision == revTemp)
            {
                ret = rep;
            }
        }
        return ret;
    }

    /// <summary>
    /// Looks the item up by revision number alone and copies its name, order and title into the ref
    /// arguments.
    /// </summary>
    public void GetRevisionInfo(int revisionNumber, ref string name, ref int order, ref string title)
    {
        ItemInfo project = Revisions.GetItem(revisionNumber);
        name = project.GetName();
        order = project.GetOrder();
        title = project.GetTitle();
    }

    /// <summary>
    /// Turns a version name and a position within it into the project-wide revision number.
    /// </summary>
    public int GetRevisionNumber(string version, int revision)
    {
        return Revisions.GetItem(version, revision).GetIndex();
    }

    /// <summary>
    /// Loading makes the revision current, so the SaveProject call writes exactly the edited
    /// template. Renaming also rewrites the title in the revisions XML.
    /// </summary>
    internal void SetTemplateField(int revision, string prefix, string newValue, GeneralInfoUserControl.fieldName filedName)
    {
        ReportTemplate template = LoadTemplateRevision(revision, prefix);
        if (template == null)
        {
            return;
        }
        template.SetFieldValue(newValue, filedName);
        SaveProject(prefix);
        if (filedName == GeneralInfoUserControl.fieldName.TemplateName)
            ResetTemplateNameInXml(revision, prefix, newValue);
    }

    internal void SetTemplateName(int revision, string prefix, string newValue)
    {
        SetTemplateField(revision, prefix, newValue, GeneralInfoUserControl.fieldName.TemplateName);
    }

    /// <summary>
    /// Applies a new template title both to the in-memory item and to the BuildNamedPath file. It
    /// finds the child element whose name attribute matches the item's version, then the
    /// grandchildren whose order attribute equals the item's order as text, and sets or creates
    /// their title attribute.
    /// </summary>
    private void ResetTemplateNameInXml(int revision, string prefix, string newValue)
    {
        Revisions.GetItem(revision).SetTitle(newValue);
        string vers = Revisions.GetItem(revision).GetName();
        int revisionAmount = Revisions.GetItem(revision).GetOrder();
        string path = BuildNamedPath(prefix, GetProjectName());

        XmlDocument xml = new XmlDocument();
        // With no resolver, XmlDocument.Load does not fetch external resources such as DTDs
        // referenced by the file.
        xml.XmlResolver = null;
        xml.Load(path);
        XmlElement rev = xml.DocumentElement;
        foreach (XmlNode node in rev.ChildNodes)
        {
            // Every child of the root must carry this attribute, and every grandchild the one read
            // below, or Value is read from null and throws.
            string value = node.Attributes[StringResolver.DecodeString(-1831816448)].Value;

            if (value.Equals(vers))
            {
                foreach (XmlNode report in node.ChildNodes)
                {
                    string amount = report.Attributes[StringResolver.DecodeString(-1831816420)].Value;

                    if (amount.Equals(revisionAmount + string.Empty))
                    {
                        XmlAttribute attName = report.Attributes[StringResolver.DecodeString(-1831853174)];
                        if (attName == null)
                        {
                            attName = xml.CreateAttribute(StringResolver.DecodeString(-1831853174));
                            report.Attributes.Append(attName);
                        }
                        attName.Value = newValue;
                    }
                }
            }
        }
        xml.Save(path);
    }

    /// <summary>
    /// Adds one measurement, under a new project-wide id, to the given revision.
    /// EnsureProjectFolders then saves settings and both cached templates. The new id is returned.
    /// </summary>
    internal int AppendNewRevision(int revision, string comPath)
    {
        ReportTemplate templ = LoadTemplateRevision(revision, comPath);
        int newId = IncrementTemplateCounter(true, comPath, GetProjectName());
        templ.AddMeasurement(newId);
        EnsureProjectFolders(comPath);
        return newId;
    }

    /// <summary>
    /// Adds a child measurement under sourceId, with a new id and the flag false, then saves as
    /// AppendNewRevision does.
    /// </summary>
    internal int CopyRevision(int revision, int sourceId, string prefix)
    {
        ReportTemplate templ = LoadTemplateRevision(revision, prefix);
        int newId = IncrementTemplateCounter(true, prefix, GetProjectName());
        templ.AddChildMeasurement(sourceId, newId, false);
        EnsureProjectFolders(prefix);
        return newId;
    }

    /// <summary>
    /// Adds a child measurement under a structure and types it from a suggestion. Nothing is saved
    /// here. The lookup key is the suggestion's Category, or its Description when Category is
    /// blank. When the definition found does not match Description in text and formatting, the
    /// lookup is repeated with Description.
    /// </summary>
    internal void ApplyStructureChange(int structureId, UnanalyzeStructureObject structure, UnanalyzeStructureObject.dimSuggest suggestion, string prefix, ReportTemplate template)
    {
        int newMeasId = IncrementTemplateCounter(true, prefix, GetProjectName());
        template.AddChildMeasurement(structureId, newMeasId, true);
        MeasurmentData meas = (MeasurmentData)template.GetDimensionAt(newMeasId);
        meas.SWName = structure.SWName;
        string key = suggestion.Category;
        if (key.Trim().Equals(string.Empty))
        {
            key = suggestion.Description;
        }
        MeasurmentDefinitionObject ob = RtfHelpers.FindMeasurementDefinition(ref MeasurementDefinitions, ref key);
        // With no definition for the first key, the new measurement keeps its default type.
        if (ob == null)
        {
            return;
        }
        if (!RtfHelpers.SameTextAndFormatting(suggestion.Description, ob.Family))
        {
            key = suggestion.Description;
            ob = RtfHelpers.FindMeasurementDefinition(ref MeasurementDefinitions, ref key);
        }
        meas.ChangeType(ob, suggestion.Title, suggestion.Remark);
    }

    /// <summary>
    /// Adds each selected drawing key to the revision under a new id. Structures become unanalyzed
    /// structures and, when display is true, are analyzed and turned into shapes at once. The
    /// listed measurement kinds become measurements linked to their drawing object. An id is taken
    /// even for kinds the switch ignores. Everything is saved at the end.
    /// </summary>
    internal void SyncDrawingObjects(int revision, string prefix, List<string> seletectedObjs, ref List<MeasurmentDefinitionObject> measSetting, bool display)
    {
        ReportTemplate template = LoadTemplateRevision(revision, prefix);

        DrawingObject drwObj;
        int uniqId;
        UnanalyzeStructureObject shapeDetails;
        DimentionObject dim;

        foreach (string key in seletectedObjs)
        {
            drwObj = DrawingObjects[key];
            uniqId = IncrementTemplateCounter(true, prefix, GetProjectName());

            switch (DrawingObjects[key].GetObjectKind())
            {
                case DrawingObject.ObjectKind.Structure:
                    template.AddUnanalyzedStructure(uniqId, key, drwObj.Text.ToString(), drwObj.Sheet, drwObj.View, drwObj.IsInspection);
                    if (display)
                    {
                        shapeDetails = (UnanalyzeStructureObject)template.GetDimensionAt(uniqId);
                        shapeDetails.Analyze(MeasurementDefinitions);
                        ConvertStructureToShape(shapeDetails.ID, prefix, template, shapeDetails);
                    }
                    break;
                case DrawingObject.ObjectKind.Dimension:
                case DrawingObject.ObjectKind.Chamfer:
                case DrawingObject.ObjectKind.Geometric:
                case DrawingObject.ObjectKind.Datum:
                case DrawingObject.ObjectKind.Surface:
                case DrawingObject.ObjectKind.JisSurface:
                    template.AddMeasurement(uniqId);
                    dim = template.GetDimensionAt(uniqId);
                    dim.SWName = key;
                    dim.ApplyDrawingObject(drwObj);
                    break;
            }
        }
        EnsureProjectFolders(prefix);
    }

    /// <summary>
    /// Links two shapes in the current template and saves; the result is true on every path that
    /// returns.
    /// </summary>
    internal bool UpdateDimensionLink(int firstId, int secondId, string prefix)
    {
        GetCurrentTemplate().LinkShapes(firstId, secondId);
        SaveProject(prefix);
        return true;
    }

    internal DimentionObject GetDimension(int id)
    {
        return GetCurrentTemplate().GetDimensionAt(id);
    }

    /// <summary>
    /// Keys with no matching dimension are skipped, so the result can be shorter than swNames; the
    /// order follows the input.
    /// </summary>
    internal List<int> GetDimensionIds(List<string> swNames)
    {
        List<int> dIds = new List<int>();
        DimentionObject dimObj;
        foreach (string item in swNames)
        {
            dimObj = FindDimension(item);
            if (dimObj != null)
                dIds.Add(dimObj.ID);
        }
        return dIds;
    }

    internal DimentionObject FindDimension(string SwKey)
    {
        return GetCurrentTemplate().FindBySWName(SwKey);
    }

    internal string GetSwName(int revisionNum, int dimID, string prefix)
    {
        return LoadTemplateRevision(revisionNum, prefix).GetDimensionAt(dimID).SWName;
    }

    /// <summary>
    /// Gets the drawing keys that are not used in the current template
    /// </summary>
    internal SortedList<string, object[]> GetAvailableDimensions(ObjectFilter filter)
    {
        // Needs a current template; names it already uses are excluded from the drawing's keys.
        List<string> used = GetCurrentTemplate().GetSWNames();
        return DrawingObjects.GetAllDimKeysExceptSome(used, filter);
    }

    internal SortedList<string, object[]> GetDrawingKeys(List<string> swNames)
    {
        return DrawingObjects.GetKeys(swNames);
    }

    internal List<string> GetTemplateKeys()
    {
        return GetCurrentTemplate().GetSWNames();
    }

    /// <summary>
    /// Only cached revisions give a control; others give null.
    /// </summary>
    internal object GetMeasurementInfo(int revision, int dimId)
    {
        ReportTemplate template = FindTemplate(revision);
        if (template != null)
        {
            return template.GetDimensionAt(dimId).GetMeasurmentInfoControl(ref Equipments, false);
        }
        return null;
    }

    /// <summary>
    /// Builds the info control for a measurement. With shapeId -1 it uses the measurement alone,
    /// falling back to GetMeasurementControl when that gives null. Otherwise it passes the behavior
    /// descriptions of the shape's measurements of the two listed types, or null when the shape has
    /// none.
    /// </summary>
    internal object GetMeasurementInfoForShape(int revision, int dimId, int shapeId)
    {
        ReportTemplate template = FindTemplate(revision);
        if (template == null)
        {
            return null;
        }
        if (shapeId == -1)
        {
            return template.GetDimensionAt(dimId).GetMeasurmentInfoControl(ref Equipments, false) ?? GetMeasurementControl(revision, dimId);
        }

        List<MeasurmentData> legacylist = ((ShapeData)template.GetDimensionAt(shapeId)).FilterMeasurementsByDimType(StringResolver.DecodeString(-1831826449));
        List<MeasurmentData> ancestorslist = ((ShapeData)template.GetDimensionAt(shapeId)).FilterMeasurementsByDimType(StringResolver.DecodeString(-1831826529));
        // Union drops duplicates and lists the second filter's results before the first's.
        IEnumerable<MeasurmentData> allactuallist = ancestorslist.Union<MeasurmentData>(legacylist);

        if (allactuallist.Count<MeasurmentData>() == 0)
        {
            return template.GetDimensionAt(dimId).GetMeasurmentInfoControl(ref Equipments, null, true, false);
        }

        List<string> keys = new List<string>();
        string key;
        foreach (MeasurmentData meas in allactuallist)
        {
            key = meas.GetBehaviorDescription();
            keys.Add(key);
        }
        return template.GetDimensionAt(dimId).GetMeasurmentInfoControl(ref Equipments, keys, true, false);
    }

    /// <summary>
    /// Like GetMeasurementInfo, this serves only revisions already in the cache.
    /// </summary>
    internal Control GetMeasurementControl(int revision, int dimId)
    {
        ReportTemplate template = FindTemplate(revision);
        if (template != null)
        {
            return template.GetDimensionAt(dimId).CreateInfoControl();
        }
        return null;
    }

    /// <summary>
    /// Returns an empty string when no template is cached.
    /// </summary>
    internal string GetDimensionText(int dimId, int childId)
    {
        ReportTemplate template = GetCurrentTemplate();
        if (template != null)
        {
            return template.GetDimensionAt(dimId).GetBalloonName(childId);
        }
        return string.Empty;
    }

    /// <summary>
    /// Numbering starts at 1 with no root wrapper, so the bubble node here gets 1, while
    /// BuildFilterTree gives 1 to its root and starts the subtree at 2.
    /// </summary>
    internal MeasurementNode GetFilterTree(int revision, string revPath, out bool foundRoot, ObjectFilter objFilter)
    {
        int reportNum = 1;
        object[] ret = BuildFilterNodes(revision, revPath, -1, ref reportNum, out foundRoot, objFilter);
        return (MeasurementNode)ret[0];
    }

    /// <returns>
    ///  object[0] node
    ///  object[1] count
    /// </returns>
    internal object[] BuildFilterTree(int revision, string revPath, int parentId, out bool foundRoot, ObjectFilter objFilter)
    {
        int reportNum = 1;
        MeasurementNode trees = new MeasurementNode(StringResolver.DecodeString(-1831853129) + revision,
            reportNum++, MeasurementNode.NodeKind.RootNode, -1, true);
        object[] ret = BuildFilterNodes(revision, revPath, parentId, ref reportNum, out foundRoot, objFilter);
        MeasurementNode treeNodeShapes = (MeasurementNode)ret[0];
        int len = (int)ret[1];
        trees.Nodes.Add(treeNodeShapes);
        return new object[] { trees, len };
    }

    /// <returns>
    ///  object[0] node
    ///  object[1] count
    /// </returns>
    internal object[] BuildFilterNodes(int revision, string revPath, int parentId, ref int reportNum, out bool foundRoot, ObjectFilter objFilter)
    {
        ReportTemplate revTemplate = LoadTemplateRevision(revision, revPath);

        string measStr = TelmeNix.IGManager.Strings.GetString(StringResolver.DecodeString(-1831809983), TelmeNix.IGManager.Culture);
        string bublesStr = TelmeNix.IGManager.Strings.GetString(StringResolver.DecodeString(-1831853138), TelmeNix.IGManager.Culture);
        string locationStr = TelmeNix.IGManager.Strings.GetString(StringResolver.DecodeString(-1831853478), TelmeNix.IGManager.Culture);
        MeasurementNode bubles;
        bool redOut;
        MeasurementNode location;
        MeasurementNode Meas;

        bubles = new MeasurementNode(bublesStr,
            reportNum++, MeasurementNode.NodeKind.BubleNode, -1, true);
        // The location node's last argument comes from whether custom fields are missing, while
        // the other two nodes pass true.
        redOut = revTemplate.HasMissingCustomFields();
        location = new MeasurementNode(locationStr,
            reportNum++, MeasurementNode.NodeKind.LocationNode, -1, redOut);
        bubles.Nodes.Add(location);

        Meas = new MeasurementNode(measStr, reportNum++,
            MeasurementNode.NodeKind.MeasurmentNode, -1, true);
        bubles.Nodes.Add(Meas);

        int revCount = -1;
        if (revTemplate != null)
        {
            revCount = revTemplate.BuildFilteredTree(ref Meas, ref reportNum, parentId, out foundRoot, objFilter);
        }
        else
        {
            foundRoot = true;
        }
        object[] ret = new object[2];
        ret[0] = bubles;
        ret[1] = revCount;

        return ret;
    }

    /// <summary>
    /// Lets the user analyze an unanalyzed structure of the current template and, when the form
    /// reports isIn, turns it into a shape. A missing object or a cancelled form returns false
    /// without saving; otherwise the project is saved whether or not a conversion happened.
    /// </summary>
    internal bool TryUpdateStructure(int shapeId, string prefix)
    {
        bool isIn = false;
        ReportTemplate template = GetCurrentTemplate();
        // The explicit cast requires the object at shapeId to be an UnanalyzeStructureObject; only
        // a null result is caught by the check below.
        UnanalyzeStructureObject tempUnanalyze = (UnanalyzeStructureObject)template.GetDimensionAt(shapeId);
        if (tempUnanalyze == null)
        {
            return false;
        }
        if (!tempUnanalyze.ShowAnalyzeForm(out isIn))
        {
            return false;
        }
        bool converted = false;
        if (isIn)
        {
            converted = ConvertStructureToShape(shapeId, prefix, template, tempUnanalyze);
        }
        SaveProject(prefix);
        return converted;
    }

    /// <summary>
    /// Gives a measurement of the current template the definition named measSetName and installs a
    /// fresh behavior control in the user control. The change is not saved here; sheet and view are
    /// passed back to the caller.
    /// </summary>
    internal void ApplyMeasurementType(MeasurementUserControl control, int measId, string measSetName, out string sheet, out string view)
    {
        ReportTemplate template = GetCurrentTemplate();
        MeasurmentDefinitionObject ob = RtfHelpers.FindMeasurementDefinition(ref MeasurementDefinitions, ref measSetName);
        MeasurmentData meas = (MeasurmentData)template.GetDimensionAt(measId);
        meas.ChangeType(ob);
        control.SetPanelControl(meas.CreateBehaviorControl(ob, new List<string>(), null, false));
        sheet = meas.Sheet;
        view = meas.View;
    }

    /// <summary>
    /// Converts the structure in the template, then applies its suggestions to the resulting shape.
    /// Returns true on every path; the local manager copy exists because ApplySuggestions takes it
    /// by ref.
    /// </summary>
    private bool ConvertStructureToShape(int shapeId, string prefix, ReportTemplate template, UnanalyzeStructureObject structure)
    {
        template.ConvertToShape(structure);
        ShapeData shape = (ShapeData)template.GetDimensionAt(shapeId);
        ReportProjectManager manager = this;
        shape.ApplySuggestions(structure, prefix, ref template, ref manager);
        return true;
    }

    /// <summary>
    /// Re-runs analysis for an existing shape, using the drawing text of its SW name. A blank name
    /// or null DrawingObjects shows a localized message and returns false; a cancelled form returns
    /// false without saving.
    /// </summary>
    internal bool UpdateShapeStructure(int shapeId, string prefix)
    {
        ReportTemplate template = GetCurrentTemplate();
        ShapeData shape = (ShapeData)template.GetDimensionAt(shapeId);
        if (DrawingObjects == null || shape.SWName.Trim().Equals(string.Empty))
        {
            MessageBox.Show(TelmeNix.IGManager.Strings.GetString(StringResolver.DecodeString(-1831853499), TelmeNix.IGManager.Culture));
            return false;
        }

        string keyOfShape = DrawingObjects[shape.SWName].Text.ToString();

        UnanalyzeStructureObject shapeDetails = new UnanalyzeStructureObject(shape.ID, shape.SWName, keyOfShape,
            shape.Sheet, shape.View, shape.IsInspection);

        bool isIn = false;
        if (!shapeDetails.ShowAnalyzeForm(out isIn))
        {
            return false;
        }

        ReportProjectManager manager = this;
        shape.ApplySuggestions(shapeDetails, prefix, ref template, ref manager);
        SaveProject(prefix);
        return true;
    }

    /// <summary>
    /// Brings every unused drawing key that begins with sQuery and the resolved separator into the
    /// revision, then attaches each template dimension with that prefix to the structure. Top-level
    /// ones are first removed from the top level; nested ones get their appearance count raised.
    /// The attachments after SyncDrawingObjects's save stay in memory only.
    /// </summary>
    internal void UpdateMeasurementDefinitions(int revision, int structureId, string sQuery, string prefix, ref List<MeasurmentDefinitionObject> measSetting)
    {
        ReportTemplate templ = LoadTemplateRevision(revision, prefix);
        // GetAvailableDimensions reads the current template, which is templ after the load above.
        SortedList<string, object[]> sTempsWholeDrawingDic = GetAvailableDimensions(new ObjectFilter());
        List<string> ExistingShapeNames = new List<string>();
        foreach (string key in sTempsWholeDrawingDic.Keys)
        {
            if (key.StartsWith(sQuery + StringResolver.DecodeString(-1831829309)))
            {
                ExistingShapeNames.Add(key);
            }
        }
        SyncDrawingObjects(revision, prefix, ExistingShapeNames, ref measSetting, false);

        // Read after the sync, so the dimensions just added are included.
        List<string> dims = templ.GetSWNames();
        string str;
        DimentionObject dimInMarkUp;
        for (int dindex = dims.Count - 1; 0 <= dindex; dindex--)
        {
            str = dims[dindex];
            if (str.StartsWith(sQuery + StringResolver.DecodeString(-1831829309)))
            {
                dimInMarkUp = templ.FindBySWName(str);
                if (dimInMarkUp.IsInFirstLevel)
                {
                    templ.RemoveDimension(dimInMarkUp.ID);
                    templ.AttachMeasurement(structureId, dimInMarkUp);
                }
                else
                {
                    templ.AttachMeasurement(structureId, dimInMarkUp);
                    dimInMarkUp.IncrementAppearance();
                }
            }
        }
    }

    /// <summary>
    /// Moves the measurement named swName into a structure slot now held by dimId. An unknown name
    /// goes to AssignNewMeasurement. A known name acts only when dimId is nested. Afterwards dimId
    /// is made top level with the next Index when it has a non-blank SW name and an appearance
    /// count of at most one, and removed otherwise.
    /// </summary>
    internal void ReassignMeasurement(int revision, int dimId, int structureId, int level, string prefix, string swName, ref List<MeasurmentDefinitionObject> measSetting)
    {
        ReportTemplate template = LoadTemplateRevision(revision, prefix);
        DimentionObject dim = template.FindBySWName(swName);
        if (dim == null)
        {
            AssignNewMeasurement(dimId, structureId, level, prefix, swName, template, ref measSetting);
            return;
        }
        if (!template.GetDimensionAt(dimId).IsInFirstLevel)
        {
            // Decided before any change: for example, SW name "X" with AppCounter 1 means the old
            // entry is kept and promoted rather than removed.
            bool moveToFirstLevel = !template.GetDimensionAt(dimId).SWName.Trim().Equals(string.Empty) &&
                !(template.GetDimensionAt(dimId).AppCounter > 1);
            if (dim.IsInFirstLevel)
            {
                template.AddMeasurementToStructure(dimId, structureId, level, (MeasurmentData)dim);
                dim.SetInnerLevel();
            }
            else
            {
                template.AddMeasurementToStructure(dimId, structureId, level, (MeasurmentData)dim);
                dim.IncrementAppearance();
            }
            if (moveToFirstLevel)
            {
                template.GetDimensionAt(dimId).Index = template.CountDimensions() + 1;
                template.GetDimensionAt(dimId).SetFirstLevel();
                return;
            }
            template.RemoveDimension(dimId);
        }
    }

    /// <summary>
    /// Fills the slot held by dimId from the drawing object named swName. An entry with an empty SW
    /// name just takes the object's data. Otherwise a new nested measurement is created and
    /// attached, and dimId either loses one appearance or, when it had only one, becomes top level
    /// with Index CountDimensions() + 1.
    /// </summary>
    private void AssignNewMeasurement(int dimId, int structureId, int level, string prefix, string swName, ReportTemplate template, ref List<MeasurmentDefinitionObject> measSetting)
    {
        DrawingObject drwObj = DrawingObjects[swName];
        if (template.GetDimensionAt(dimId).SWName.Equals(string.Empty))
        {
            template.GetDimensionAt(dimId).ApplyDrawingObject(drwObj);
            return;
        }
        int newMeasId = IncrementTemplateCounter(true, prefix, GetProjectName());
        template.AddMeasurement(newMeasId);
        template.GetDimensionAt(newMeasId).ApplyDrawingObject(drwObj);
        template.AddMeasurementToStructure(dimId, structureId, level, (MeasurmentData)template.GetDimensionAt(newMeasId));
        template.GetDimensionAt(newMeasId).SetInnerLevel();
        if (template.GetDimensionAt(dimId).AppCounter > 1)
        {
            template.GetDimensionAt(dimId).DecrementAppearance();
            return;
        }
        template.GetDimensionAt(dimId).Index = template.CountDimensions() + 1;
        template.GetDimensionAt(dimId).SetFirstLevel();
    }

    /// <summary>
    /// Refuses, with a localized message, when the parent name already exists in the template while
    /// dimId is top level; returns true otherwise.
    /// </summary>
    internal bool CheckValidParentDimension(int revision, int dimId, string prefix, String parentSwName)
    {
        ReportTemplate template = LoadTemplateRevision(revision, prefix);
        if (template.FindBySWName(parentSwName) != null && template.GetDimensionAt(dimId).IsInFirstLevel)
        {
            MessageBox.Show(TelmeNix.IGManager.Strings.GetString(StringResolver.DecodeString(-1831853459), TelmeNix.IGManager.Culture));
            return false;
        }
        return true;
    }

    /// <summary>
    /// Deletes a dimension from the current template and saves. Top-level shapes go through
    /// DeleteShape and other top-level dimensions through RemoveDimension. A nested one is removed
    /// from the structure whose id is passed as reportNum, and only when reportNum is positive. An
    /// unknown dimNum returns without saving.
    /// </summary>
    internal void RemoveDimension(int dimNum, int reportNum, int revision, string prefix)
    {
        ReportTemplate template = GetCurrentTemplate();
        DimentionObject dim = template.GetDimensionAt(dimNum);
        if (dim == null)
        {
            return;
        }
        if (dim.IsInFirstLevel)
        {
            if (dim.GetType().Equals(typeof(ShapeData)))
            {
                template.DeleteShape((ShapeData)dim);
            }
            else
            {
                template.RemoveDimension(dimNum);
            }
        }
        else if (reportNum > 0)
        {
            ((StructureObject)template.GetDimensionAt(reportNum)).RemoveMeasurment(dimNum, revision, prefix, GetProjectName());
        }
        SaveProject(prefix);
    }

    /// <summary>
    /// Loads the revision, adds the file to it and writes the external-file list into the revision
    /// folder; the template itself is not saved here.
    /// </summary>
    internal void RegisterTemplateFile(int revision, string fileName, string filePath, string prefVer)
    {
        ReportTemplate template = LoadTemplateRevision(revision, prefVer);
        if (template != null)
        {
            template.addDimObject(fileName, filePath);
            template.SaveExternalFiles(BuildRevisionKey(revision, prefVer, projectName));
        }
    }

    /// <summary>
    /// The current template's external-file list is read from its revision folder only when it is
    /// still null, then handed to a new form.
    /// </summary>
    internal ExternalFilesForm OpenExternalFilesForm(string prefVer)
    {
        ReportTemplate template = GetCurrentTemplate();
        if (template == null)
        {
            return null;
        }
        int rev = template.Revision;
        List<ExternalFile> exFilesInCurrentTemplate = template.ExternalFiles;
        if (exFilesInCurrentTemplate == null)
        {
            string revisionPath = BuildRevisionKey(rev, prefVer, projectName);
            template.LoadExternalFiles(revisionPath);
            exFilesInCurrentTemplate = template.ExternalFiles;
        }
        return new ExternalFilesForm(rev, exFilesInCurrentTemplate);
    }

    /// <summary>
    /// Adds the names to the current template's list and writes that list to its revision folder;
    /// with no current template nothing happens.
    /// </summary>
    internal void AddExternalFileList(List<string> newExterFiles, string prefVer)
    {
        ReportTemplate template = GetCurrentTemplate();
        if (template != null)
        {
            template.AddExternalFiles(newExterFiles);
            template.SaveExternalFiles(BuildRevisionKey(template.Revision, prefVer, projectName));
        }
    }

    /// <summary>
    /// Accepts only paths whose lower-cased form ends with the suffix BuildFilePath ends with. It
    /// stores the file name alone and rewrites the settings file; other paths are ignored.
    /// </summary>
    internal void SetTemplateSourcePath(string exportFilePath, string path)
    {
        if (exportFilePath.ToLower().EndsWith(StringResolver.DecodeString(-1831853637)))
        {
            string directory = System.IO.Path.GetDirectoryName(exportFilePath);
            this.templatePath = directory.Equals(string.Empty) ? exportFilePath : exportFilePath.Replace(directory + StringResolver.DecodeString(-1831824165), string.Empty);
            InitializeProjectFile(path);
        }
    }

    /// <summary>
    /// Returns the drawing object's grid representation through the static collection's indexer.
    /// </summary>
    internal object GetDrawingObjectValue(string swName)
    {
        return DrawingObjects[swName].ToDataGridView();
    }

    /// <returns>
    /// 0: folder
    /// 1: name
    /// 2: next revision number
    /// </returns>
    internal static string[] BuildNextRevisionPaths(string folder, string name, string resourcePath)
    {
        int reportmNum = 1;
        string directory;
        if (resourcePath != null)
        {
            try
            {
                directory = resourcePath.Substring(resourcePath.IndexOf(StringResolver.DecodeString(-1831824349)) + 1);
                directory = directory.Remove(directory.LastIndexOf(StringResolver.DecodeString(-1831824349)));
                directory = directory.Substring(directory.IndexOf(StringResolver.DecodeString(-1831824349)) + 1);
                reportmNum = Convert.ToInt32(directory) + 1;
            }
            catch (Exception)
            {
                reportmNum = 1;
            }
        }
        // The folder returned is the reports folder, ending with the joining string.
        string revisionFolder = folder + AppendDefaultSuffix(name) + StringResolver.DecodeString(-1831824165);
        string[] returnObjects = new string[3];
        returnObjects[0] = revisionFolder;
        returnObjects[1] = name;
        returnObjects[2] = reportmNum + string.Empty;
        return returnObjects;
    }

    /// <summary>
    /// Reads from the static collection, so the object comes from whichever drawing LoadDrawing
    /// last loaded.
    /// </summary>
    public DrawingObject GetDrawingObject(string swName)
    {
        return DrawingObjects[swName];
    }

    /// <summary>
    /// Creates the next report of a revision: the number comes from the revision file's counter,
    /// the report is built from the template, saved to its report path and attached to the
    /// template.
    /// </summary>
    internal int CreateRevisionReport(int revision, string path)
    {
        ReportTemplate template = LoadTemplateRevision(revision, path);
        int reportNum = IncrementRevisionCounter(true, path, projectName, revision);
        Report report = new Report(reportNum, ref template);
        string errMsg = string.Empty;
        string revNamePath = Report.GetRevReportPath(BuildRevisionKey(revision, path, projectName), reportNum);
        report.SaveToXml(revNamePath, ref errMsg);
        template.LoadReport(report);
        return reportNum;
    }

    /// <summary>
    /// Builds the report control for a location, or for a shape when the Options flag useLocations
    /// is off, and hooks its focus event to temp_onSelected. A report not yet attached is read from
    /// disk first. Type checks use exact types, so subclasses match neither branch, and any other
    /// object gives null.
    /// </summary>
    internal object GetDimensionInfoControl(int revNum, int reportNum, int objNumber, string revPath)
    {
        Control ret = null;

        ReportTemplate revtemp = LoadTemplateRevision(revNum, revPath);
        Report report = revtemp.GetReport(reportNum);

        if (report == null)
        {
            report = CreateAReport(reportNum, revPath, revtemp);
        }

        DimentionObject relevantObj = revtemp.GetDimensionAt(objNumber);
        if (relevantObj.GetType().Equals(typeof(LocationData)) && report != null)
        {
            // The shape containing the location is found by the location's own id.
            ShapeData shape = revtemp.FindShapeById(relevantObj.ID);
            int figId = GetPreviousRevision(revNum, revPath);
            ret = report.GetReportLocationControl((LocationData)relevantObj, shape, figId);
            if (ret.GetType().Equals(typeof(ReportLocationInfoControl)))
            {
                ReportLocationInfoControl temp = (ReportLocationInfoControl)ret;
                temp.DimensionOnFocus += new GeneralEventHandler(temp_onSelected);
            }
        }

        if (relevantObj.GetType().Equals(typeof(ShapeData)) && report != null && !TelmeNix.IGManager.Options.useLocations)
        {
            ShapeData shape = (ShapeData)relevantObj;
            // ElementAt(0) takes the shape's first location and throws when the shape has none.
            LocationData locationData = shape.GetLocations().ElementAt(0).Value;
            int figId = GetPreviousRevision(revNum, revPath);
            ret = report.GetShapeLocationControl(locationData, shape, figId);
            if (ret.GetType().Equals(typeof(ReportLocationInfoControl)))
            {
                ReportLocationInfoControl temp = (ReportLocationInfoControl)ret;
                temp.DimensionOnFocus += new GeneralEventHandler(temp_onSelected);
            }
        }
        return ret;
    }

    /// <summary>
    /// Returns a dimension control for an object of exact type MeasurmentData in the given report,
    /// and null for any other type; the report is read from disk when not attached.
    /// </summary>
    internal Control GetMeasurementInfoControl(int revNum, int reportNum, int objNumber, string revPath)
    {
        Control ret = null;

        ReportTemplate revtemp = LoadTemplateRevision(revNum, revPath);
        Report report = revtemp.GetReport(reportNum);

        if (report == null)
        {
            report = CreateAReport(reportNum, revPath, revtemp);
        }

        DimentionObject relevantObj = revtemp.GetDimensionAt(objNumber);
        if (relevantObj.GetType().Equals(typeof(MeasurmentData)) && report != null)
        {
            int figId = GetPreviousRevision(revNum, revPath);
            ret = report.GetDimensionControl((MeasurmentData)relevantObj, 0, 0, figId);
        }
        return ret;
    }

    /// <summary>
    /// Gives null for report numbers below 1. Otherwise the filter root is numbered 1 and the
    /// template's nodes are numbered from 2.
    /// </summary>
    internal object GetRevisionTree(int revision, int reportNum, string prefix)
    {
        if (reportNum < 1)
        {
            return null;
        }
        string filters = TelmeNix.IGManager.Strings.GetString(StringResolver.DecodeString(-1831853548), TelmeNix.IGManager.Culture);
        int iNdex = 1;
        MeasurementNode includedFilters = new MeasurementNode(filters, iNdex++, MeasurementNode.NodeKind.FilterNode, -1, true);
        ReportTemplate rev = LoadTemplateRevision(revision, prefix);
        if (rev != null)
        {
            rev.BuildTreeNodes(ref includedFilters, ref iNdex, -1, reportNum);
        }
        return includedFilters;
    }

    /// <summary>
    /// Resolves the focused measurement id against the current template. That is the template the
    /// control was built from only if no other revision has been loaded since
    /// GetDimensionInfoControl.
    /// </summary>
    private object temp_onSelected(object obj)
    {
        ReportLocationInfoControl ctrl = (ReportLocationInfoControl)obj;
        int mId = ctrl.CurrentMId;
        MeasurmentData meas = (MeasurmentData)GetCurrentTemplate().GetDimensionAt(mId);
        if (meas == null)
            return null;
        return meas.CreateInfoGrid();
    }

    /// <summary>
    /// Unlike the ForRevision variants, the report must already be attached to the current
    /// template; only the report file is saved.
    /// </summary>
    internal void SetReportBoolValue(int reportNum, int levelNumOfSubDim, int dimID, bool display, string prefix)
    {
        ReportTemplate template = GetCurrentTemplate();
        Report report = template.GetReport(reportNum);
        report.SetLocationReport(levelNumOfSubDim, dimID, display);
        SaveReport(reportNum, prefix, template, report);
    }

    internal void SetReportDoubleValue(int reportNum, int levelNumOfSubDim, int dimID, double value, string prefix)
    {
        ReportTemplate template = GetCurrentTemplate();
        Report report = template.GetReport(reportNum);
        report.SetLocationReport(levelNumOfSubDim, dimID, value);
        SaveReport(reportNum, prefix, template, report);
    }

    /// <summary>
    /// Same as SetReportBoolValue, but a missing report is first read from disk. The argument order
    /// differs: level and dimension come before the report number.
    /// </summary>
    internal void SetReportBoolValueForRevision(int levelNumOfSubDim, int dimID, int reportNum, bool display, string prefix)
    {
        ReportTemplate template = GetCurrentTemplate();
        Report report = template.GetReport(reportNum);
        if (report == null)
        {
            report = CreateAReport(reportNum, prefix, template);
        }
        report.SetLocationReport(levelNumOfSubDim, dimID, display);
        SaveReport(reportNum, prefix, template, report);
    }

    /// <summary>
    /// Double-valued counterpart of SetReportBoolValueForRevision, with the same fallback to
    /// reading the report from disk.
    /// </summary>
    internal void SetReportDoubleValueForRevision(int levelNumOfSubDim, int dimID, int reportNum, double value, string prefix)
    {
        ReportTemplate template = GetCurrentTemplate();
        Report report = template.GetReport(reportNum);
        if (report == null)
        {
            report = CreateAReport(reportNum, prefix, template);
        }
        report.SetLocationReport(levelNumOfSubDim, dimID, value);
        SaveReport(reportNum, prefix, template, report);
    }

    /// <summary>
    /// Passes the shared drawing objects by ref so the current template can pair its balloons with
    /// them; all selects which balloons are included.
    /// </summary>
    internal SortedList<string, SWBallonDetails> GetBalloonDetails(bool all)
    {
        return GetCurrentTemplate().BuildBalloonDetails(ref DrawingObjects, all);
    }

    /// <summary>
    /// Saves the external properties using the same two files RegisterRevision gives to Revisions:
    /// the BuildNamedPath file and a file in the reports folder.
    /// </summary>
    internal void SaveExternalProperties(string path)
    {
        string reportsFolder = path + AppendDefaultSuffix(GetProjectName()) + StringResolver.DecodeString(-1831824165);
        string propertiesPath = BuildPathWithSuffix(reportsFolder, GetProjectName());
        string settingsPath = BuildNamedPath(path, GetProjectName());
        ExternalProperties.Save(settingsPath, propertiesPath);
    }

    internal object GetExternalProperty(string name)
    {
        if (ExternalProperties != null)
        {
            return ExternalProperties.GetProperty(name);
        }
        return null;
    }

    internal object GetExternalPropertyValue(string name, string key)
    {
        if (ExternalProperties != null)
        {
            return ExternalProperties.GetValue(name, key);
        }
        return null;
    }

    internal object SetExternalProperty(int index, string value)
    {
        if (ExternalProperties != null)
        {
            return ExternalProperties.SetProperty(index, value);
        }
        return null;
    }

    /// <summary>
    /// Unlike the three methods above, this one and GetExternalPropertyList do not check
    /// ExternalProperties for null.
    /// </summary>
    internal string GetExternalPropertyName(int index)
    {
        return ExternalProperties.GetPropertyName(index);
    }

    internal ArrayList GetExternalPropertyList(string name)
    {
        return ExternalProperties.GetPropertyList(name);
    }

    /// <summary>
    /// Loads custom field values from the drawing into the current template and, when save is true,
    /// persists everything through EnsureProjectFolders; with no current template nothing happens.
    /// </summary>
    internal void RefreshDrawingObjects(string prefix, bool save)
    {
        ReportTemplate template = GetCurrentTemplate();
        if (template == null)
        {
            return;
        }
        template.LoadCustomFieldValues(ref DrawingObjects);
        if (save)
        {
            EnsureProjectFolders(prefix);
        }
    }

    internal IEnumerable<KeyValuePair<string, GeneralField>> GetGeneralFields()
    {
        ReportTemplate template = GetCurrentTemplate();
        if (template == null)
        {
            return null;
        }
        return template.SyncCustomFields(ref DrawingObjects);
    }

    /// <summary>
    /// The edited value is kept in the current template only; nothing is written to disk here.
    /// </summary>
    internal void SetTemplateNote(string fieldName, string value)
    {
        ReportTemplate template = GetCurrentTemplate();
        template.SetEditedValue(fieldName, value);
    }

    /// <summary>
    /// Returns whether the current template still has missing custom fields after approving this
    /// one.
    /// </summary>
    internal bool ApplyExternalProperty(string fieldName)
    {
        ReportTemplate template = GetCurrentTemplate();
        template.ApproveField(fieldName);
        return template.HasMissingCustomFields();
    }

    /// <summary>
    /// Saves the external properties, then adds every property name not yet in the company
    /// defaults. Contains prevents duplicates, and the settings file is rewritten only when at
    /// least one name was added.
    /// </summary>
    internal void SyncExternalPropertyDefaults(string path)
    {
        SaveExternalProperties(path);
        bool changed = false;
        IList<string> names = ExternalProperties.GetNames();
        foreach (string name in names)
        {
            if (!CompanySettings.ExternalPropertiesDefaultNames.Contains(name))
            {
                CompanySettings.ExternalPropertiesDefaultNames.Add(name);
                changed = true;
            }
        }
        if (changed)
        {
            string filePath = path + BuildSelfNamedPath(GetProjectName());
            UpdateSettingsFile(filePath);
        }
    }

    /// <summary>
    /// Changes only the date and description nodes in the settings file instead of rewriting
    /// everything through UpdateSettingsFile.
    /// </summary>
    internal void SetProjectDescription(string newDescription, string path)
    {
        description = newDescription;
        string filePath = path + BuildSelfNamedPath(GetProjectName());
        string errMsg = string.Empty;
        XmlDocument xml = XmlIO.LoadXmlDoc(filePath, ref errMsg);
        XmlNode rev = xml.DocumentElement;
        XmlIO.UpdateNode(ref rev, StringResolver.DecodeString(-1831854033), DateTime.Now.ToShortDateString());
        XmlIO.UpdateNode(ref rev, StringResolver.DecodeString(-1831853881), description);
        xml.Save(filePath);
    }

    /// <summary>
    /// Element 0 lists the measurement definition names, elements 1 and 2 the drawing's sheets and
    /// views.
    /// </summary>
    internal object GetExportState()
    {
        object[] state = new object[3];
        List<string> names = new List<string>();
        foreach (MeasurmentDefinitionObject ob in MeasurementDefinitions)
        {
            names.Add(ob.Name);
        }
        state[0] = names;
        state[1] = DrawingObjects.GetSheets();
        state[2] = DrawingObjects.GetViews();
        return state;
    }

    /// <summary>
    /// Same layout as GetExportState but with an empty name list.
    /// </summary>
    internal object GetEmptyExportState()
    {
        object[] state = new object[3];
        state[0] = new List<string>();
        state[1] = DrawingObjects.GetSheets();
        state[2] = DrawingObjects.GetViews();
        return state;
    }
}
