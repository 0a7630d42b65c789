using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TelmeNix;
using TelmeNix.Settings;

namespace Tests.Part004
{
    /// <summary>
    /// A project made the way the add-in makes it (006 CreateNewProjectForm and SwAddin through
    /// IGManager), unlicensed, in a temporary folder; the test gives the drawing-objects XML the
    /// scanner would write for each drawing revision. Dispose removes the folder.
    /// </summary>
    public sealed class ProjectFixture : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "p004pf-" + Guid.NewGuid().ToString("N"));
        public readonly string ProjectPath;
        public readonly Form Window = new Form();
        public IGManager Manager;
        /// <summary>The drawing file of the last drawing revision added.</summary>
        public string Drawing;

        private ProjectFixture()
        {
            string program = Path.Combine(Root, "program");
            Directory.CreateDirectory(program);
            Directory.CreateDirectory(Path.Combine(Root, "projects"));
            IGManager.ProgramLocation = program;
            ProjectPath = Path.Combine(Root, "projects", "P100");
        }

        /// <summary>
        /// New project "P100" whose first drawing revision (revName) holds the objects of
        /// drawingXml, all put into the template; settings, if given, edits the program settings
        /// first (the project takes their measurement types and default tolerances).
        /// </summary>
        public static ProjectFixture Create(string drawingXml, string revName = "A", Action<SettingsDB> settings = null)
        {
            ProjectFixture f = new ProjectFixture();
            f.Manager = new IGManager(f.Window.Handle, 20);
            if (settings != null)
                settings(IGManager.Options);
            f.Manager.CreateNewProject(f.ProjectPath, "D-100", revName, f.Root, IGManager.Options.defaultToleraceDefaultConfig.Name);
            f.AddDrawingRevision(revName, drawingXml);
            return f;
        }

        /// <summary>
        /// Adds drawing revision revName from a new scanned drawing holding drawingXml, as "new
        /// revision with drawing" does, and puts its new objects into the template.
        /// </summary>
        public void AddDrawingRevision(string revName, string drawingXml)
        {
            string[] paths = Manager.GetNextDrawingPathComponents();
            File.WriteAllText(Manager.GetDrawingXmlFile(paths[0], paths[1], revName), drawingXml);
            string drawing = Manager.GetDrawingName(paths[0], paths[1], "LFO", revName);
            File.WriteAllText(drawing, string.Empty);
            Drawing = drawing;
            Manager.AddNewDrawing(drawing);
            Manager.AddDrwRev(revName);
            Manager.SaveProject();
            Manager.LoadDrawingDB(drawing);
            Manager.AddCustomProperties();
            Manager.AllDimToTemplate(true);
        }

        /// <summary>The open project's manager (IGManager keeps it private).</summary>
        internal ReportProjectManager Project
        {
            get { return (ReportProjectManager)Field("project"); }
        }

        /// <summary>The folder the project's folder is in, as IGManager passes it on.</summary>
        internal string Folder
        {
            get { return (string)Field("projectFolder"); }
        }

        internal int CurrentRevision
        {
            get { return (int)Field("currentRevision"); }
        }

        private object Field(string name)
        {
            return typeof(IGManager).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Manager);
        }

        public void Dispose()
        {
            Manager.CloseProject();
            Window.Dispose();
            try
            {
                Directory.Delete(Root, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
