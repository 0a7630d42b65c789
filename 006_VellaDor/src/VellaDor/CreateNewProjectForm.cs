/*
 * Drives, as a progress dialog without a control box, the creation of a new project from the open
 * drawing. When first shown, it asks the manager object to create the project, then runs the
 * first-revision step, which scans the drawing into XML files and saves it with its referenced
 * model under new names. Three read-only check boxes and a progress bar with a maximum of 120 mark
 * the steps, and the scanner advances the bar through a ref to it. After the form closes, the
 * result path and error state are read through the internal getters.
 */
using System;
using System.Windows.Forms;

namespace VellaDor
{
    public class CreateNewProjectForm : Form
    {
        private String m_Company;
        /// <summary>
        /// Stays empty if project creation throws, and becomes null if the final save fails.
        /// </summary>
        private String m_Drawing_path;
        private String m_First_Drawing_rev_name;
        private String m_Project_name;
        /// <summary>
        /// Set only on failure: either a fixed English prefix with the exception text from project
        /// creation, or a localized message plus the SaveAs error code.
        /// </summary>
        private String m_Error_message;
        private Boolean m_IsAborting;
        private String m_DrawingDir_path;
        /// <summary>
        /// Taken from the constructor's defTolConfig argument and passed as the last argument of
        /// CreateNewProject.
        /// </summary>
        private String m_Apply_to_Config_name;

        private TelmeNix.IGManager m_igManager;
        private SldWorks.IModelDoc2 m_current_drw_doc;
        private SldWorks.ISldWorks m_SwApp;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.GroupBox groupBox1;

        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Stores the arguments and localizes the texts; nothing runs against SolidWorks or the
        /// manager until the form is shown.
        /// </summary>
        public CreateNewProjectForm(String pName, String company,
            String firstDrwRevName, SldWorks.IModelDoc2 modelDoc, TelmeNix.IGManager igMan, SldWorks.ISldWorks iSwApp, String drawingDirPath, String defTolConfig)
        {
            InitializeComponent();
            m_Project_name = pName;
            m_DrawingDir_path = drawingDirPath;

            m_Company = company;
            m_First_Drawing_rev_name = firstDrwRevName;
            m_current_drw_doc = modelDoc;
            m_igManager = igMan;
            m_IsAborting = false;
            m_Error_message = String.Empty;
            m_Drawing_path = String.Empty;
            m_SwApp = iSwApp;
            m_Apply_to_Config_name = defTolConfig;
            this.Text = SwAddin.resourceManager.GetString("InsGdt9", SwAddin.uiCulture);
            this.groupBox1.Text = SwAddin.resourceManager.GetString("AddNewRvWizTtl", SwAddin.uiCulture);
            this.checkBox1.Text = SwAddin.resourceManager.GetString("AddDwRevProc", SwAddin.uiCulture);
            this.checkBox2.Text = SwAddin.resourceManager.GetString("AddRvDwgNam", SwAddin.uiCulture);
            this.checkBox3.Text = SwAddin.resourceManager.GetString("InsGdt12", SwAddin.uiCulture);
        }

        internal String GetResultPath()
        {
            return m_Drawing_path;
        }

        internal String GetErrorMessage()
        {
            return m_Error_message;
        }

        internal Boolean HasError()
        {
            return m_IsAborting;
        }

        /// <summary>
        /// Saves under the new names before scanning. If either save fails, it returns null with
        /// the error set. Otherwise it ticks checkBox2, adds 10 to the bar and scans the saved
        /// copy. Unlike the Shown path, it closes and reopens no document.
        /// </summary>
        private String CreateNewDesignRevBitmaps()
        {
            String[] paths = m_igManager.GetNextDrawingPathComponents();

            String dir_name = paths[0];
            String des_dwg_nam = paths[1];
            paths = null;
            
            String drw_path;
            int err;
            bool is_all_specific = DefineDrawingMulFilesNames(dir_name, des_dwg_nam, out drw_path, out err);
            if (!is_all_specific)
            {
                m_Error_message = SwAddin.resourceManager.GetString("ErSaveDrw", SwAddin.uiCulture) + err;
                m_IsAborting = true;
                return null;
            }

            this.checkBox2.Checked = true;
            this.progressBar.Value = this.progressBar.Value + 10;

            String drw_xml_path = m_igManager.GetDrawingXmlFile(dir_name, des_dwg_nam, m_First_Drawing_rev_name);
            String dims_xml_path = m_igManager.GetDimAndBaloonXmlFile(dir_name, des_dwg_nam);
            var current_Path = m_current_drw_doc.GetPathName();
 
            global::DrawingScan.Scanner scanner = new global::DrawingScan.Scanner();
            scanner.ScanToFile(m_SwApp, (SldWorks.DrawingDoc)(object)m_current_drw_doc, drw_xml_path, dims_xml_path, drw_path, ref this.progressBar, m_First_Drawing_rev_name);
            scanner = null;
            this.checkBox3.Checked = true;
            m_igManager.AddNewDrawing(drw_path);
            return drw_path;
        }

