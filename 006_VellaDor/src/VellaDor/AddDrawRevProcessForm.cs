/*
 * Runs, as a progress dialog without a control box, the steps that add a new drawing revision to
 * the project held by the manager object. When the form is first shown, it scans the open drawing
 * into XML files, closes and silently reopens that drawing, then saves it and its referenced model
 * under new file names and registers the new path. Two read-only check boxes and a progress bar
 * with a maximum of 120 mark the finished steps, and the scanner advances the bar through a ref to
 * it. After the form closes, the outcome is read through the internal getters.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;

namespace VellaDor
{
    public class AddDrawRevProcessForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Stays empty until the Shown handler runs, and becomes null if saving under the new names
        /// fails.
        /// </summary>
        private string m_Drawing_path;
        private string m_Drawing_rev_name;
        /// <summary>
        /// Set, together with m_IsAborting, only when a SaveAs fails: a localized message followed
        /// by the numeric SaveAs error code.
        /// </summary>
        private string m_Error_message;
        private bool m_IsAborting;
        /// <summary>
        /// Filled through the scanner's out parameter; false until a scan has run.
        /// </summary>
        private bool m_New_Rev_Scan_successful;
        private SldWorks.ISldWorks m_SwApp;
        private TelmeNix.IGManager m_igManager;
        /// <summary>
        /// Cleared before the drawing is closed, then set to whatever document is active after the
        /// reopen.
        /// </summary>
        private SldWorks.IModelDoc2 m_current_drw_doc;
       
        /// <summary>
        /// Only stores the arguments and resets state; no SolidWorks work happens until the form is
        /// shown. Localized strings replace the designer texts.
        /// </summary>
        public AddDrawRevProcessForm(SldWorks.IModelDoc2 addedDoc, TelmeNix.IGManager igMan, string drwRv, SldWorks.ISldWorks iSwApp)
        {
            InitializeComponent();
            m_current_drw_doc = addedDoc;
            m_igManager = igMan;
            m_Drawing_rev_name = drwRv;
            m_SwApp = iSwApp;
            m_IsAborting = false;
            m_Error_message = string.Empty;
            m_Drawing_path = string.Empty;
            m_New_Rev_Scan_successful = false;
            this.Text = SwAddin.resourceManager.GetString("InsGdt8", SwAddin.uiCulture);
            groupBox1.Text = SwAddin.resourceManager.GetString("AddDwRevTtl", SwAddin.uiCulture);
            checkBox3.Text = SwAddin.resourceManager.GetString("InsGdt12", SwAddin.uiCulture);
            checkBox4.Text = SwAddin.resourceManager.GetString("AddRvDwgNam", SwAddin.uiCulture);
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
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar.Location = new System.Drawing.Point(5, 73);
            this.progressBar.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.progressBar.Maximum = 120;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(279, 25);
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
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(289, 101);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBox3);
            this.groupBox1.Controls.Add(this.checkBox4);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(283, 64);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Progress";
            // 
            // checkBox3
            // 
            this.checkBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox3.AutoCheck = false;
            this.checkBox3.Location = new System.Drawing.Point(6, 41);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(271, 17);
            this.checkBox3.TabIndex = 0;
            this.checkBox3.Text = "Saving the Drawing in new directory and in new name";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // checkBox4
            // 
            this.checkBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox4.AutoCheck = false;
            this.checkBox4.Location = new System.Drawing.Point(6, 15);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(271, 20);
            this.checkBox4.TabIndex = 4;
            this.checkBox4.Text = "Scanning the new Drawing revision";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // AddDrawRevProcessForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(289, 101);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "AddDrawRevProcessForm";
            this.Text = "Releasing";
            this.Shown += new System.EventHandler(this.CreateNewProcessForm_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// This is the scanner's own result; HasError reports only a failed save.
        /// </summary>
        internal bool GetScanSucceeded()
        {
            return m_New_Rev_Scan_successful;
        }

        internal string GetResultPath()
        {
            return m_Drawing_path;
        }

        internal string GetErrorMessage()
        {
            return m_Error_message;
        }

        internal bool HasError()
        {
            return m_IsAborting;
        }

        /// <summary>
        /// Saves under the new names first, returning null before any scan if that fails, then
        /// scans the saved copy and registers it. The 20 added after the save must keep the bar
        /// within its maximum of 120.
        /// </summary>
        private string CreateNewDesignsBitmaps()
        {
            string[] paths = m_igManager.GetNextDrawingPathComponents();

            string dir_name = paths[0];
            string des_dwg_nam = paths[1];
            paths = null;

            string drw_path;
            int err;
            bool is_all_specific = DefineDrawingMulFilesNames(dir_name, des_dwg_nam, out drw_path, out err);
            if (!is_all_specific)
            {
                m_Error_message = SwAddin.resourceManager.GetString("ErSaveDrw", SwAddin.uiCulture) + err;
                m_IsAborting = true;
                return null;
            }
            this.checkBox3.Checked = true;
            this.progressBar.Value = this.progressBar.Value + 20;

            string drw_xml_path = m_igManager.GetDrawingXmlFile(dir_name, des_dwg_nam, m_Drawing_rev_name);
            string dims_xml_path = m_igManager.GetDimAndBaloonXmlFile(dir_name, des_dwg_nam);
            int current_Version_Number = 0;
            var dim_id_name_list =  new Hashtable();
            List<int> seedIds = new List<int>();
            List<string> viewAdditions = new List<string>();
            List<string> nameAdditions = new List<string>();
            m_igManager.GetProjectHistoryInformation(ref current_Version_Number, ref dim_id_name_list, ref seedIds, ref viewAdditions, ref nameAdditions);

            global::DrawingScan.Scanner scanner = new global::DrawingScan.Scanner();
            scanner.ScanAndSaveXml(m_SwApp, (SldWorks.DrawingDoc)(object)m_current_drw_doc, drw_xml_path, dims_xml_path, drw_path, ref this.progressBar, ref dim_id_name_list, ref seedIds, m_Drawing_rev_name, current_Version_Number, out m_New_Rev_Scan_successful, ref viewAdditions, ref nameAdditions);

            scanner = null;
            dim_id_name_list.Clear();
            dim_id_name_list = null;
            this.checkBox4.Checked = true;
            m_igManager.AddNewDrawing(drw_path);
            return drw_path;
        }

        /// <summary>
        /// Saves through the drawing's model extension, first to the "LMO"-tagged path and then,
        /// only if that worked, to the "LFO"-tagged path returned in drwPath. Both saves use the
        /// current file version, save referenced documents and show no dialogs. err starts at -1
        /// and ends with the code of the last SaveAs attempted.
        /// </summary>
        private bool DefineDrawingMulFilesNames(string dirName, string desDwName, out string drwPath, out int err)
        {
            SldWorks.IModelDocExtension drw_ext = m_current_drw_doc.Extension;
            drwPath = m_igManager.GetDrawingName(dirName, desDwName, "LFO", m_Drawing_rev_name);
            String part_sldprt_path = m_igManager.GetDrawingName(dirName, desDwName, "LMO", m_Drawing_rev_name);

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
        /// Scans first and saves later. drw_path is the "LFO" path computed up front, so the
        /// scanner is given the name the drawing will be saved under. Afterwards the drawing is
        /// closed and reopened from its own path, so the saves run on the reopened document.
        /// </summary>
        private string CreatePreviousDesignsBitmaps()
        {
            string[] paths = m_igManager.GetNextDrawingPathComponents();

            string dir_name = paths[0];
            string des_dwg_nam = paths[1];
            paths = null;

            string drw_xml_path = m_igManager.GetDrawingXmlFile(dir_name, des_dwg_nam, m_Drawing_rev_name);
            string dims_xml_path = m_igManager.GetDimAndBaloonXmlFile(dir_name, des_dwg_nam);

            string drw_path = m_igManager.GetDrawingName(dir_name, des_dwg_nam, "LFO", m_Drawing_rev_name);
            int current_Version_Number = 0;
            var dim_id_name_list = new Hashtable();
            List<int> seedIds = new List<int>();
            List<string> viewAdditions = new List<string>();
            List<string> nameAdditions = new List<string>();
            m_igManager.GetProjectHistoryInformation(ref current_Version_Number, ref dim_id_name_list, ref seedIds, ref viewAdditions, ref nameAdditions);

            global::DrawingScan.Scanner scanner = new global::DrawingScan.Scanner();
            scanner.ScanAndSaveXml(m_SwApp, (SldWorks.DrawingDoc)(object)m_current_drw_doc, drw_xml_path, dims_xml_path, drw_path, ref this.progressBar, ref dim_id_name_list, ref seedIds, m_Drawing_rev_name, current_Version_Number, out m_New_Rev_Scan_successful, ref viewAdditions, ref nameAdditions);
            scanner = null;
            dim_id_name_list.Clear();
            dim_id_name_list = null;
            this.checkBox4.Checked = true;

            //reopen the old drawing
            string current_path = m_current_drw_doc.GetPathName();
            m_current_drw_doc = null;
            // err and warn receive the reopen's codes but are not checked; err is reused below for
            // the save.
            m_SwApp.CloseDoc(current_path);
            int err = -1;
            int warn = -1;
            m_SwApp.OpenDoc6(current_path, Convert.ToInt32(SwConst.swDocumentTypes_e.swDocDRAWING),
                             Convert.ToInt32(SwConst.swOpenDocOptions_e.swOpenDocOptions_Silent), string.Empty,
                             ref err, ref warn);
            // Relies on the reopened drawing being the active document.
            m_current_drw_doc = (SldWorks.ModelDoc2)m_SwApp.ActiveDoc;
            // drw_path is recomputed here from the same arguments used before the scan.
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
        /// Runs the whole revision step synchronously on the UI thread, then closes the form
        /// whether or not the step failed, leaving the outcome in the fields.
        /// </summary>
        private void CreateNewProcessForm_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            //needs to be refresh here and not through the processes
            //will show the progress up to this point
            //if something bad happen at the processes, 
            //the message will pop up and the progress will be displayed

            m_Drawing_path = CreatePreviousDesignsBitmaps();
            GC.Collect();
            this.Close();
        }
    }
}
