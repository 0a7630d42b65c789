/*
 * Drives the settings and language dialogs through IGManager's commands, works their controls
 * through reflection, and checks what reaches the settings file and IGManager.Options. Each case
 * gets a temporary folder set as IGManager.ProgramLocation, so the settings file is written there;
 * Dispose restores the old location and culture and deletes the folder. Dialogs.Run starts a
 * command and hands each opened form to a callback. EditSetting queues a case's edits with
 * BeginInvoke, closes message boxes, and rethrows an edit's exception after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelmeNix;
using TelmeNix.Settings;
using TelmeNix.Settings.Data_objects;
using TelmeNix.Settings.Setting_Group_Forms;
using Tests.Helpers;
using Xunit;

namespace Tests.Part004
{
    /// <summary>
    /// The settings dialog and the language dialog, opened through IGManager as the add-in's
    /// menu commands open them, and answered through their own controls.
    /// </summary>
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// A fresh folder for each case instance, so cases never see each other's settings files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p004s-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Static settings are saved at construction so Dispose can put them back for later cases.
        /// </summary>
        private readonly string oldLocation = IGManager.ProgramLocation;
        private readonly CultureInfo oldCulture = IGManager.Culture;

        public SettingsTests()
        {
            Directory.CreateDirectory(dir);
            IGManager.ProgramLocation = dir;
        }

        public void Dispose()
        {
            IGManager.ProgramLocation = oldLocation;
            IGManager.Culture = oldCulture;
            Directory.Delete(dir, true);
        }

        private string SettingsFile
        {
            // The path is a plain concatenation of the program location and the stored file name;
            // no separator is added here.
            get { return IGManager.ProgramLocation + TelmeNix.Properties.Settings.Default.SetFile; }
        }

        /// <summary>
        /// Every descendant control, depth first, without the parent itself. Field and Button are
        /// also used by SettingsRulesTests.
        /// </summary>
        internal static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                    yield return d;
            }
        }

        /// <summary>
        /// Reads a non-public instance field by name from the owner's runtime type. A private field
        /// declared on a base type is not found; GetField then returns null and the call throws.
        /// </summary>
        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        internal static Button Button(Control parent, string text)
        {
            // The first button whose Text matches anywhere in the tree; First throws if there is
            // none.
            return All(parent).OfType<Button>().First(b => b.Text == text);
        }

        /// <summary>
        /// Edits each page where the dialog keeps it (choosing the pages is checked on its own), then
        /// presses OK.
        /// </summary>
        private void ChangeEveryPage(SettingsManager settings, string projects)
        {
            // Adds a row with two texts and false to the first grid of the equipment page.
            DataGridView equipment = All(All(settings).OfType<EQValListSettingsForm>().Single()).OfType<DataGridView>().First();
            equipment.Rows.Add("Caliper", "Schieblehre", false);

            // The Diameter type is changed through the page's static list, which OK is expected to
            // save.
            MeasTypeListsForm.measurmentList.Single(m => m.Name == "Diameter").DefaultToleranceName = "Linear";

            CompaniesCustomPropertiesForm companies = All(settings).OfType<CompaniesCustomPropertiesForm>().Single();
            companies.Show();
            All(companies).OfType<TextBox>().Single().Text = "ACME";
            Button(companies, "Add").PerformClick();

            // Chooses note balloons and sets the projects folder on their pages; the OK click then
            // saves every edit at once.
            All(All(settings).OfType<BalloonPropForm>().Single()).OfType<RadioButton>().Single(r => r.Text == "Note balloon").Checked = true;
            All(All(settings).OfType<ProjHomeDirSettingsForm>().Single()).OfType<TextBox>().Single().Text = projects;

            Field<Button>(settings, "okButton").PerformClick();
        }

        [Fact]
        public void SettingsDialogWritesTheSettingsFileAndANewSettingsDbReadsTheSameValues()
        {
            // 21 is passed as given. The manager sets up IGManager.Options, which the next lines
            // fill before the dialog opens.
            IGManager manager = new IGManager(IntPtr.Zero, 21);
            IGManager.Options.measlist.Add(new MeasurmentTypeDefintion("Diameter", "Diameter"));
            DefaultToleranceType linear = new DefaultToleranceType("Linear");
            linear.PrecisionPredicates.Add(new PrecPred(2, -0.1, 0.1));
            // A second tolerance configuration, Shop, with one precision-2 rule, so its saving can
            // be checked.
            IGManager.Options.otherDefaultTolConfigs.Add("Shop", new DefaultToleranceConfiguration("Shop", false, new List<DefaultToleranceType> { linear }));
            string projects = Path.Combine(dir, "projects");

            // Forms other than the settings dialog or a message box are left alone; a message box
            // is closed so the command can go on.
            Dialogs.Run(() => manager.EditSetting(), f =>
            {
                SettingsManager settings = f as SettingsManager;
                if (settings != null)
                {
                    // The edits are queued on the dialog's thread, so they run after it is shown
                    // and inside its modal loop.
                    settings.BeginInvoke((Action)(() => ChangeEveryPage(settings, projects)));
                }
                else if (Dialogs.IsMessageBox(f))
                {
                    f.Close();
                }
            });

            // A separate SettingsDB reads the file, so each value below is checked as written to
            // disk and not as held in IGManager.Options.
            Assert.True(File.Exists(SettingsFile));
            SettingsDB loaded = new SettingsDB();
            loaded.UploadProgramSettingFromFile(SettingsFile);
            Assert.Equal(projects, loaded.projectHomeDirectory);
            Assert.Equal(SettingsDB.BalloonType.NoteBalloon, loaded.balloonType);
            Assert.Equal("Caliper", loaded.eqList.Single().ToString());
            Assert.Equal("Linear", loaded.measlist.Single(m => m.Name == "Diameter").DefaultToleranceName);
            Assert.Equal(2, (int)loaded.otherDefaultTolConfigs["Shop"]["Linear"].PrecisionPredicates.Single().GetKey());
            Assert.Equal("ACME", loaded.companysList.Single().Name);
        }

        /// <summary>The settings dialog as the add-in's command opens it; edit gets it once shown (message boxes are closed).</summary>
        private static void EditSetting(IGManager manager, Action<SettingsManager> edit)
        {
            // Set inside the dialog's loop, where the dialog is also closed so Run can return. The
            // error is rethrown here, wrapped in a TargetInvocationException.
            Exception error = null;
            Dialogs.Run(() => manager.EditSetting(), f =>
            {
                SettingsManager settings = f as SettingsManager;
                if (settings != null)
                    settings.BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            edit(settings);
                        }
                        catch (Exception e)
                        {
                            error = e;
                            settings.Close();
                        }
                    }));
                else if (Dialogs.IsMessageBox(f))
                    f.Close();
            });
            if (error != null)
                throw new TargetInvocationException(error);
        }

        /// <summary>Chooses the index-th node of the page tree and gives the page of type T.</summary>
        private static T ChoosePage<T>(SettingsManager settings, int index) where T : Form
        {
            // Setting SelectedNode is expected to show the page. Single throws if the page is
            // missing or appears twice.
            TreeView pages = Field<TreeView>(settings, "pageTreeView");
            pages.SelectedNode = pages.Nodes[index];
            return All(settings).OfType<T>().Single();
        }

        private static void Invoke(object owner, string handler, params object[] args)
        {
            // Calls a non-public instance handler by name; an exception from it arrives wrapped in
            // a TargetInvocationException.
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }

        [Fact]
        public void ChoosingEachPagesNodeShowsThatPage()
        {
            IGManager manager = new IGManager(IntPtr.Zero, 21);
            List<Type> shown = new List<Type>();

            EditSetting(manager, settings =>
            {
                TreeView pages = Field<TreeView>(settings, "pageTreeView");
                // Selects each node in turn and records the one visible page form; Single fails if
                // no page or more than one is visible.
                foreach (TreeNode node in pages.Nodes)
                {
                    pages.SelectedNode = node;
                    shown.Add(All(settings).OfType<Form>().Single(page => page.Visible).GetType());
                }
                Field<Button>(settings, "cancelButton").PerformClick();
            });

            // This order fixes the node indexes ChoosePage uses: 1 balloons, 4 equipment, 5
            // measurement types, 6 tolerances and 8 companies.
            Assert.Equal(new[] { typeof(PropertiesForm), typeof(BalloonPropForm), typeof(ProjHomeDirSettingsForm), typeof(DocTemplateSettingForm),
                typeof(EQValListSettingsForm), typeof(MeasTypeListsForm), typeof(DefaultTolerancesForm), typeof(EnablePdfForm),
                typeof(CompaniesCustomPropertiesForm) }, shown);
        }

        [Fact]
        public void AToleranceRuleTypedOnTheTolerancesPageIsSavedAndReloaded()
        {
            IGManager manager = new IGManager(IntPtr.Zero, 21);

            EditSetting(manager, settings =>
            {
                // Adds a tolerance type, renames it Linear through the label-edit handler on the
                // selected node, and types a precision-2 rule into the precision grid before OK.
                DefaultTolerancesForm page = ChoosePage<DefaultTolerancesForm>(settings, 6);
                Invoke(page, "mAddButton_Click", page, EventArgs.Empty);
                TreeView types = Field<TreeView>(page, "mTreeView");
                Invoke(page, "mTreeView_AfterLabelEdit", types, new NodeLabelEditEventArgs(types.SelectedNode, "Linear"));
                Field<DataGridView>(Field<PrecisionPredicateTable>(page, "mPredicatePrecisionSettingPanel"), "precisionGrid").Rows.Add("2", "-0.1", "0.1");
                Field<Button>(settings, "okButton").PerformClick();
            });

            // A new manager is expected to load the saved file into IGManager.Options, which is
            // then checked for the typed rule.
            new IGManager(IntPtr.Zero, 21);
            PrecPred rule = IGManager.Options.defaultToleraceDefaultConfig["Linear"].PrecisionPredicates.Single();
            // Key, minimum and maximum are compared as doubles: 2, -0.1 and 0.1.
            Assert.Equal(new[] { 2, -0.1, 0.1 }, new[] { Convert.ToDouble(rule.GetKey()), rule.MinTolerance, rule.MaxTolerance });
        }

        [Fact]
        public void CancelAfterEditsOnTheCompaniesBalloonAndMeasurementTypePagesLeavesTheSettingsAndTheFile()
        {
            IGManager manager = new IGManager(IntPtr.Zero, 21);
            // The first pass saves one equipment row. This makes the file exist and gives the
            // measurement-type combo some equipment to offer.
            EditSetting(manager, settings =>
            {
                All(ChoosePage<EQValListSettingsForm>(settings, 4)).OfType<DataGridView>().First().Rows.Add("Caliper", "Schieblehre", false);
                Field<Button>(settings, "okButton").PerformClick();
            });
            // The file's bytes after the first save; the cancelled pass must leave them unchanged.
            byte[] saved = File.ReadAllBytes(SettingsFile);
            bool edited = false;

            EditSetting(manager, settings =>
            {
                CompaniesCustomPropertiesForm companies = ChoosePage<CompaniesCustomPropertiesForm>(settings, 8);
                All(companies).OfType<TextBox>().Single().Text = "ACME";
                Button(companies, "Add").PerformClick();
                All(ChoosePage<BalloonPropForm>(settings, 1)).OfType<CheckBox>().Single(c => c.Text == "Bold").Checked = true;
                MeasTypeListsForm types = ChoosePage<MeasTypeListsForm>(settings, 5);
                DataGridView grid = Field<DataGridView>(types, "Szakkepesitesi");
                // Column 6 of the first row is the equipment combo. Items[1] is chosen, and the
                // end-edit handler is called by hand to apply the choice as a grid edit would.
                DataGridViewComboBoxCell equipment = (DataGridViewComboBoxCell)grid[6, 0];
                equipment.Value = equipment.Items[1];
                Invoke(types, "Szakkepesitesi_CellEndEdit", grid, new DataGridViewCellEventArgs(6, 0));
                // Checks that the edit reached the static list before Cancel, so the later
                // assertions show Cancel undid it rather than that it never happened.
                edited = MeasTypeListsForm.measurmentList[0].DefaultEquipment != null;
                Field<Button>(settings, "cancelButton").PerformClick();
            });

            Assert.True(edited);
            Assert.Equal(saved, File.ReadAllBytes(SettingsFile));
            // After Cancel, Options holds no company, no bold balloon text and no default
            // equipment.
            Assert.Empty(IGManager.Options.companysList);
            Assert.False(IGManager.Options.balloonTextFormat.Bold);
            Assert.All(IGManager.Options.measlist, m => Assert.Null(((MeasurmentTypeDefintion)m).DefaultEquipment));
        }

        [Fact]
        public void MissingSettingsFileGivesTheDefaults()
        {
            // Values set before loading are expected to be replaced by defaults when the file is
            // missing: bracket balloons, no equipment, and 3500 as the wait between revisions.
            SettingsDB settings = new SettingsDB();
            settings.balloonType = SettingsDB.BalloonType.Balloon;
            settings.eqList.Add(new Equipment("\tCaliper\tnull\tFalse\t"));

            settings.UploadProgramSettingFromFile(SettingsFile);

            Assert.Equal(SettingsDB.BalloonType.Bracket, settings.balloonType);
            Assert.Empty(settings.eqList);
            Assert.Equal(3500, settings.timeWaitingBetweenRevisions);
        }

        [Fact]
        public void LanguageDialogOffersItsLanguagesAndTheChoiceBecomesTheCulture()
        {
            IGManager manager = new IGManager(IntPtr.Zero, 21);
            // Set to English first, so the change to pt can be seen.
            IGManager.Culture = new CultureInfo("en");
            List<string> offered = null;

            Dialogs.Run(() => manager.ChangeLanguage(), f =>
            {
                LangSettingsForm form = f as LangSettingsForm;
                if (form == null)
                    return;
                ComboBox languages = All(form).OfType<ComboBox>().Single();
                offered = languages.Items.Cast<object>().Select(i => i.ToString()).ToList();
                // Index 2 is the third language offered, Português, which is expected to become
                // culture pt.
                languages.SelectedIndex = 2;
                Field<Button>(form, "btnOk").PerformClick();
            });

            Assert.Equal(new[] { "English", "עברית", "Português" }, offered);
            Assert.Equal("pt", IGManager.Culture.Name);
        }
    }
}