        /// <summary>
        /// Saves to the "LMO"-tagged path, then, only if that worked, to the "LFO"-tagged path
        /// handed back in drwPath. err starts at -1 and keeps the code of the last SaveAs
        /// attempted, so a failed first save reports its own code.
        /// </summary>
        private Boolean DefineDrawingMulFilesNames(String dirName, String desDwName, out String drwPath, out int err)
        {
            
            SldWorks.IModelDocExtension drw_ext = m_current_drw_doc.Extension;
            drwPath = m_igManager.GetDrawingName(dirName, desDwName, "LFO", m_First_Drawing_rev_name);
            String part_sldprt_path = m_igManager.GetDrawingName(dirName, desDwName, "LMO", m_First_Drawing_rev_name);

                
            err = -1;
            int warn = -1;
            int saveReferenced = (int)SwConst.swSaveAsOptions_e.swSaveAsOptions_SaveReferenced;
            int silent = (int)SwConst.swSaveAsOptions_e.swSaveAsOptions_Silent;
            int ver = (int)SwConst.swSaveAsVersion_e.swSaveAsCurrentVersion;
            bool saved = drw_ext.SaveAs(part_sldprt_path, ver, saveReferenced | silent, null, ref err, ref warn);
                
            if (saved)
            {
                saved = saved && drw_ext.SaveAs(drwPath, ver, saveReferenced | silent, null, ref err, ref warn);
            }
            drw_ext = null;
            return saved;
        }

        /// <summary>
        /// Saves in place, scans, then closes every saved open document and reopens this drawing
        /// before saving it under the new names. Documents with unsaved changes stay open.
        /// </summary>
        private String CreateFistDrawingBitmaps()
        {
            m_current_drw_doc.Save();
            
            String[] paths = m_igManager.GetNextDrawingPathComponents();
            
            String dir_name = paths[0];
            String des_dwg_nam = paths[1];
            paths = null;
            
            String drw_xml_path = m_igManager.GetDrawingXmlFile(dir_name, des_dwg_nam, m_First_Drawing_rev_name);
            String dims_xml_path = m_igManager.GetDimAndBaloonXmlFile(dir_name, des_dwg_nam);
            
            // Computed before the scan so the scanner records the name the drawing will be saved
            // under; the final save recomputes it from the same arguments.
            String drw_path = m_igManager.GetDrawingName(dir_name, des_dwg_nam, "LFO", m_First_Drawing_rev_name);
            global::DrawingScan.Scanner scanner = new global::DrawingScan.Scanner();
            // Only the first revision name is passed here; this scan takes no project history.
            scanner.ScanToFile(m_SwApp, (SldWorks.DrawingDoc)(object)m_current_drw_doc, drw_xml_path, dims_xml_path, drw_path, ref this.progressBar, m_First_Drawing_rev_name); 
            scanner =null;
            this.checkBox2.Checked = true;
            var current_Path = m_current_drw_doc.GetPathName();
            // Cleared before closing, so the field never refers to a closed document until it is
            // reassigned below.
            m_current_drw_doc = null;
            // False keeps documents with unsaved changes open; this drawing was saved above, so
            // it is closed, and the reopened drawing is expected to become ActiveDoc for the cast
            // below.
            m_SwApp.CloseAllDocuments(false);
            int err = -1;
            int warn = -1;
            // The reopen's codes in err and warn are not checked; err is reused as the save's out
            // code.
            m_SwApp.OpenDoc6(current_Path, Convert.ToInt32(SwConst.swDocumentTypes_e.swDocDRAWING),
                Convert.ToInt32(SwConst.swOpenDocOptions_e.swOpenDocOptions_Silent), String.Empty, ref err, ref warn);
            m_current_drw_doc = (SldWorks.ModelDoc2)m_SwApp.ActiveDoc;
            bool is_all_specific = DefineDrawingMulFilesNames(dir_name, des_dwg_nam, out drw_path, out err);
            if (!is_all_specific)
            {
                m_Error_message = SwAddin.resourceManager.GetString("ErSaveDrw", SwAddin.uiCulture) + err;
                m_IsAborting = true;
                return null;
            }
            this.checkBox3.Checked = true;
            m_igManager.AddNewDrawing(drw_path);
            return drw_path;
        }

        /// <summary>
        /// Runs project creation and the first-revision step synchronously on the UI thread. If
        /// CreateNewProject throws, the error is recorded, the form closes and no drawing work
        /// happens. Otherwise the bar jumps to 10 of 120, and the form closes after the step
        /// whether or not it succeeded.
        /// </summary>
        private void CreateNewProcessForm_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            //needs to be refresh here and not through the processes
            //will show the progress up to this point
            //if something bad happen at the processes, 
            //the message will pop up and the progress will be displayed
            try
            {
                m_igManager.CreateNewProject(m_Project_name, m_Company, m_First_Drawing_rev_name, m_DrawingDir_path,
                                             m_Apply_to_Config_name);
            }
            catch (Exception ex)
            {
                m_Error_message = "Fatal Error creating project. " + ex.Message;
                m_IsAborting = true;
                this.Close();
                return;
            }
            this.checkBox1.Checked = true;
            this.progressBar.Value = 10;
            m_Drawing_path = CreateFistDrawingBitmaps();
            GC.Collect();
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar.Location = new System.Drawing.Point(5, 83);
            this.progressBar.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.progressBar.Maximum = 120;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(279, 26);
            this.progressBar.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.progressBar, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(289, 112);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.checkBox3);
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(283, 74);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Progress";
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox1.AutoCheck = false;
            this.checkBox1.Location = new System.Drawing.Point(6, 16);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(300, 17);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Scanning the new Drawing revision";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // checkBox3
            // 
            this.checkBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox3.AutoCheck = false;
            this.checkBox3.Location = new System.Drawing.Point(6, 51);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(300, 17);
            this.checkBox3.TabIndex = 3;
            this.checkBox3.Text = "Saving the Drawing in new directory and in new name";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox2.AutoCheck = false;
            this.checkBox2.Location = new System.Drawing.Point(6, 33);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(300, 17);
            this.checkBox2.TabIndex = 4;
            this.checkBox2.Text = "Scanning the first Drawing revision";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // CreateNewProjectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(289, 112);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CreateNewProjectForm";
            this.Text = "Progress";
            this.Shown += new System.EventHandler(this.CreateNewProcessForm_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
