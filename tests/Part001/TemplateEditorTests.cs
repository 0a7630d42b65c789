/*
 * Takes a report template through its whole life in the editor, as a user would. The steps are:
 * choose the templates folder in a folder browser, create a template from a workbook through
 * NewTemplateForm, fill its header and table grids, and save. The saved XML is then read back
 * through ExcelTemplate, and a second editor reopens, uses and deletes the template. Dialogs.Run
 * hands over each modal window the editor opens, and the answers are posted with BeginInvoke so
 * they run inside that window's own message loop. The control-finding and dialog-answering helpers
 * are internal so the rules tests reuse them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ExcelEntriesDefinitionSetting;
using ExcelEntriesDefinitionSetting.DataObjects;
using Tests.Helpers;
using Xunit;

namespace Tests.Part001
{
    /// <summary>
    /// The Excel report-template editor (ExcelEntriesDefinitionForm with NewTemplateForm), driven
    /// through its own controls as a user would.
    /// </summary>
    public class TemplateEditorTests : IDisposable
    {
        /// <summary>
        /// One root per test instance; Dispose removes it with all contents.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "p001-" + Guid.NewGuid().ToString("N"));
        private readonly string workbook;

        /// <summary>
        /// The workbook sits outside the templates folder; creating a template copies it into a
        /// folder named after it.
        /// </summary>
        public TemplateEditorTests()
        {
            Directory.CreateDirectory(Path.Combine(root, "templates"));
            workbook = Path.Combine(root, "Inspection.xlsx");
            File.WriteAllBytes(workbook, new byte[] { 0x50, 0x4B, 0x05, 0x06 });
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        private string TemplatesDir
        {
            get { return Path.Combine(root, "templates"); }
        }

        /// <summary>The editor as the program opens it: the fields it offers come from the settings.</summary>
        private static ExcelEntriesDefinitionForm OpenEditor(string templatesDir)
        {
            // The editor is offered two header fields (text and picture), two table fields and one
            // company with its own Order field.
            var form = new ExcelEntriesDefinitionForm(CultureInfo.InvariantCulture);
            var header = new List<Field>
            {
                new Field("Drawing no", Field.FieldTypes.Text, "D-100"),
                new Field("Picture", Field.FieldTypes.Picture, "picture"),
            };
            var table = new List<Field>
            {
                new Field("Balloon", Field.FieldTypes.Text, "1"),
                new Field("Value", Field.FieldTypes.Text, "10.00"),
            };
            var companies = new SortedList<string, SortedList<string, Field>>
            {
                { "ACME", new SortedList<string, Field> { { "Order", new Field("Order", Field.FieldTypes.Text, "PO-1") } } },
            };
            // The second argument is the system temp folder; after Use, the test looks there for
            // the workbook it writes.
            form.LoadParam(templatesDir, Path.GetTempPath(), header, table, companies);
            // Show and DoEvents let the form's Load and queued messages run before the test
            // touches its controls.
            form.Show();
            Application.DoEvents();
            return form;
        }

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            // Find searches all descendants, and Single fails the test when a name is missing or
            // appears twice.
            return (T)parent.Controls.Find(name, true).Single();
        }

        internal static IEnumerable<Control> All(Control parent)
        {
            // Yields depth first, each control before its children, lazily.
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                {
                    yield return d;
                }
            }
        }

        private static void Click(Form form, string toolButton)
        {
            // Tool buttons are ToolStrip items, not controls, so they are found by name in Items.
            Find<ToolStrip>(form, "templateToolStrip").Items[toolButton].PerformClick();
        }

        /// <summary>
        /// Enters a value in a cell and commits it, which raises the grid's CellValidated (under Mono only
        /// CommitEdit raises it, where Windows raises it on leaving the cell).
        /// </summary>
        internal static void Type(DataGridView grid, int col, int row, object value)
        {
            // CurrentCell is set first because CommitEdit commits the current cell.
            grid.CurrentCell = grid[col, row];
            grid[col, row].Value = value;
            grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>In the folder browser, goes down the tree to the folder and presses OK.</summary>
        internal static void PickFolder(Form dialog, string path)
        {
            TreeView tree = All(dialog).OfType<TreeView>().Single();
            // Both sides get one trailing slash, so "/tmp/x" and "/tmp/x/" compare equal.
            TreeNode node = FolderNode(tree.Nodes, path.TrimEnd('/') + "/");
            tree.SelectedNode = node;
            ((Button)dialog.AcceptButton).PerformClick();
        }

        /// <summary>Opens the tree's folders on the way to path (each node's Tag is its folder) and returns path's node.</summary>
        private static TreeNode FolderNode(TreeNodeCollection nodes, string path)
        {
            foreach (TreeNode node in nodes)
            {
                // A node with no string Tag counts as an empty folder.
                string folder = node.Tag as string ?? string.Empty;
                if (folder.TrimEnd('/') + "/" == path)
                {
                    return node;
                }
                // Nodes whose folder contains "://" are always searched; any other node only when
                // path lies under it, e.g. Tag "/tmp" for path "/tmp/p001-x/templates/". The node
                // is expanded before its children are searched.
                if (folder.Contains("://") || path.StartsWith(folder.TrimEnd('/') + "/"))
                {
                    node.Expand();
                    TreeNode found = FolderNode(node.Nodes, path);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            // Null when no branch leads to path; PickFolder then selects nothing.
            return null;
        }

        /// <summary>In the file dialog, types the file's path as its name and presses Open.</summary>
        internal static void PickFile(Form dialog, string path)
        {
            // The exact-type check skips subclasses of ComboBox, leaving the dialog's editable
            // name box.
            ComboBox name = All(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
            name.Text = path;
            ((Button)dialog.AcceptButton).PerformClick();
        }

        /// <summary>Fills NewTemplateForm: browses for the workbook (its name becomes the template's), picks the type, accepts.</summary>
        private void AnswerNewTemplate(Form f)
        {
            // Browse opens a file dialog, a new form of its own, which Dialogs.Run hands here too
            // and which goes to the DialogForm branch.
            if (f is NewTemplateForm)
            {
                f.BeginInvoke((Action)(() =>
                {
                    Find<Button>(f, "_browseButton").PerformClick();
                    // The saved XML is later expected to have type Template, which is what index 0
                    // gives.
                    Find<ComboBox>(f, "_typeComboBox").SelectedIndex = 0;
                    Find<Button>(f, "_buttonAccept").PerformClick();
                }));
            }
            else if (f.GetType().Name == "DialogForm")
            {
                f.BeginInvoke((Action)(() => PickFile(f, workbook)));
            }
        }

        [Fact]
        public void CreateDefineSaveReopenAndDeleteTemplate()
        {
            string saved;
            // The editor starts on a folder that does not exist, so only the folder browser can
            // set TemplateDirectory.
            using (var editor = OpenEditor(Path.Combine(root, "not-chosen-yet")))
            {
                Dialogs.Run(() => Find<Button>(editor, "btnTemplateDir").PerformClick(),
                    f => f.BeginInvoke((Action)(() => PickFolder(f, TemplatesDir))));
                Assert.Equal(TemplatesDir, editor.TemplateDirectory);

                // The template is named after the workbook: its folder holds Inspection.xlsx and
                // Inspection.xml.
                Dialogs.Run(() => Click(editor, "CreateTempToolButton"), AnswerNewTemplate);
                saved = Path.Combine(TemplatesDir, "Inspection");
                Assert.True(File.Exists(Path.Combine(saved, "Inspection.xlsx")));
                Assert.True(File.Exists(Path.Combine(saved, "Inspection.xml")));

                var definition = Find<TreeView>(editor, "treeView1");
                // Nodes[0].Nodes[1] shows the header grid: column, row, field, and for picture
                // fields a size cell.
                definition.SelectedNode = definition.Nodes[0].Nodes[1];
                var header = Find<DataGridView>(editor, "templateHeaderDefine");
                header.Rows.Add(2);
                Type(header, 0, 0, "B");
                Type(header, 1, 0, 3);
                Type(header, 2, 0, "Drawing no");
                Type(header, 0, 1, "F");
                Type(header, 1, 1, 2);
                Type(header, 2, 1, "Picture");
                // The picture row now has a size cell; the size is what the picker would commit.
                Assert.IsType<SizeControls.SizeSelectorCell>(header[3, 1]);
                header[3, 1].Value = new System.Drawing.Size(120, 45);

                // Nodes[0].Nodes[2] shows the table's starting row and grid, whose columns are the
                // Excel column and the field.
                definition.SelectedNode = definition.Nodes[0].Nodes[2];
                Find<NumericUpDown>(editor, "fROw").Value = 8;
                var table = Find<DataGridView>(editor, "templateTableDefine");
                table.Rows.Add(2);
                Type(table, 0, 0, "A");
                Type(table, 1, 0, "Balloon");
                Type(table, 0, 1, "C");
                Type(table, 1, 1, "Value");

                var submit = Find<Button>(editor, "submitButton");
                // Submit is enabled while edits are unsaved and disabled once they are written.
                Assert.True(submit.Enabled);
                submit.PerformClick();
                Assert.False(submit.Enabled);
                editor.Close();
            }

            var doc = new XmlDocument();
            doc.Load(Path.Combine(saved, "Inspection.xml"));
            // ExcelTemplate is built from the XML's root element, independent of the editor.
            var template = new ExcelTemplate("Inspection", doc.DocumentElement);
            Assert.Equal("Inspection.xlsx", template.ExcelFile);
            Assert.Equal(ExcelTemplate.TemplateType.Template, template.Type);
            Assert.Equal(ExcelTemplate.ALLCOMPANIES, template.Company);
            Assert.Equal(8, template.TableStartingRow);
            // Column letter and row join into the cell, e.g. "B" + 3 gives "B3 Drawing no".
            Assert.Equal(new[] { "B3 Drawing no", "F2 Picture" }, template.HeaderDefintion.Select(h => h.cell.col + h.cell.row + " " + h.field.name));
            Assert.Equal(new System.Drawing.Size(120, 45), ((HeaderEntryDefinePicture)template.HeaderDefintion[1]).size);
            // Fields map to the columns that use them: Value to just C.
            Assert.Equal(new[] { "C" }, template.GetTableDefinitionByFields()["Value"]);

            // A second editor on the same folder must list only Inspection and show what was
            // saved.
            using (var editor = OpenEditor(TemplatesDir))
            {
                var templates = Find<TreeView>(editor, "templatesTreeView");
                Assert.Equal(new[] { "Inspection" }, templates.Nodes.Cast<TreeNode>().Select(n => n.Text));
                templates.SelectedNode = templates.Nodes[0];
                var header = Find<DataGridView>(editor, "templateHeaderDefine");
                Assert.Equal("Picture", header[2, 1].Value);
                Assert.Equal(new System.Drawing.Size(120, 45), header[3, 1].Value);
                Assert.Equal(8, Find<NumericUpDown>(editor, "fROw").Value);
                Assert.Equal("Balloon", Find<DataGridView>(editor, "templateTableDefine")[1, 0].Value);

                // A second header row naming the same cell: Use does not throw.
                header.Rows.Add(1);
                Type(header, 0, 2, "B");
                Type(header, 1, 2, 3);
                Type(header, 2, 2, "Drawing no");
                // Use writes a new .xlsx in the temp folder given to LoadParam; listing the files
                // beforehand finds that one file, and Single expects exactly one, which is then
                // deleted.
                string[] before = Directory.GetFiles(Path.GetTempPath(), "*.xlsx");
                Click(editor, "useTempButton");
                File.Delete(Directory.GetFiles(Path.GetTempPath(), "*.xlsx").Except(before).Single());

                // Delete removes both the tree node and the template's folder.
                Click(editor, "deleteTempToolButton");
                Assert.Empty(templates.Nodes);
                Assert.False(Directory.Exists(saved));
            }
        }
    }
}
