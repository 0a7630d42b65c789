/*
 * Tests the add-in's runtime pieces on an add-in object made by reflection: an uninitialized
 * SwAddin gets its application, open-document table and manager fields set, and each test then
 * drives document events, the pane's selection, the control container or the bitmap handler. Each
 * test instance owns a temporary folder, created in the constructor and deleted with its contents
 * in Dispose. Drawings are opened from empty files written into that folder.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using SldWorks;
using SolidWorksTools.File;
using SwConst;
using TelmeNix;
using TelmeNix.Forms;
using Tests.Helpers;
using Tests.Part004;
using VellaDor;
using Xunit;

namespace Tests.Part006
{
    /// <summary>
    /// The add-in's parts that run without its hidden string table. SwAddin's constructor stops at that
    /// table (and then at the machine fingerprint), so each test starts behind it: an add-in object made
    /// without running the constructor, given what ConnectToSW would have set.
    /// </summary>
    public class AddinTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives a hyphen-free GUID, so each test instance gets its own folder and
        /// tests never share files.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "Part006_" + Guid.NewGuid().ToString("N"));
        private readonly SldWorksClass app = new SldWorksClass();

        public AddinTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private SwAddin MakeAddin(IGManager igManager)
        {
            // GetUninitializedObject runs no constructor and no field initializers, so any field
            // the add-in later reads must be set below; fields left unset stay null or zero.
            SwAddin addin = (SwAddin)FormatterServices.GetUninitializedObject(typeof(SwAddin));
            Set(addin, "iSwApp", app);
            Set(addin, "swApp", app);
            // The tests read this same Hashtable back through Get to see which documents currently
            // have handlers.
            Set(addin, "openDocs", new Hashtable());
            Set(addin, "igManager", igManager);
            return addin;
        }

        private DrawingDocClass OpenDrawing(string name)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, string.Empty);
            // OpenDoc6 fills these ref parameters; the helpers never check their values.
            int errors = 0;
            int warnings = 0;
            return (DrawingDocClass)app.OpenDoc6(path, (int)swDocumentTypes_e.swDocDRAWING, 0, string.Empty, ref errors, ref warnings);
        }

        private static DisplayDimensionClass Dimension(string fullName)
        {
            // Full names take the "name@view" form, for example "D1@View1"; the annotation is
            // always named "D1", whatever the dimension.
            return new DisplayDimensionClass(new DimensionClass(fullName), new AnnotationClass("D1"));
        }

        private static void Set(object target, string field, object value)
        {
            // The lookup covers only non-public instance fields declared on SwAddin; a wrong name
            // makes GetField return null, and the call then throws NullReferenceException.
            typeof(SwAddin).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        private static object Get(object target, string field)
        {
            return typeof(SwAddin).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        [Fact]
        public void EventHandlersFollowDrawingsFromLoadToDisconnect()
        {
            SwAddin addin = MakeAddin(null);
            Hashtable openDocs = (Hashtable)Get(addin, "openDocs");
            // This drawing is opened before attaching and the second one after, so the checks
            // cover documents already open and documents opened later.
            DrawingDocClass first = OpenDrawing("first.SLDDRW");

            addin.AttachEventHandlers();
            DrawingDocClass second = OpenDrawing("second.SLDDRW");
            Assert.IsType<DrawingEventHandler>(openDocs[first]);
            Assert.IsType<DrawingEventHandler>(openDocs[second]);

            // Attached: the echo of a selection the add-in made itself is consumed by the handler.
            Set(addin, "selectingInternally", true);
            // Seeing a dimension selection while selectingInternally is true makes the handler
            // clear the flag.
            second.Select((int)swSelectType_e.swSelDIMENSIONS, Dimension("D1@View1"));
            Assert.False((bool)Get(addin, "selectingInternally"));

            addin.DetachEventHandlers();
            Assert.Empty(openDocs);
            Set(addin, "selectingInternally", true);
            // With no handler attached, the same selection leaves the flag set, which shows that
            // the handler cleared it before and the Select call did not.
            second.Select((int)swSelectType_e.swSelDIMENSIONS, Dimension("D2@View1"));
            Assert.True((bool)Get(addin, "selectingInternally"));
        }

        [Fact]
        public void DimensionSelectedInDrawingIsSelectedInThePane()
        {
            using (ProjectFixture project = ProjectFixture.Create(ProjectFilesTests.Drawing(ProjectFilesTests.Dimension("D1", 1, "10"))))
            {
                SwAddin addin = MakeAddin(project.Manager);
                IGMainMenu pane = (IGMainMenu)project.Manager.GetProjectMenu(false, -1, false);
                int errors = 0;
                int warnings = 0;
                DrawingDocClass drawing = (DrawingDocClass)app.OpenDoc6(project.Drawing, (int)swDocumentTypes_e.swDocDRAWING, 0, string.Empty, ref errors, ref warnings);
                // Only this drawing gets a handler, because AttachEventHandlers is never called in
                // this test.
                addin.AttachModelDocEventHandler(drawing);

                // Starting at -1 makes the assertion fail too if the callback never ran.
                int selectedId = -1;
                using (Form host = new Form())
                {
                    host.Controls.Add(pane);
                    // The callback gets the shown form, selects the dimension, reads the pane's
                    // current id and closes the form so that ShowDialog returns.
                    Dialogs.Run(() => host.ShowDialog(), f =>
                    {
                        drawing.Select((int)swSelectType_e.swSelDIMENSIONS, Dimension("D1@Drawing View1"));
                        selectedId = pane.CurrentMeasurementId;
                        f.Close();
                    });
                }
                Assert.True(selectedId >= 0);
            }
        }

        [Fact]
        public void ContainerHostsThePaneAndLeavesItAliveWhenDisposed()
        {
            using (ProjectFixture project = ProjectFixture.Create(ProjectFilesTests.Drawing(ProjectFilesTests.Dimension("D1", 1, "10"))))
            {
                Control pane = project.Manager.GetProjectMenu(false, -1, false);
                AddinControlContainer container = new AddinControlContainer();
                // Assigning User_Control makes the container the pane's parent and docks the pane
                // to the left.
                container.User_Control = pane;
                Assert.Same(container, pane.Parent);
                Assert.Equal(DockStyle.Left, pane.Dock);

                container.Dispose();
                // Disposing the container leaves the hosted pane undisposed, so the test disposes
                // it itself.
                Assert.False(pane.IsDisposed);
                pane.Dispose();
            }
        }

        [Fact]
        public void BitmapHandlerWritesToolbarImageAndRemovesItOnDispose()
        {
            BitmapHandler handler = new BitmapHandler();
            string file = handler.CreateFileFromResourceBitmap("VellaDor.ToolbarLarge.bmp", typeof(SwAddin).Assembly);
            Assert.True(File.Exists(file));
            // A resource name not found in the assembly yields an empty string rather than an
            // exception.
            Assert.Equal(string.Empty, handler.CreateFileFromResourceBitmap("VellaDor.Missing.bmp", typeof(SwAddin).Assembly));

            handler.Dispose();
            // The handler's Dispose deletes the files it wrote.
            Assert.False(File.Exists(file));
        }
    }
}
