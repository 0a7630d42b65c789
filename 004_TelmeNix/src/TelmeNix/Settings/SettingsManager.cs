/*
 * A settings dialog that lists localized page names in a tree and shows the one matching child
 * form in a panel beside it. Each page form is created once from the SettingsDB passed in, then
 * only hidden or shown, so edits survive switching pages. activePage records the visible page:
 * before the tree selection moves, and when OK is pressed, that page alone is validated, and a
 * failure blocks the move or the close. On OK, SaveSettings copies every page form's values back
 * into the same SettingsDB and writes it to a file. Cancel closes without calling SaveSettings.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using TelmeNix.Settings;
using TelmeNix.Settings.Setting_Group_Forms;
using TelmeNix.Settings.Data_objects;
using TelmeNix;

namespace TelmeNix.Settings
{
		public partial class SettingsManager : System.Windows.Forms.Form
		{
			/// <summary>
			/// Required designer variable.
			/// </summary>
			private IContainer components = null;
			/// <summary>
			/// Cancel button
			/// </summary>
			private System.Windows.Forms.Button cancelButton;
			/// <summary>
			/// OK Button
			/// </summary>
			private System.Windows.Forms.Button okButton;
			/// <summary>
			/// Panel to hold the pages of settings
			/// </summary>
			private System.Windows.Forms.Panel settingsPanel;
			/// <summary>
			/// SplitContainer to divide the TreeView and the settings panel
			/// </summary>
			private System.Windows.Forms.SplitContainer splitContainer;
			/// <summary>
			/// TreeView for selecting which page of settings to show
			/// </summary>
			private System.Windows.Forms.TreeView pageTreeView;
			/// <summary>
			/// Two-column row: OK sits in the stretching column, docked right, and Cancel in a
			/// fixed 80-pixel column.
			/// </summary>
			private System.Windows.Forms.TableLayoutPanel buttonLayoutPanel;
			/// <summary>
			/// Single column filling the right split panel: the settings panel takes the stretching
			/// row, above a fixed 30-pixel row of buttons.
			/// </summary>
			private System.Windows.Forms.TableLayoutPanel mainLayoutPanel;
			/// <summary>
			/// Holds the settings, should be accessed using the getter!!!
			/// </summary>
			private SettingsDB settingsDb;
			/// <summary>
			/// Describes the settings page which is currently active,
			/// checked before another page is selected or the form is closed.
			/// </summary>
			private SettingsPage activePage;
			/// <summary>
			/// saves the name of the properties settings page
			/// </summary>
			private string propertiesPageName;
			/// <summary>
			/// saves the name of the directories settings page
			/// </summary>
			private string directoriesPageName;
			/// <summary>
			/// saves the name of the document template settings page
			/// </summary>
			private string docTemplatePageName;
			/// <summary>
			/// saves the name of the equipment values settings page
			/// </summary>
			private string equipmentPageName;
			/// <summary>
			/// saves the name of the measurement types settings page
			/// </summary>
			private string measTypesPageName;
			/// <summary>
			/// saves the name of the default tolerances settings page
			/// </summary>
			private string tolerancesPageName;
			/// <summary>
			/// saves the name of the pdf settings page
			/// </summary>
			private string pdfPageName;
			/// <summary>
			/// saves the name of the company custom properties settings page
			/// </summary>
			private string companyPropertiesPageName;
			/// <summary>
			/// saves the name of the balloon settings page
			/// </summary>
			private string balloonPageName;
			/// <summary>
			/// Hold the visible form of Setting_Group_Forms.DocTemplateSettingForm
			/// </summary>
			private TelmeNix.Settings.Setting_Group_Forms.DocTemplateSettingForm docTemplateForm;
			/// <summary>
			/// Hold the visible form of Setting_Group_Forms.EQValListSettingsForm
			/// </summary>
			private TelmeNix.Settings.Setting_Group_Forms.EQValListSettingsForm equipmentForm;
			/// <summary>
			/// Hold the visible form of Setting_Group_Forms.MeasTypeListsForm
			/// </summary>
			private TelmeNix.Settings.Setting_Group_Forms.MeasTypeListsForm measTypesForm;
			/// <summary>
			/// Hold the visible form of Setting_Group_Forms.ProjHomeDirSettingsForm
			/// </summary>
			private TelmeNix.Settings.Setting_Group_Forms.ProjHomeDirSettingsForm projHomeDirForm;
			/// <summary>
			/// Hold the visible form of Setting_Group_Forms.PropertiesForm
			/// </summary>
			private TelmeNix.Settings.Setting_Group_Forms.PropertiesForm propertiesForm;
			/// <summary>
			/// Hold the visible form of Setting_Group_Forms.DefaultTolerancesForm
			/// </summary>
			private TelmeNix.Settings.Setting_Group_Forms.DefaultTolerancesForm tolerancesForm;
			/// <summary>
			/// Hold the visible form of Setting_Group_Forms.EnablePdfForm
			/// </summary>
			private TelmeNix.Settings.Setting_Group_Forms.EnablePdfForm pdfForm;
			/// <summary>
			/// Hold the visible form of Setting_Group_Forms.CompaniesCustomPropertiesForm
			/// </summary>
			private TelmeNix.Settings.Setting_Group_Forms.CompaniesCustomPropertiesForm companyPropertiesForm;
			/// <summary>
			/// Hold the visible form of Setting_Group_Forms.BalloonPropForm
			/// </summary>
			private TelmeNix.Settings.Setting_Group_Forms.BalloonPropForm balloonForm;
		  


			
			/// <summary>
			/// Constructor takes the current settings which should be modified as argument
			/// </summary>
			/// <param name="_sdb">The settings database to present modify</param>
			/// <param name="disableBallonTypeBallonOption">set false if AlbaBalloon clr Object is available</param>
			public SettingsManager(SettingsDB _sdb, bool disableBallonTypeBallonOption)
		    {
	            // Must run first, since the lines below set text on the buttons and add nodes to
	            // the tree that it creates.
	            this.InitializeComponent();
	            // Button captions, window title and page names come from SettingsDB resources in
	            // IGManager.Culture, replacing the designer placeholder texts.
	            this.okButton.Text = SettingsDB.Resources.GetString(StringResolver.DecodeString(-1831813788), IGManager.Culture);
	            this.cancelButton.Text = SettingsDB.Resources.GetString(StringResolver.DecodeString(-1831813861), IGManager.Culture);
	            this.Text = SettingsDB.Resources.GetString(StringResolver.DecodeString(-1831828397), IGManager.Culture);
	            // Page names are kept because OnPageSelected finds the chosen page by comparing
	            // node text with them; if two names were equal, the one checked first there would
	            // always win.
	            this.propertiesPageName = SettingsDB.Resources.GetString(StringResolver.DecodeString(-1831827691), IGManager.Culture);
	            this.directoriesPageName = SettingsDB.Resources.GetString(StringResolver.DecodeString(-1831828316), IGManager.Culture);
	            this.docTemplatePageName = SettingsDB.Resources.GetString(StringResolver.DecodeString(-1831828325), IGManager.Culture);
	            this.equipmentPageName = SettingsDB.Resources.GetString(StringResolver.DecodeString(-1831828350), IGManager.Culture);
	            this.measTypesPageName = SettingsDB.Resources.GetString(StringResolver.DecodeString(-1831827633), IGManager.Culture);
	            this.tolerancesPageName = SettingsDB.Resources.GetString(StringResolver.DecodeString(-1831828240), IGManager.Culture);
	            this.pdfPageName = SettingsDB.Resources.GetString(StringResolver.DecodeString(-1831827600), IGManager.Culture);
	            this.companyPropertiesPageName = SettingsDB.Resources.GetString(StringResolver.DecodeString(-1831828265), IGManager.Culture);
	            this.balloonPageName = SettingsDB.Resources.GetString(StringResolver.DecodeString(-1831828427), IGManager.Culture);
	            // Nodes are added in display order, which differs from both the form creation
	            // order and the order OnPageSelected tests names.
	            this.pageTreeView.Nodes.Add(this.propertiesPageName);
	            this.pageTreeView.Nodes.Add(this.balloonPageName);
	            this.pageTreeView.Nodes.Add(this.directoriesPageName);
	            this.pageTreeView.Nodes.Add(this.docTemplatePageName);
	            this.pageTreeView.Nodes.Add(this.equipmentPageName);
	            this.pageTreeView.Nodes.Add(this.measTypesPageName);
	            this.pageTreeView.Nodes.Add(this.tolerancesPageName);
	            this.pageTreeView.Nodes.Add(this.pdfPageName);
	            this.pageTreeView.Nodes.Add(this.companyPropertiesPageName);
	            // Must be assigned before AddForms, which reads settingsDb members to seed every
	            // page form.
	            this.settingsDb = _sdb;
	            this.AddForms(disableBallonTypeBallonOption);
				// DataMeas has no case in TryGetSaveError, so pressing OK before any page is
				// chosen skips validation.
				this.activePage = SettingsPage.DataMeas;
		    }

	    
			/// <summary>
			/// components is never assigned here and stays null, so only base disposal runs. That
			/// disposes the control tree, including the page forms placed in settingsPanel.
			/// </summary>
			protected override void Dispose( bool disposing )
			{
				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}

			/// <summary>
			/// Builds a split container with a fixed 170-pixel tree on the left and mainLayoutPanel
			/// on the right. It wires the tree's BeforeSelect to OnPageSelecting and AfterSelect to
			/// OnPageSelected, plus both button Click handlers. ControlBox is off, so the title bar
			/// offers no close button.
			/// </summary>
			private void  InitializeComponent() {
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.pageTreeView = new System.Windows.Forms.TreeView();
            this.mainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.buttonLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.settingsPanel = new System.Windows.Forms.Panel();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.mainLayoutPanel.SuspendLayout();
			this.buttonLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer.IsSplitterFixed = true;
			this.splitContainer.Location = new System.Drawing.Point(0, 0);
			this.splitContainer.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer.Panel1.Controls.Add(this.pageTreeView);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer.Panel2.AutoScroll = true;
			this.splitContainer.Panel2.Controls.Add(this.mainLayoutPanel);
			this.splitContainer.Size = new System.Drawing.Size(675, 422);
			this.splitContainer.SplitterDistance = 170;
			this.splitContainer.SplitterWidth = 1;
			this.splitContainer.TabIndex = 3;
			// 
			// tvTop
			// 
			this.pageTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pageTreeView.Location = new System.Drawing.Point(0, 0);
			this.pageTreeView.Name = "tvTop";
			this.pageTreeView.Size = new System.Drawing.Size(170, 422);
			this.pageTreeView.TabIndex = 0;
			this.pageTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnPageSelected);
			this.pageTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnPageSelecting);
			// 
			// tableLayoutPanel1
			// 
			this.mainLayoutPanel.ColumnCount = 1;
			this.mainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.mainLayoutPanel.Controls.Add(this.buttonLayoutPanel, 0, 1);
			this.mainLayoutPanel.Controls.Add(this.settingsPanel, 0, 0);
			this.mainLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutPanel.Name = "tableLayoutPanel1";
			this.mainLayoutPanel.RowCount = 2;
			this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.mainLayoutPanel.Size = new System.Drawing.Size(504, 422);
			this.mainLayoutPanel.TabIndex = 3;
			// 
			// tableLayoutPanel2
			// 
			this.buttonLayoutPanel.ColumnCount = 2;
			this.buttonLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.buttonLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
			this.buttonLayoutPanel.Controls.Add(this.okButton, 0, 0);
			this.buttonLayoutPanel.Controls.Add(this.cancelButton, 1, 0);
			this.buttonLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonLayoutPanel.Location = new System.Drawing.Point(0, 392);
			this.buttonLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.buttonLayoutPanel.Name = "tableLayoutPanel2";
			this.buttonLayoutPanel.RowCount = 1;
			this.buttonLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.buttonLayoutPanel.Size = new System.Drawing.Size(504, 30);
			this.buttonLayoutPanel.TabIndex = 2;
			// 
			// cancel
			// 
			this.okButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.okButton.Location = new System.Drawing.Point(347, 3);
			this.okButton.Name = "cancel";
			this.okButton.Size = new System.Drawing.Size(74, 24);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "Button1";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.OnOkClick);
			// 
			// ok
			// 
			this.cancelButton.Location = new System.Drawing.Point(427, 3);
			this.cancelButton.Name = "ok";
			this.cancelButton.Size = new System.Drawing.Size(74, 24);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "Button2";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.OnCancelClick);
			// 
			// panel1
			// 
			this.settingsPanel.AutoScroll = true;
			this.settingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.settingsPanel.Location = new System.Drawing.Point(0, 0);
			this.settingsPanel.Margin = new System.Windows.Forms.Padding(0);
			this.settingsPanel.Name = "panel1";
			this.settingsPanel.Size = new System.Drawing.Size(504, 392);
			this.settingsPanel.TabIndex = 2;
			// 
			// SettingsManager
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(675, 422);
			this.ControlBox = false;
			this.Controls.Add(this.splitContainer);
			this.IsMdiContainer = true;
			this.MinimumSize = new System.Drawing.Size(683, 430);
			this.Name = "SettingsManager";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SettingsManager";
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.mainLayoutPanel.ResumeLayout(false);
			this.buttonLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	
				  
				  
				/// <summary>
				/// Getter to the settings database for modification,
				/// ugly but more safe for current settings than an direct access
				/// </summary>
				public SettingsDB Settings
				{
					// Returns the same instance passed to the constructor, so after OK the caller
					// sees the values SaveSettings wrote into it.
					get
					{
						return this.settingsDb; 
					}
				}
			
			  /// <summary>
			  /// Add all forms to panel
			  /// </summary>
			  /// <param name="c">true if ballon type is disabled</param>
				private void AddForms(bool c)
				{
				    
			  
				  // Each page is a child window (not an MDI child: Mono refuses an MDI child inside a
				  // panel) hosted inside the panel; all are created once here
				  // and only hidden or shown afterwards, so edits survive switching pages.
				  docTemplateForm = new DocTemplateSettingForm(this.settingsDb.docTemplatePath);
				  // WinForms refuses to add a top-level form as a child control, so TopLevel must
				  // be cleared before the form is added to the panel. Forms start hidden until
				  // Show is called.
				  docTemplateForm.TopLevel = false;
				  this.settingsPanel.Controls.Add(docTemplateForm);
				 
				  // Receives settingsDb.eqList; SaveSettings later replaces that field with
				  // whatever GetEquipmentValues returns.
				  equipmentForm = new EQValListSettingsForm(this.settingsDb.eqList);
				  equipmentForm.TopLevel = false;
				  this.settingsPanel.Controls.Add(equipmentForm);
				  
				  
				  projHomeDirForm = new ProjHomeDirSettingsForm(this.settingsDb.projectHomeDirectory);
				  projHomeDirForm.TopLevel = false;
				  this.settingsPanel.Controls.Add(projHomeDirForm);

				  // Seeded with the measurement, default tolerance and equipment lists. The last
				  // two are passed in again from settingsDb each time this page is selected.
				  measTypesForm = new MeasTypeListsForm(
						this.settingsDb.measlist,
						this.settingsDb.defaultToleraceDefaultConfig.DefaultToleranceList,
						this.settingsDb.eqList,false);
				 
				  measTypesForm.TopLevel = false;
				  this.settingsPanel.Controls.Add(measTypesForm);
				  
				  // Fifteen positional values seed the page, and their order must match the
				  // PropertiesForm constructor. SaveSettings reads each of them back through named
				  // properties.
				  propertiesForm = new PropertiesForm(
					  this.settingsDb.autoInsert, 
					  this.settingsDb.autoAnalyze, 
					  this.settingsDb.showDimToolTip,
					  this.settingsDb.zoom2Select,
					  this.settingsDb.showLimitMsgs,
					  this.settingsDb.allowReselectTreeView,
					  this.settingsDb.useDefultNameForFstTemplate,
					  this.settingsDb.customNameFstTemplate,
					  this.settingsDb.balloonDatumTag,
					  this.settingsDb.createOutputInExternalFileDir,
					  this.settingsDb.createOutputInDirAtOriginalLoc,
					  this.settingsDb.outputDirName,
					  this.settingsDb.balloonedDrwPrefix,
					  this.settingsDb.timeWaitingBetweenRevisions,
					  this.settingsDb.useLocations);
				  
				  propertiesForm.TopLevel = false;
				  this.settingsPanel.Controls.Add(propertiesForm);
				  
				  // Gets the default tolerance configuration and the other configurations, both
				  // read back in SaveSettings.
				  tolerancesForm = new DefaultTolerancesForm(settingsDb.defaultToleraceDefaultConfig,settingsDb.otherDefaultTolConfigs);
				  tolerancesForm.TopLevel = false;
				  this.settingsPanel.Controls.Add(tolerancesForm);
				  
				  // Takes no settings, and SaveSettings reads nothing back from this page.
				  pdfForm = new EnablePdfForm();
				  pdfForm.TopLevel = false;
				  this.settingsPanel.Controls.Add(pdfForm);
				  
				 		// Gets companysList; SaveSettings reads no value back from this form.
				 		companyPropertiesForm = new CompaniesCustomPropertiesForm(settingsDb.companysList);
				  		companyPropertiesForm.TopLevel = false;
				  		this.settingsPanel.Controls.Add(companyPropertiesForm);
				  	
				  // The flag passed to the constructor is forwarded here. Of this page's values,
				  // SaveSettings reads back only BalloonType.
				  balloonForm = new BalloonPropForm(this.settingsDb.balloonType, c, this.settingsDb.balloonTextFormat);
				  balloonForm.TopLevel = false;
				  this.settingsPanel.Controls.Add(balloonForm);
				  
				}
			  
					/// <summary>
					/// Close w/o saving setting when cancel is pressed
					/// </summary>
					/// <param name="c">-</param>
					/// <param name="e">-</param>
				private void OnCancelClick(object c, EventArgs e)
				{
				  // Setting DialogResult before Close makes ShowDialog return Cancel to the
				  // caller.
				  this.DialogResult = DialogResult.Cancel;
				  this.Close();
				}
			  
					/// <summary>
					/// Save setting when ok is pressed and form has a valid format
					/// </summary>
					/// <param name="c">-</param>
					/// <param name="e">-</param>
				private void OnOkClick(object c, EventArgs e)
				{
				  // Only the active page is validated, because leaving any other page already
				  // required it to pass in OnPageSelecting. On an error the message is shown and
				  // the dialog stays open.
				  string i = string.Empty;
				  if(TryGetSaveError(ref i))
					{
					  MessageBox.Show(i);
				  }
				  else
					{
					  // If SaveSettings throws, DialogResult is never set and Close is not
					  // reached.
					  this.SaveSettings();
					  this.DialogResult = DialogResult.OK;
					  this.Close();
				  }
			  
			  
				}
			  
				/// <summary>
				/// Check if all format is right for the currently displayed form
				/// </summary>
				/// <param name="c">Error messgage as result</param>
				/// <returns>true if format is invalid</returns>
				private bool TryGetSaveError(ref string c) {
				  // Returns true and sets c to a localized message when the active page fails its
				  // check. Only three pages have checks; every other page returns false and leaves
				  // c unchanged.
				  switch(this.activePage)
				  {
					case SettingsPage.EquiptmentValList:
					   // The bool returned by TrySave is taken as the validity of the equipment
					   // page.
					   if(!equipmentForm.TrySave())
					   {
						c = SettingsDB.Resources.GetString(StringResolver.DecodeString(-1831828379), IGManager.Culture);
						return true;
					   }
					   return false;

				   case SettingsPage.MeasTypes:

					   if( !measTypesForm.AreAllRowsValid())
					   {
						c = SettingsDB.Resources.GetString(StringResolver.DecodeString(-1831828462), IGManager.Culture);
						return true;
					   }
					   return false;

				  case SettingsPage.DefaultTolerances:
					   if (!tolerancesForm.CheckValid()){
							c = SettingsDB.Resources.GetString(StringResolver.DecodeString(-1831828356), IGManager.Culture);
							return true;
						}
						return false;
				 
				  default:
						return false;
				  }
				  
				}
			  
			  
			  
				/// <summary>
				/// Hides all nine page forms, so that after OnPageSelected shows one, exactly one
				/// is visible.
				/// </summary>
				private void HideSettingForms() {
				  
				  this.docTemplateForm.Hide();
				  this.equipmentForm.Hide();
				  this.projHomeDirForm.Hide();
				  this.measTypesForm.Hide();
				  this.propertiesForm.Hide();
				  this.tolerancesForm.Hide();
				  this.pdfForm.Hide();
				  this.companyPropertiesForm.Hide();
				  this.balloonForm.Hide();
				    
				}
			  
				private void OnPageSelected(object c, TreeViewEventArgs e)
				{
				  // Reset first, so a node text that matches no stored name leaves a page state
				  // with no validation.
				  this.activePage = SettingsPage.DataMeas;
				  string i = this.pageTreeView.SelectedNode.Text;
				  // Hiding before the lookup means a node matching no name leaves the panel empty.
				  this.HideSettingForms();
				  if (i.Equals(docTemplatePageName))
				  {
					docTemplateForm.Show();
					// Fill is set after Show, so the page is sized to the scrollable settings
					// panel.
					docTemplateForm.Dock = DockStyle.Fill;
					// This value drives TryGetSaveError when the user next leaves the page or
					// presses OK.
					activePage = SettingsPage.DocTemplate;
					return;
				  }
				  if(i.Equals(equipmentPageName))
				  { 
					equipmentForm.Show();
					equipmentForm.Dock = DockStyle.Fill;
					activePage = SettingsPage.EquiptmentValList;
					return;
				  }
				  if(i.Equals(directoriesPageName)){
					this.projHomeDirForm.Show();
					this.projHomeDirForm.Dock = DockStyle.Fill;
					activePage = SettingsPage.Directories;
					return;
				  }
				  if(i.Equals(measTypesPageName))
				  { 
					// The lists are reloaded from settingsDb on every visit, using two overloads.
					// They therefore reflect saved settings, not unsaved edits on the tolerances
					// or equipment pages.
					this.measTypesForm.SetDefaultTolerances(this.settingsDb.defaultToleraceDefaultConfig.DefaultToleranceList);
					this.measTypesForm.SetDefaultTolerances(this.settingsDb.eqList);
					this.measTypesForm.Show();
					measTypesForm.Dock = DockStyle.Fill;
					activePage = SettingsPage.MeasTypes;
					return;
				  }
				  if(i.Equals(propertiesPageName))
				  { 
						this.propertiesForm.Show();
					this.propertiesForm.Dock = DockStyle.Fill;
					// The properties page maps to SettingsPage.UserPremissions.
					activePage = SettingsPage.UserPremissions;
					return;
				  }
				   if (i.Equals(tolerancesPageName))
				  { 
					this.tolerancesForm.Show();
					this.tolerancesForm.Dock = DockStyle.Fill;
					this.activePage = SettingsPage.DefaultTolerances;
					return;
				  }
				  if (i.Equals(pdfPageName)) {
					this.pdfForm.Show();
					this.pdfForm.Dock = DockStyle.Fill;
					this.activePage = SettingsPage.Pdf;
					return;
				   }
				   if(i.Equals(companyPropertiesPageName))
				   { 
					 this.companyPropertiesForm.Show();
					 this.companyPropertiesForm.Dock = DockStyle.Fill;
					 activePage = SettingsPage.CompanyCustomPropert;
					 return;
				   }
				   if (i.Equals(balloonPageName))
				   {
					   this.balloonForm.Show();
					   this.balloonForm.Dock = DockStyle.Fill;
					   // No return is needed, since this is the last test.
					   this.activePage = SettingsPage.Ballon;
				   }
				}
			  
				/// <summary>
				/// Runs on BeforeSelect while activePage still names the page being left. For
				/// example, with invalid rows on the tolerances page, clicking another node shows
				/// the message and cancels the move, so the user stays until the data is fixed.
				/// </summary>
				private void OnPageSelecting(object c, TreeViewCancelEventArgs e) {
				  
				  string i = string.Empty;
				  if(this.TryGetSaveError(ref i))
					{
					  MessageBox.Show(i);
					  e.Cancel = true;
				  }
			  
				}
			  
				/// <summary>
				/// Save the setting to the database
				/// </summary>
				private void SaveSettings() {
				  // Reads from every page form, visited or not, since AddForms created all of them
				  // from the current settings.
				  this.settingsDb.projectHomeDirectory = this.projHomeDirForm.ProjectHomeDirctory;
				  this.settingsDb.docTemplatePath = this.docTemplateForm.DocTemplatePath;
				  
				  
				  this.settingsDb.eqList = this.equipmentForm.GetEquipmentValues();
				  this.settingsDb.autoAnalyze = this.propertiesForm.AutoAnalyze;
				  this.settingsDb.autoInsert = this.propertiesForm.AutoInsert;
				  this.settingsDb.showDimToolTip = this.propertiesForm.ShowDimToolTip;
				  this.settingsDb.zoom2Select = this.propertiesForm.Zoom2Select;
				  this.settingsDb.showLimitMsgs = this.propertiesForm.ShowLimitMsgs;

				  this.settingsDb.balloonType = this.balloonForm.BalloonType;

				  this.settingsDb.allowReselectTreeView = this.propertiesForm.ActivateItemReselection;
				  this.settingsDb.useDefultNameForFstTemplate = this.propertiesForm.UseDefaultFstTemplateName;
				  this.settingsDb.customNameFstTemplate = this.propertiesForm.CustomFstTemplateName;

					this.settingsDb.createOutputInDirAtOriginalLoc = this.propertiesForm.ProduceOutputIntoDirInOriginalDrwLocation;
					this.settingsDb.createOutputInExternalFileDir = this.propertiesForm.ProduceOutputIntoExternalFileDir;
					this.settingsDb.outputDirName = this.propertiesForm.OutputDirName;
					this.settingsDb.balloonedDrwPrefix = this.propertiesForm.BalloonedDrawingPrefix;
					this.settingsDb.balloonDatumTag = this.propertiesForm.AutoBalloonDatumTags;
					this.settingsDb.timeWaitingBetweenRevisions = this.propertiesForm.TimeToWaitBetweenRevision;
            	this.settingsDb.useLocations = this.propertiesForm.UseLocations;

				  // The list is cleared and refilled in place from the static
				  // MeasTypeListsForm.measurmentList, not from the measTypesForm instance.
				  this.settingsDb.measlist.Clear();

				  
				  foreach (MeasurmentTypeDefintion item in MeasTypeListsForm.measurmentList)
				  {
					// Each entry is cast to MeasurmentDefinitionObject before it is added.
					this.settingsDb.measlist.Add((MeasurmentDefinitionObject)item);
				  }
			  
				  //Save default tolerances
				  this.settingsDb.defaultToleraceDefaultConfig = this.tolerancesForm.DefaultConfiguration;
				  this.settingsDb.otherDefaultTolConfigs = this.tolerancesForm.OtherConfigurations;

				  
				  // The file path is plain string concatenation with no separator added, so
				  // ProgramLocation and SetFile together must form a valid path.
				  this.settingsDb.SaveSettingToFile(IGManager.ProgramLocation + TelmeNix.Properties.Settings.Default.SetFile);
				  
				  
				}
			
		  

	
	}
	
	
	
	
}
