/*
 * Checks what the template editor refuses. Each test works in its own temporary folder, which the
 * constructor creates and Dispose deletes with everything in it. One test browses a workbook into
 * NewTemplateForm and expects accept to stay disabled while the name is blank or names a folder
 * already in the templates folder. It reads the error from the dialog's private ErrorProvider. The
 * other fills the header grid with a bad column and a repeated cell and expects per-cell errors
 * and one message box on submit. It also expects the template's XML text to be left as it was.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ExcelEntriesDefinitionSetting;
using ExcelEntriesDefinitionSetting.DataObjects;
using Tests.Helpers;
using Xunit;

namespace Tests.Part001
{
    /// <summary>What the template editor refuses: unnamed or duplicate templates, bad or repeated header cells.</summary>
    public class TemplateEditorRulesTests : IDisposable
    {
        /// <summary>
        /// xUnit makes one instance per test, so the GUID gives each test a folder of its own.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p001-rules-" + Guid.NewGuid().ToString("N"));

        public TemplateEditorRulesTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void NewTemplateNeedsANameNoOtherTemplateUses()
        {
            // A folder named Existing makes that name taken; the empty Existing.xlsx is what the
            // browse step picks, so the dialog proposes its name.
            Directory.CreateDirectory(Path.Combine(dir, "Existing"));
            string workbook = Path.Combine(dir, "Existing.xlsx");
            File.WriteAllBytes(workbook, new byte[0]);
            // Creating the editor loads the texts the dialog's labels and errors use; it is
            // disposed at once.
            new ExcelEntriesDefinitionForm(CultureInfo.InvariantCulture).Dispose();
            using (var dialog = new NewTemplateForm(dir, new object[] { "ACME" }))
            {
                dialog.Show();
                // The answer is posted with BeginInvoke, so PickFile runs from the file dialog's
                // own message loop rather than inside the timer's Tick handler.
                Dialogs.Run(() => TemplateEditorTests.Find<Button>(dialog, "_browseButton").PerformClick(),
                    f => f.BeginInvoke((Action)(() => TemplateEditorTests.PickFile(f, workbook))));
                TemplateEditorTests.Find<ComboBox>(dialog, "_typeComboBox").SelectedIndex = 1;
                var name = TemplateEditorTests.Find<TextBox>(dialog, "_nameTxt");
                // The ErrorProvider is private, so it is read by reflection to see the message set
                // on the name box.
                var errors = (ErrorProvider)typeof(NewTemplateForm).GetField("_errorProvider",
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(dialog);
                var accept = TemplateEditorTests.Find<Button>(dialog, "_buttonAccept");
                // The name taken from the workbook is already a template's.
                Assert.Equal("Existing", name.Text);
                Assert.False(accept.Enabled);

                // A taken name and whitespace-only text must both give the same error and keep
                // accept disabled.
                foreach (string taken in new[] { "Existing", "  " })
                {
                    name.Text = taken;
                    dialog.ValidateChildren();
                    Assert.Equal("Enter a name that no other template uses.", errors.GetError(name));
                    Assert.False(accept.Enabled);
                }

                // A name no folder uses clears the error (GetError gives an empty string) and
                // enables accept; no company is chosen, so Company stays ALLCOMPANIES.
                name.Text = "Fresh";
                dialog.ValidateChildren();
                Assert.Equal(string.Empty, errors.GetError(name));
                Assert.True(accept.Enabled);
                Assert.Equal(ExcelTemplate.ALLCOMPANIES, dialog.Company);
            }
        }

        [Fact]
        public void HeaderCellsMustBeExcelColumnsAndUsedOnce()
        {
            // The Basic template is a folder holding its workbook and the XML that
            // CreateBasicTemplate writes; that text is kept to show a refused submit writes
            // nothing.
            Directory.CreateDirectory(Path.Combine(dir, "Basic"));
            File.WriteAllBytes(Path.Combine(dir, "Basic", "Basic.xlsx"), new byte[0]);
            string xml = Path.Combine(dir, "Basic", "Basic.xml");
            new ExcelTemplate("Basic", "Basic.xlsx", ExcelTemplate.TemplateType.Template, ExcelTemplate.ALLCOMPANIES).CreateBasicTemplate(xml);
            string before = File.ReadAllText(xml);

            using (var editor = new ExcelEntriesDefinitionForm(CultureInfo.InvariantCulture))
            {
                editor.LoadParam(dir, dir, new List<Field> { new Field("Drawing no", Field.FieldTypes.Text, "D-1") },
                    new List<Field>(), new SortedList<string, SortedList<string, Field>>());
                editor.Show();
                var templates = TemplateEditorTests.Find<TreeView>(editor, "templatesTreeView");
                // Selecting the only template, then the node at Nodes[0].Nodes[1], brings up the
                // header grid, where column 0 is the Excel column and column 1 the row.
                templates.SelectedNode = templates.Nodes[0];
                var definition = TemplateEditorTests.Find<TreeView>(editor, "treeView1");
                definition.SelectedNode = definition.Nodes[0].Nodes[1];
                var header = TemplateEditorTests.Find<DataGridView>(editor, "templateHeaderDefine");
                header.Rows.Add(3);
                // "ab" is lower case, so it fails the column rule.
                TemplateEditorTests.Type(header, 0, 0, "ab");
                TemplateEditorTests.Type(header, 1, 0, 1);
                TemplateEditorTests.Type(header, 0, 1, "C");
                TemplateEditorTests.Type(header, 1, 1, 2);
                // Rows 1 and 2 both name C2, so the asserts expect the duplicate error on the row
                // cell of both rows, not just the later one.
                TemplateEditorTests.Type(header, 0, 2, "C");
                TemplateEditorTests.Type(header, 1, 2, 2);

                Assert.Equal("Not an Excel column: use capital letters from A to XFD.", header[0, 0].ErrorText);
                Assert.Equal("This cell is already used by another entry.", header[1, 1].ErrorText);
                Assert.Equal("This cell is already used by another entry.", header[1, 2].ErrorText);

                // With errors marked, submit shows exactly one message box and the XML text stays
                // the same as before.
                var shown = Dialogs.CaptureMessageBoxes(() => TemplateEditorTests.Find<Button>(editor, "submitButton").PerformClick());
                Assert.Equal(new[] { "Correct the entries marked with an error first." }, shown);
                Assert.Equal(before, File.ReadAllText(xml));
            }
        }
    }
}
