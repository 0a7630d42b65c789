/*
 * Hosts the workspace's side menu: a header with the project name, revision and version pickers,
 * project and revision menus, a panel that switches between the template, reports and history
 * views and a checkable measurement tree, and an info panel below that shows a detail control.
 * Most actions are not handled here. The control raises an event, takes the object the subscriber
 * returns (a template, report, tree data or detail control) and passes it to the matching child
 * view or to the info panel. A host calls LoadProject to fill the revision list and ClearProject
 * to reset it, and reads the current revision, version, measurement and report through properties.
 * Private flags shared by the combo box and tree handlers separate selections made by code from
 * selections made by the user, so filling the lists or syncing the tree does not raise the outward
 * change events a second time.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelmeNix.Controls
{
    /// <summary>
    /// this class is representing the main menu that is placed on the 
    /// top-left side of the workspace. it holds a tabbed structure, filled with edit-related 
    /// controls on the top part of the menu, plus information display controls within its bottom part..
    /// </summary>
    public class MainMenu : UserControl
    {
        /// <summary>
        /// Builds the child controls first, because every later step touches them. It then replaces
        /// their captions with culture-specific strings, subscribes to the template, reports and
        /// history views, and clears the selection flags before any combo box event can fire.
        /// ShowView is called with an empty name, ArrangeView applies the limited or full layout,
        /// and updateInfo is kept for the update dialog.
        /// </summary>
        public MainMenu(bool limited, int reportMod, Data_objects.UpdateInfo updateInfo)
        {
            InitializeComponent();
            updateInformation = updateInfo;

            // Each caption is looked up by key in IGManager.Strings for IGManager.Culture, so
            // these texts replace the designer texts set in InitializeComponent.
            projectSplitButton.Text = IGManager.Strings.GetString(az.un(-501131190), IGManager.Culture);
            projectFilesMenuItem.Text = IGManager.Strings.GetString(az.un(-501131184), IGManager.Culture);
            externalFilesMenuItem.Text = IGManager.Strings.GetString(az.un(-501131166), IGManager.Culture);
            settingsMenuItem.Text = IGManager.Strings.GetString(az.un(-501131146), IGManager.Culture);
            printMenuItem.Text = IGManager.Strings.GetString(az.un(-501131257), IGManager.Culture);
            printDrawingMenuItem.Text = IGManager.Strings.GetString(az.un(-501131223), IGManager.Culture);
            printPdfMenuItem.Text = IGManager.Strings.GetString(az.un(-501131203), IGManager.Culture);
            printDrwMenuItem.Text = IGManager.Strings.GetString(az.un(-501131323), IGManager.Culture);
            revisionSplitButton.Text = IGManager.Strings.GetString(az.un(-501131283), IGManager.Culture);
            newRevisionMenuItem.Text = IGManager.Strings.GetString(az.un(-501131265), IGManager.Culture);
            newRevisionWithDrawingMenuItem.Text = IGManager.Strings.GetString(az.un(-501131389), IGManager.Culture);
            versionLabel.Text = IGManager.Strings.GetString(az.un(-501131350), IGManager.Culture);
            revisionLabel.Text = IGManager.Strings.GetString(az.un(-501131333), IGManager.Culture);
            templateButton.Text = IGManager.Strings.GetString(az.un(-501131441), IGManager.Culture);
            reportsButton.Text = IGManager.Strings.GetString(az.un(-501131435), IGManager.Culture);
            limitedLabel.Text = IGManager.Strings.GetString(az.un(-501131398), IGManager.Culture);
            supportRichTextBox.Text = IGManager.Strings.GetString(az.un(-501131516), IGManager.Culture);
            updateButton.Text = IGManager.Strings.GetString(az.un(-501131477), IGManager.Culture);
            historyButton.Text = IGManager.Strings.GetString(az.un(-501131457), IGManager.Culture);

            // The subscriptions are made once, here. From then on the child views raise these
            // events and MainMenu relays them outward.
            InitTemplateViewEvents();
            InitReportsViewEvents();
            InitHistoryViewEvents();

            // All six flags start false, so the first combo box and tree events count as normal
            // actions. LoadProject and ClearProject reset them the same way.
            selectedByUser = false;
            selectedByCode = false;
            revisionSetByCode = false;
            versionSetByRevision = false;
            revisionArrived = false;
            dropVersionList = false;

            ShowView(string.Empty);
            ArrangeView(limited, reportMod);

            // The designer creates this button disabled, and updateExist is read only here, so its
            // state does not change after construction within this class.
            updateButton.Enabled = updateInfo.updateExist;
        }

        /// <summary>
        /// get the current visible MeasurementId , according to the visible child control form the tree options of the Main_menu
        /// (and not all of its content).
        /// </summary>
        public int CurrentMeasurementId
        {
            get
            {
                // The template view has priority: if it is visible, its id is returned even when
                // the reports view is also visible. Otherwise the reports view's measurement
                // number is used, and -1 means neither view is visible, for example while the
                // history view is showing.
                if (templateView.Visible)
                {
                    return templateView.CurrentMeasurementId;
                }

                return reportsView.Visible ? reportsView.CurrentMeasurmentNumber : -1;
            }
        }

        /// <summary>
        /// Always read from the template view, whether or not it is the visible view, unlike
        /// CurrentMeasurementId.
        /// </summary>
        public int CurrentMeasurementIndex => templateView.CurrentMeasurementIndex;

        /// <summary>
        /// Passes straight through to the reports view in both directions. SetCurrentReport does
        /// the same as the setter.
        /// </summary>
        public int CurrentReportNumber
        {
            get
            {
                return reportsView.CurrentReportNumber;
            }
            set
            {
                reportsView.CurrentReportNumber = value;
            }
        }

        /// <summary>
        /// Empty when no revision is selected (SelectedIndex -1). Otherwise this is the trimmed
        /// text of the selected item, which is a drwRevName taken from projectsData.
        /// </summary>
        public string CurrentDrawingRevision => revisionComboBox.SelectedIndex < 0
            ? string.Empty : revisionComboBox.Text.Trim();

        /// <summary>
        /// -1 means no version is selected. Otherwise the text is parsed back to an int. The items
        /// are numbers added by FillRevisions, by the revision handler or by
        /// newRevisionMenuItem_Click, so the text is numeric. Example: with items 1, 2, 3 and index
        /// 2 selected, the result is 3.
        /// </summary>
        public int CurrentVersion => versionComboBox.SelectedIndex < 0
            ? -1 : System.Convert.ToInt32(versionComboBox.Text.Trim());

        /// <summary>
        /// Write-only. Disabling Panel1 disables the header, filters, menus and views together,
        /// while the info panel in Panel2 stays usable.
        /// </summary>
        public bool TopEnable
        {
            set
            {
                mainSplitContainer.Panel1.Enabled = value;
            }
        }

        /// <summary>
        /// Read from the history view regardless of which view is visible.
        /// </summary>
        public int CurrentBalloonInHistoryView => historyView.CurrentBalloonNumber;

        /// <summary>
        /// In limited mode this uses image 0 of logoImageList, shows limitedLabel and the support
        /// area, and gives row 2 of mainTableLayoutPanel 80 pixels. Otherwise it uses image 1 and
        /// sets that row to 0, which collapses it. The reports button and its separator appear only
        /// for reportMode 1; any other value hides them.
        /// </summary>
        internal void ArrangeView(bool limited, int reportMode)
        {
            logoPictureBox.Image = logoImageList.Images[limited ? 0 : 1];
            limitedLabel.Visible = limited;
            supportTableLayoutPanel.Visible = limited;

            mainTableLayoutPanel.RowStyles[2].Height = limited ? 80 : 0;

            reportsButton.Visible = reportMode == 1;
            reportsSeparator.Visible = reportMode == 1;
        }

       /// <summary>
       /// make the Tree-View controls visible or not.
       /// </summary>
        internal void ClearProject()
        {
            //Dispose of all files controls
            infoPanel.Controls.Clear();

            // Requires LoadProject to have run once, because projectsData starts null. The list is
            // emptied in place, so a list that a caller passed to LoadProject is cleared as well.
            projectName = string.Empty;
            projectsData.Clear();
            //clear the product option
            revisionComboBox.Items.Clear();
            // Clearing both lists leaves no selection, so CurrentDrawingRevision then returns
            // empty and CurrentVersion returns -1.
            versionComboBox.Items.Clear();

            //review related
            templateView.Clear();
            reportsView.Clear();
            historyView.Clear();
            // -1 is the "nothing saved" marker read by viewToggleButton_Click, so a splitter
            // distance saved for the closed project is never restored.
            savedSplitterDistance = -1;
            ShowView(string.Empty);

            // The flags are reset after the lists are emptied, so values left from the closed
            // project cannot suppress or redirect the events of the next LoadProject.
            selectedByUser = false;
            selectedByCode = false;
            revisionSetByCode = false;
            versionSetByRevision = false;
            revisionArrived = false;
            dropVersionList = false;
        }

        /// <summary>
        /// add to the file format all of the updated project's related files.
        /// </summary>
        /// <param name="name"> the 'name' parameter presents The (upper project pane) drawing selection. (the deafult selection is the last (/bottom one)).</param>
        /// <param name="data"> list of the current (product) drawings (revisions)</param>
        /// <param name="revision">the 'revision' parameter presents the selected measurment provided by the SW sessions.</param>
        /// <param name="version">the 'version' parameter presents a specific version (revision number) for the situation in which there more tahn one version in drw file (the default value is the formers in the system);'</param>
         internal void LoadProject(string name, System.Collections.Generic.SortedList<int,projData> data, string revision, int version)
        {
            //User select events invokes several activities: tehrefore we dont wat then to accure..
            selectedByUser = false;
            selectedByCode = false;
            revisionSetByCode = false;
            versionSetByRevision = false;
            revisionArrived = false;
            dropVersionList = false;

            // Order matters here. The name, data and views are set up first, and FillRevisions
            // runs last, because the selection it makes can reach the version handler, which reads
            // projectsData and reloads templateView.
            projectName = name;
            projectNameLabel.Text = name;

            // A null list is replaced by an empty one, so FillRevisions and the revision handler
            // can loop over projectsData without a null check. A non-null list is stored by
            // reference.
            if (data == null)
            {
                projectsData = new System.Collections.Generic.SortedList<int, projData>();
            }
            else
            {
                projectsData = data;
            }
            //Review
            templateView.Clear();
            // The template view is cleared, loaded and made the visible view, while the reports
            // and history views are only cleared. ShowView also hides every other child of
            // viewsPanel whose name differs, which includes the tree panel.
            templateView.LoadView();
            reportsView.Clear();
            historyView.Clear();
            ShowView(templateView.Name);
            savedSplitterDistance = -1;
            //Dispose of all files controls
            infoPanel.Controls.Clear();
            //inform the MainHeader about the combo-Box Selection
            FillRevisions(revision, version);
        }

        /// <summary>
        /// Rebuilds both combo boxes from projectsData in key order. When a revision and a version
        /// are given, only the matching revision's versions are listed and both are selected under
        /// revisionSetByCode, so no CurrentRevisionChanged is raised. Otherwise the last revision
        /// is selected with revisionArrived set. The revision handler then lists its versions and
        /// selects the last one, and that selection reaches the version handler, which does raise
        /// CurrentRevisionChanged.
        /// </summary>
        private void FillRevisions(string revision, int version)
        {

            revisionComboBox.Items.Clear();
            versionComboBox.Items.Clear();
            for (int index = 0; index < projectsData.Keys.Count; index++)
            {
                int key = projectsData.Keys[index];
                string revisionName = projectsData[key].drwRevName;
                revisionComboBox.Items.Add(revisionName);

                // Versions are listed here only when both a revision and a version were supplied.
                // A null revision or a version of -1 leaves the version list empty, and the
                // revision handler fills it later.
                if (revision != null && version != -1)
                {
                    if (revisionName.Equals(revision))
                    {
                        // count is the number of entries in ver_reportAmount, and the items are 1
                        // to count. Example: three entries add 1, 2 and 3.
                        for (int count = projectsData[key].ver_reportAmount.Count, number = 1; number < count + 1; number++)
                        {
                            versionComboBox.Items.Add(number);
                        }
                    }
                }
            }

            if (revision != null && version != -1)
            {
                // This flag makes the revision handler return at once. It stays set until the
                // version handler clears it on the selection below, so neither handler raises
                // CurrentRevisionChanged. Example: with revisions A and B, asking for B with
                // version 2 selects index 1 in both lists when B has at least two versions.
                revisionSetByCode = true;
                int selected = revisionComboBox.Items.IndexOf(revision);
                revisionComboBox.SelectedIndex = selected;

                // IndexOf compares boxed ints, so version must equal one of the numbers added
                // above.
                selected = versionComboBox.Items.IndexOf(version);
                versionComboBox.SelectedIndex = selected;
            }
            else
            {
                // Marks this selection as coming from loading, so the revision handler picks the
                // last version itself instead of opening the version list for the user.
                revisionArrived = true;
                revisionComboBox.SelectedIndex = revisionComboBox.Items.Count - 1;
            }
        }

        /// <summary>
        /// ImageIndex flips between 0 and 1 (1 - 0 = 1, 1 - 1 = 0) and also serves as the state. At
        /// 1, the main splitter moves up to the header height and is locked, and the filter, menu
        /// and views pane is collapsed, so the info area gets the space. Going back shows that pane
        /// again, unlocks the splitter and restores the distance saved on entry.
        /// </summary>
        private void viewToggleButton_Click(object sender, System.EventArgs e)
        {
            //Indicate by the small image in the upper state that you are with a double view or you are with a one view
            viewToggleButton.ImageIndex = 1 - viewToggleButton.ImageIndex;

            if (viewToggleButton.ImageIndex == 1)
            {
                //Activate type of the views: (Double)
                savedSplitterDistance = mainSplitContainer.SplitterDistance;
                // topSplitContainer.Panel1 holds only the project name bar, so the upper pane
                // shrinks to that bar.
                mainSplitContainer.SplitterDistance = topSplitContainer.Panel1.Height;
                mainSplitContainer.IsSplitterFixed = true;
                topSplitContainer.Panel2Collapsed = true;
            }
            else
            {
                //Activate type of the views: (Single)
                topSplitContainer.Panel2Collapsed = false;
                mainSplitContainer.IsSplitterFixed = false;
                // Restores the distance saved when the double layout was entered, if one is saved.
                if (savedSplitterDistance != -1)
                {
                    mainSplitContainer.SplitterDistance = savedSplitterDistance;
                }
                // Resetting to -1 marks the saved distance as used, so a later switch back cannot
                // restore it twice.
                savedSplitterDistance = -1;
            }
        }

        /// <summary>
        /// Same flip as the view toggle: index 0 shows the info panel and 1 hides it. The header
        /// holding the button stays visible, so the panel can be reopened.
        /// </summary>
        private void infoToggleButton_Click(object sender, System.EventArgs e)
        {
            infoToggleButton.ImageIndex = 1 - infoToggleButton.ImageIndex;

            infoPanel.Visible = infoToggleButton.ImageIndex == 0;
        }

        /// <summary>
        /// The current children are removed and disposed before the new control is added, so a
        /// control that has been replaced must not be shown again. Passing null only empties the
        /// panel. Most relay handlers send the control returned by a subscriber here.
        /// </summary>
        internal void ShowInfoControl(Control control)
        {
            foreach (Control existing in infoPanel.Controls)
            {
                infoPanel.Controls.Remove(existing);
                existing.Dispose();
            }

            if (control == null)
            {
                return;
            }

            infoPanel.Controls.Add(control);

            // Docking is set after the control is added, so it fills the panel whatever size it
            // was created with.
            control.Dock = DockStyle.Fill;

        }

        /// <summary>
        /// this event is raised when the user selects to view the project's external files.
        /// as it is an optional feature, it may not be handled. this event is implemented according
        /// to a demand, and means this form is not responsible for the knowledge of the indicated files.
        /// </summary>
        public event EventHandler ExternalFilesClicked;
        /// <summary>
        /// With no subscriber, the click does nothing.
        /// </summary>
        private void OnExternalFilesClicked(object sender, System.EventArgs e)
        {
            if (ExternalFilesClicked != null)
            {
                ExternalFilesClicked(sender, e);
            }
        }

        private void externalFilesMenuItem_Click(object sender, System.EventArgs e)
        {
            OnExternalFilesClicked(sender, e);
        }

        /// <summary>
        /// this event is raised when the user requests to operate on another drawing revision.
        /// after this event is invoked, this form updated its indications and the choice of actions according the the chosen drawing file. (in addition to this it rise the CurrentRevisionChanged event.
        /// this event must be handled for a proper behaviour.
        /// </summary>
        public event GeneralEventHandler CurrentRevisionChanged;
        /// <summary>
        /// Returns null when nothing is subscribed. With several subscribers, the delegate returns
        /// the value of the last one called. versionComboBox_SelectedIndexChanged indexes this
        /// result as an array, so a subscriber is required there.
        /// </summary>
        private object OnCurrentRevisionChanged(object sender)
        {
            return CurrentRevisionChanged == null ? null : CurrentRevisionChanged(sender);
        }

        /// <summary>
        /// this event is risen when the user requests to enter the setings menu.
        /// this form also displays the 'Setting' option as active, to show the user she is in the active mode:(where the internal options and views are invollked)
        /// </summary>
        public event EventHandler ProjectSetting_Clicked;
        private void OnProjectSettingClicked(object sender, System.EventArgs e)
        {
            ProjectSetting_Clicked?.Invoke(sender, e);
        }

        private void settingsMenuItem_Click(object sender, System.EventArgs e)
        {
            OnProjectSettingClicked(sender, e);
        }

        /// <summary>
        /// this event occurs when the user request to form a printing operation.
        /// </summary>
        public event EventHandler PrintProject_Clicked;
        private void OnPrintProjectClicked(object sender, System.EventArgs e)
        {
            PrintProject_Clicked?.Invoke(sender, e);
        }
        private void printMenuItem_Click(object sender, System.EventArgs e)
        {
            // Passes this rather than the menu item as sender. The same handler is attached to
            // templateView.PrintWasClicked, so both routes raise PrintProject_Clicked with
            // MainMenu as the sender.
            OnPrintProjectClicked(this, e);
        }

        private void printDrwMenuItem_Click(object sender, System.EventArgs e)
        {
            // Also attached to templateView.BalloonItWasClicked, so that view's request always
            // asks for the DRW format.
            OnPrintDrawingWithBallons(this, FileFormat.DRW);
        }

        /// <summary>
        /// this event occurs when the user request to form a document with for the drawing with the ballons in it.
        /// </summary>
        public event ProduceDocumentEventArgs PrintDrawingWithBallons;

        /// <summary>
        /// The handler receives a format instead of EventArgs: Pdf from the PDF item, and DRW from
        /// the DRW item and from the template view.
        /// </summary>
        private void OnPrintDrawingWithBallons(object sender, FileFormat format)
        {
            PrintDrawingWithBallons?.Invoke(sender, format);
        }

        private void printPdfMenuItem_Click(object sender, System.EventArgs e)
        {
            OnPrintDrawingWithBallons(this, FileFormat.Pdf);
        }

        /// <summary>
        /// shows the view with the given name and hides all the other views.
        /// </summary>
        /// <param name="viewName">'viewName' parameter presents the chocen view</param>
        private void ShowView(string viewName)
        {
            // Walks every child of viewsPanel, which holds the template, reports and history views
            // and the measurement tree panel. Each child whose name differs is undocked and
            // hidden, and the match, if any, is docked to fill and shown. A name that matches no
            // child therefore leaves all of them hidden.
            Control chosen = null;
            foreach (Control view in viewsPanel.Controls)
            {
                if (view.Name.Equals(viewName))
                {
                    chosen = view;
                }
                else
                {
                    view.Dock = DockStyle.None;
                    view.Visible = false;

                }
            }

            if (chosen != null)
            {
                chosen.Dock = DockStyle.Fill;
                chosen.Visible = true;
            }
        }

        /// <summary>
        /// this event occurs when the user has decided to  update the dimension dialog with a dimension to disconnect.
        /// the operation has been carried and was aproccepted.
        /// this event must be handled to inform the drawing on the ballon-reference.
        /// </summary>
        public event DisconnectedDimensionEventHandler OkButtonInDisconnectedDim_Click;
        /// <summary>
        /// Raised by treeApplyButton_Click with the list of checked leaf names as data. The
        /// returned object is cast to j and loaded into the template view.
        /// </summary>
        private object OnOkButtonInDisconnectedDimClick(object sender, string revision, int version, object data)
        {
            return OkButtonInDisconnectedDim_Click == null ? null : OkButtonInDisconnectedDim_Click(sender, revision, version, data);
        }

        /// <summary>
        /// this event occurs when the user selects to disconnect a gloabl dimenison, which is linked to the current object.
        /// </summary>
        public event DisconnectedDimensionEventHandler DisconnectDim_Selected;
        /// <summary>
        /// Raised from measurementsTreeView_AfterSelect for level-3 nodes only. data is an object[]
        /// holding the node name and whether the user made the selection, and the return value must
        /// be a Control or null, which is then shown in the info panel.
        /// </summary>
        private object OnDisconnectDimSelected(object sender, string revision, int version, object data)
        {
            return DisconnectDim_Selected == null ? null : DisconnectDim_Selected(sender, revision, version, data);
        }

        /// <summary>
        /// this event occurs when the user is notified about the need for a disconnected dimension item, and is then leads to clicking the matching button.
        /// </summary>
        public event DisconnectedDimensionEventHandler DisconnectSWDimButton_Clicked;
        /// <summary>
        /// Raised by templateView_AddMultiClicked with null data. The subscriber returns the tree
        /// entries as a SortedList&lt;string, object[]&gt;, or null for an empty tree.
        /// </summary>
        private object OnDisconnectSWDimButtonClicked(object sender, string revision, int version, object data)
        {
            return DisconnectSWDimButton_Clicked == null ? null : DisconnectSWDimButton_Clicked(sender, revision, version, data);
        }

        /// <summary>
        /// The checks are not applied. HideTreeView also empties the info panel before
        /// templateView.anx(false) runs.
        /// </summary>
        private void treeCancelButton_Click(object sender, System.EventArgs e)
        {
            HideTreeView();
            templateView.anx(false);
        }

        /// <summary>
        /// Sends the names of the checked leaves, together with the current revision and version,
        /// then hides the tree and loads into the template view whatever template the subscriber
        /// returns. With no subscriber, null is passed to anz.
        /// </summary>
        private void treeApplyButton_Click(object sender, System.EventArgs e)
        {
            System.Collections.Generic.List<string> names = GetCheckedMeasurementNames();
            j template = (j)OnOkButtonInDisconnectedDimClick(this, CurrentDrawingRevision, CurrentVersion, names);
            HideTreeView();
            templateView.anz(template);
        }

        /// <summary>
        /// Same test as IsTreeViewVisible.
        /// </summary>
        internal bool IsTreeViewShown()
        {
            return treeTableLayoutPanel.Visible;
        }

        /// <summary>
        /// get the current selected node in the tree view.
        /// </summary>
        /// <returns></returns>
        internal string GetSelectedNodeName()
        {
            // Requires a selected node. With none, SelectedNode is null and this throws.
            return measurementsTreeView.SelectedNode.Name;
        }

        /// <summary>
        /// Starts at each root and collects checked nodes at exactly the given level. Levels count
        /// from 0 at the roots, so level 3 is the leaf level that AddTreeNode builds.
        /// </summary>
        private System.Collections.Generic.List<TreeNode> GetCheckedNodes(int level)
        {
            System.Collections.Generic.List<TreeNode> nodes = new System.Collections.Generic.List<TreeNode>();

            foreach (TreeNode node in measurementsTreeView.Nodes)
            {
                CollectCheckedNodes(node, level, ref nodes);
            }

            return nodes;
        }

        /// <summary>
        /// used to gather all user defined name list (by the tree view presentation.)
        /// </summary>
        /// <returns></returns>
        private System.Collections.Generic.List<string> GetCheckedMeasurementNames()
        {
            System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
            // 3 is the leaf level (root 0, group 1, subgroup 2). A leaf's Name is the key passed
            // to AddTreeNode, so the list holds measurement keys.
            foreach (TreeNode node in GetCheckedNodes(3))
            {
                names.Add(node.Name);
            }

            return names;

        }

        /// <summary>
        /// Depth-first. A node at the target level is added only when it is checked, and it is
        /// never descended into. A node above that level is descended into whether or not it is
        /// checked. Example: an unchecked subgroup with two checked leaves still yields both
        /// leaves.
        /// </summary>
        private void CollectCheckedNodes(TreeNode node, int level, ref System.Collections.Generic.List<TreeNode> nodes)
        {
            if (node.Level == level && node.Checked)
            {
                nodes.Add(node);
                return;
            }

            if (node.Level != level)
            {
                foreach (TreeNode child in node.Nodes)
                {
                    CollectCheckedNodes(child, level, ref nodes);
                }
            }
        }

        /// <summary>
        /// values must be laid out as [0] a boxed int root index, [1] the group, [2] the subgroup,
        /// [3] the caption and [4] a boxed double value. The casts happen before the try block, so
        /// wrong types throw to the caller. The entry becomes a leaf under root, then group, then
        /// subgroup, and the leaf is keyed by key.
        /// </summary>
        private void AddTreeNode(string key, object[] values)
        {
            int rootIndex = (int)values[0];
            string group = values[1].ToString();
            string subGroup = values[2].ToString();
            string caption = values[3].ToString();
            double value = (double)values[4];

            // The leaf text is the caption followed by the value between two fixed strings. Its
            // Name stays the key, which is what GetCheckedMeasurementNames and the AfterSelect
            // handler read.
            string text = caption + az.un(-501131580) + value + az.un(-501131555);

            TreeNode root;
            // Errors while finding the root or adding nodes are swallowed. An entry whose root
            // index is outside the four roots added by templateView_AddMultiClicked is therefore
            // skipped without notice.
            try
            {
                root = measurementsTreeView.Nodes[rootIndex];

                // Three cases. A missing group creates the group, subgroup and leaf in one chain.
                // An existing group without the subgroup creates the subgroup and leaf. When both
                // exist, only the leaf is added. Group and subgroup nodes are keyed by their own
                // text.
                if (root.Nodes.ContainsKey(group) == false)
                {
                    root.Nodes.Add(group, group).Nodes.Add(subGroup, subGroup).Nodes.Add(key, text);
                }
                else
                {
                    if (root.Nodes[group].Nodes.ContainsKey(subGroup) == false)
                    {
                        root.Nodes[group].Nodes.Add(subGroup, subGroup).Nodes.Add(key, text);
                    }
                    else
                    {
                        root.Nodes[group].Nodes[subGroup].Nodes.Add(key, text);
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        // this method will check / uncheck all the child nodes according to their parent
        private void measurementsTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting Checked on a child raises AfterCheck for that child too, so the change
            // cascades through the whole subtree. Checking a root therefore checks every group,
            // subgroup and leaf under it.
            bool isChecked = e.Node.Checked;
            foreach (TreeNode child in e.Node.Nodes)
            {
                child.Checked = isChecked;
            }
        }

        /// <summary>
        /// this method is called when the user selectes a tree node.
        /// </summary>
        private void measurementsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Stays null unless a leaf is selected.
            Control o = null;

            if (e.Node.Level == 3)
            {
                // A selection counts as the user's unless SelectTreeNode set selectedByCode just
                // before. The code flag is consumed here, so the next selection is judged afresh.
                // SelectTreeNode later reads selectedByUser to skip the one sync call that follows
                // a user pick.
                selectedByUser = (!selectedByCode); selectedByCode = false;

                object[] args = new object[]
                {
                    e.Node.Name,
                    selectedByUser
                };

                o = (Control)OnDisconnectDimSelected(sender, CurrentDrawingRevision, CurrentVersion, args);
            }

            // Selecting a root, group or subgroup leaves o null, which empties the info panel.
            ShowInfoControl(o);

        }

        /// <summary>
        /// this method draws a tree node with usage of custom colors
        /// </summary>
        private void measurementsTreeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // With OwnerDrawText, only selected nodes are painted here. The node bounds are filled
            // with the system highlight colour and the text is drawn in the highlight text colour,
            // using the node's font or, when the node has none, the tree's font. The text
            // rectangle is 10 pixels wider than the bounds. Other nodes use default drawing.
            if ((e.State & TreeNodeStates.Selected) != 0)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Node.Bounds);
                Font fnt = e.Node.NodeFont;

                if (fnt == null)
                {
                    fnt = ((TreeView)sender).Font;
                }


                Rectangle r;

                Rectangle linea = e.Bounds;
                r = new Rectangle(linea.X, e.Bounds.Y, e.Bounds.Width + 10, e.Bounds.Height);
                e.Graphics.DrawString(e.Node.Text, fnt, SystemBrushes.HighlightText, r);

            }
            else
            {
                e.DrawDefault = true;
            }
        }

        internal void SelectTreeNode(int rootIndex, string group, string subGroup, string name)
        {
            // Returns without selecting when the tree is hidden or when the last tree selection
            // came from the user. Either way selectedByUser is cleared, so only the single call
            // after a user pick is skipped. The node is found by the same root index, group,
            // subgroup and key that AddTreeNode used.
            if (IsTreeViewVisible() == false || selectedByUser)
            {
                selectedByUser = false;
                return;
            }

            try
            {
                // Set before SelectedNode, so AfterSelect treats the change as code-driven and
                // sends false as the user flag. A missing group or subgroup makes the chained
                // lookup throw, which is caught and leaves the selection unchanged. A missing leaf
                // name gives null, which clears the selection.
                selectedByCode = true;
                TreeNode o = measurementsTreeView.Nodes[rootIndex].Nodes[group].Nodes[subGroup].Nodes[name];
                measurementsTreeView.SelectedNode = o;
            }
            catch (System.Exception) { }

        }

        internal bool IsTreeViewVisible()
        {
            return treeTableLayoutPanel.Visible;
        }

        /// <summary>
        /// Reverses what templateView_AddMultiClicked showed: the tree panel is undocked and
        /// hidden, the info panel is emptied (disposing its control), and menuTableLayoutPanel is
        /// docked and shown. The tree's nodes and check marks stay until the next rebuild.
        /// </summary>
        private void HideTreeView()
        {
            treeTableLayoutPanel.Dock = DockStyle.None;
            treeTableLayoutPanel.Visible = false;
            ShowInfoControl((Control)null);
            menuTableLayoutPanel.Dock = DockStyle.Fill;
            menuTableLayoutPanel.Visible = true;
        }

        /// <summary>
        /// set the visible report to be the ReportView and set the choosen
        /// report number in the combo box to the given value.
        /// </summary>
        /// <param name="reportNumber">assumed to be an existing report (between 1 and  the maximum)</param>
        internal void SetCurrentReport(int reportNumber)
        {
            reportsView.CurrentReportNumber = reportNumber;
        }

        /// <summary>
        /// initialize the report view control buttons.
        /// </summary>
        private void InitReportsViewEvents()
        {
            // Add requests are relayed as ReportAdd, and location and measurement picks fill the
            // info panel with the subscriber's control. The table request only shows a fixed
            // message.
            reportsView.AddReport_WasClicked += new ReportsView.ReportsViewEventHandler(reportsView_AddReportWasClicked);
            reportsView.ShowReportTable_Clicked += new System.EventHandler(reportsView_ShowReportTableClicked);
            reportsView.ReportMeasurement_Chocen += new System.EventHandler(reportsView_ReportMeasurementChocen);
            reportsView.ReportLocation_Chocen += new System.EventHandler(reportsView_ReportLocationChocen);
        }

        public event GeneralEventHandler ReportsView_Clicked;
        private object OnReportsViewClicked(object sender)
        {
            return ReportsView_Clicked == null ? null : ReportsView_Clicked(sender);
        }

        /// <summary>
        /// A subscriber is required. It must return an object[] whose [0] is the report (j) and
        /// whose [1] is a boxed int report number. Both go to reportsView.ame before the reports
        /// view is shown.
        /// </summary>
        private void reportsButton_Click(object sender, System.EventArgs e)
        {
            string viewName = this.reportsView.Name;

            object[] result = (object[])OnReportsViewClicked(this);
            j report = (j)result[0];
            int reportNumber = (int)result[1];

            reportsView.ame(report, reportNumber);
            ShowView(viewName);
        }

        public event ReportsView.ReportsViewEventHandler ReportAdd;
        private object OnReportAdd(object sender, object data)
        {
            return ReportAdd == null ? null : ReportAdd(sender, data);
        }
        /// <summary>
        /// Returns the ReportAdd subscriber's result to the reports view, or null when none is
        /// subscribed.
        /// </summary>
        private object reportsView_AddReportWasClicked(object sender, object data)
        {
            return OnReportAdd(sender, data);
        }

        public event GeneralEventHandler ReportLocation_Chocen;
        private object OnReportLocationChocen(object sender)
        {
            return ReportLocation_Chocen == null ? null : ReportLocation_Chocen(sender);
        }
        private void reportsView_ReportLocationChocen(object sender, System.EventArgs e)
        {
            // The subscriber must return a Control or null, and it replaces the current info
            // control.
            Control control = (Control)OnReportLocationChocen(sender);
            ShowInfoControl(control);
        }

        public event GeneralEventHandler ReportMeasurment_Chocen;
        private object OnReportMeasurmentChocen(object sender)
        {
            return ReportMeasurment_Chocen == null ? null : ReportMeasurment_Chocen(sender);
        }

        private void reportsView_ReportMeasurementChocen(object sender, System.EventArgs e)
        {
            Control control = (Control)OnReportMeasurmentChocen(sender);
            ShowInfoControl(control);
        }

        private void reportsView_ShowReportTableClicked(object sender, System.EventArgs e)
        {
            // Shows a fixed message only; no event is raised for this request.
            MessageBox.Show(az.un(-501131563));
        }

        //--------------------------------------------------
        // events taking place in the general tabs
        //---------------------------------------------------

        /// <summary>
        /// initialize the general tab control buttons.
        /// </summary>
        private void InitTemplateViewEvents()
        {
            // Print and balloon requests reuse the menu item handlers, so from the template view
            // they behave exactly like those items. The other requests are relayed outward, and
            // their results either return to the template view or fill the info panel.
            templateView.AddDimension_Clicked += new MeasurmentEventHandler(templateView_AddDimensionClicked);
            templateView.AddMulti_Clicked += new GeneralEventHandler(templateView_AddMultiClicked);
            templateView.AddStructure_Clicked += new GeneralEventHandler(templateView_AddStructureClicked);
            templateView.DeleteMeasurmentClicked += new MeasurmentEventHandler(templateView_DeleteMeasurmentClicked);
            templateView.GeneralInfoRequested += new EventHandler(templateView_GeneralInfoRequested);
            templateView.MeasurmentWasChocen += new MeasurmentEventHandler(templateView_MeasurmentWasChocen);
            templateView.LocationsCopy += new CopyMeasurmentEventHandler(templateView_LocationsCopy);
            templateView.ReanalyzeStructure += new EventHandler(templateView_ReanalyzeStructure);
            templateView.GeometricListWasChocen += new GeneralEventHandler(templateView_GeometricListWasChocen);
            templateView.PrintWasClicked += new EventHandler(printMenuItem_Click);
            templateView.BalloonItWasClicked += new EventHandler(printDrwMenuItem_Click);
            templateView.ShowCurrentDimensionToolTipInDRW += new EventHandler(templateView_ShowCurrentDimensionToolTipInDRW);
        }

        internal int GetTemplateState()
        {
            return templateView.boi();
        }

        internal System.Collections.Generic.List<j> GetTemplateMeasurements(int value)
        {
            return templateView.bom(value);
        }

        public event MeasurmentEventHandler AddDimension;
        private object OnAddDimension(object sender, object data)
        {
            // Uses this as the sender, so subscribers see MainMenu rather than the template view
            // that raised the request. The returned object goes back to the template view.
            return AddDimension == null ? null : AddDimension(this, data);
        }
        private object templateView_AddDimensionClicked(object sender, object data)
        {
            return OnAddDimension(sender, data);
        }

        public event GeneralEventHandler AddShapeStructure;
        private object OnAddShapeStructure(object sender)
        {
            return AddShapeStructure == null ? null : AddShapeStructure(sender);
        }
        private object templateView_AddStructureClicked(object sender)
        {
            return OnAddShapeStructure(sender);
        }

        public event GeneralEventHandler GeneralInfoRequested;
        private object OnGeneralInfoRequested(object sender)
        {
            return GeneralInfoRequested == null ? null : GeneralInfoRequested(sender);
        }
        private void templateView_GeneralInfoRequested(object sender, System.EventArgs e)
        {
            // The subscriber's Control, or null, replaces the info panel content.
            Control control = (Control)OnGeneralInfoRequested(sender);
            ShowInfoControl(control);
        }

        internal void LoadTemplate(j template)
        {
            // Loads a template supplied by the host into the template view through the same anz
            // call that tree apply and version changes use.
            templateView.anz(template);
        }

        private void templateButton_Click(object sender, System.EventArgs e)
        {
            string viewName = templateView.Name;
            // Only switches the visible view; the template's content is not reloaded.
            ShowView(viewName);
        }

        /// <summary>
        /// Builds the checkable measurement tree. It empties the info panel and asks the subscriber
        /// for the entries of the current revision and version. It then recreates the four
        /// localized roots at indices 0 to 3, which AddTreeNode addresses by index, adds each entry
        /// in key order, expands every node and shows the tree panel. It always returns null to the
        /// template view.
        /// </summary>
        private object templateView_AddMultiClicked(object sender)
        {
            ShowInfoControl((Control)null);

            System.Collections.Generic.SortedList<string, object[]> measurements;
            // The cast requires the subscriber to return a SortedList<string, object[]> or null.
            // Null leaves only the four empty roots.
            measurements = (System.Collections.Generic.SortedList<string, object[]>)OnDisconnectSWDimButtonClicked(this, CurrentDrawingRevision, CurrentVersion, null);

            measurementsTreeView.Nodes.Clear();

            measurementsTreeView.Nodes.Add(IGManager.Strings.GetString(az.un(-501131525), IGManager.Culture));
            measurementsTreeView.Nodes.Add(IGManager.Strings.GetString(az.un(-501131635), IGManager.Culture));
            measurementsTreeView.Nodes.Add(IGManager.Strings.GetString(az.un(-501131620), IGManager.Culture));
            measurementsTreeView.Nodes.Add(IGManager.Strings.GetString(az.un(-501131605), IGManager.Culture));

            if (measurements != null)
            {
                foreach (string key in measurements.Keys.OrderBy(k => k))
                {
                    object[] values = measurements[key];
                    AddTreeNode(key, values);
                }
            }

            measurementsTreeView.ExpandAll();

            // The panel stays until the apply or cancel button runs HideTreeView, or until
            // ShowView hides it as a non-matching child of viewsPanel.
            treeTableLayoutPanel.Dock = DockStyle.Fill;
            treeTableLayoutPanel.Visible = true;

            return null;
        }

        public event MeasurmentEventHandler DeleteMeasurmentFromTemplate;

        private object OnDeleteMeasurmentFromTemplate(object sender, object data)
        {
            return DeleteMeasurmentFromTemplate == null ? null : DeleteMeasurmentFromTemplate(sender, data);
        }

        private object templateView_DeleteMeasurmentClicked(object sender, object data)
        {
            return DeleteMeasurmentFromTemplate(sender, data);
        }

        public event CopyMeasurmentEventHandler LocationCopy;
        private object OnLocationCopy(object sender, int source, int target)
        {
            return LocationCopy == null ? null : LocationCopy(sender, source, target);
        }
        private object templateView_LocationsCopy(object sender, int source, int target)
        {
            // source and target pass through unchanged, and the subscriber's result returns to the
            // template view.
            return OnLocationCopy(sender, source, target);
        }

        public event MeasurmentEventHandler MeasurmentWasChocen;

        private object OnMeasurmentWasChocen(object sender, object data)
        {
            return MeasurmentWasChocen == null ? null : MeasurmentWasChocen(sender, data);
        }

        /// <summary>
        /// Shows the subscriber's control. Then, if IGManager.Options.allowReselectTreeView is on,
        /// it focuses the first text box of an InfoControls.MeasurementUserControl or
        /// InfoControls.UnanalyzeStructureUserControl and calls templateView.anx(true). The type
        /// test is exact, so a subclass of either control is not focused. It always returns null.
        /// </summary>
        private object templateView_MeasurmentWasChocen(object sender, object data)
        {
            Control control = (Control)OnMeasurmentWasChocen(sender, data);
            ShowInfoControl(control);

            if (!IGManager.Options.allowReselectTreeView)
            {
                return null;
            }

            // A null control gives a null type and ends the handler after the info panel has been
            // emptied.
            System.Type controlType = control?.GetType();

            if (controlType == null)
            {
                return null;
            }

            bool selected = false;

            if (controlType.Equals(typeof(InfoControls.MeasurementUserControl)))
            {
                InfoControls.MeasurementUserControl measurementControl = (InfoControls.MeasurementUserControl)control;
                measurementControl.SelectFstTxtBox();
                selected = true;
            }

            if (controlType.Equals(typeof(InfoControls.UnanalyzeStructureUserControl)))
            {
                InfoControls.UnanalyzeStructureUserControl structureControl = (InfoControls.UnanalyzeStructureUserControl)control;
                structureControl.SelectFstTxtBox();
                selected = true;
            }

            // anx(true) is reached only when one of the two listed controls received focus.
            if (selected)
            {
                templateView.anx(true);
            }

            return null;
        }

        public event EventHandler ShowCurrentDimensionToolTipInDRW;

        private void OnShowCurrentDimensionToolTipInDRW(object sender, System.EventArgs e)
        {
            ShowCurrentDimensionToolTipInDRW?.Invoke(sender, e);
        }

        private void templateView_ShowCurrentDimensionToolTipInDRW(object sender, System.EventArgs e)
        {
            OnShowCurrentDimensionToolTipInDRW(sender, e);
        }

        public event GeneralEventHandler GeometricListWasChocen;

        private object OnGeometricListWasChocen(object sender)
        {
            return GeometricListWasChocen == null ? null : GeometricListWasChocen(sender);
        }

        private object templateView_GeometricListWasChocen(object sender)
        {
            // Shows the subscriber's control and returns null to the template view, whatever the
            // subscriber returned.
            Control control = (Control)OnGeometricListWasChocen(sender);
            ShowInfoControl(control);
            return null;
        }

        public event EventHandler ReAnalyzeStructure_Clicked;
        private void OnReAnalyzeStructureClicked(object sender, System.EventArgs e)
        {
            ReAnalyzeStructure_Clicked?.Invoke(sender, e);
        }

        private void templateView_ReanalyzeStructure(object sender, System.EventArgs e)
        {
            OnReAnalyzeStructureClicked(sender, e);
        }

        /// <summary>
        /// this public method selecting the first measurment in the current choice.
        /// it makes the appropiate control visible.
        /// this is in effot to syncronize the Sw linesclick (with the 'MeasurmentWasChocen'
        /// this action is done according to the indicated tab (at least in this very stage of releasing the project).
        /// </summary>
        /// <param name="mid"></param>
        public void SelectFirstMeasurment(int mid)
        {
            // Routes by visibility. The template view gets the id when it is visible; otherwise
            // the reports view gets it, even when the history view is the one showing.
            if (templateView.Visible)
            {
                templateView.anx(mid);
                return;
            }

            reportsView.ame(mid);


        }

        //-------------------------------------------------
        // events for the filter operations
        //-------------------------------------------------

        // an event that raised when you choosing a different revision
        private void revisionComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Returns at once while FillRevisions is selecting a given revision. revisionSetByCode
            // stays set for the version handler to clear.
            if (revisionSetByCode)
            {
                return;
            }

            // Rebuilds the version list from the projectsData entry whose drwRevName equals the
            // selected text. Each match clears the list first, so if names repeat, the last entry
            // wins. Example: an entry whose ver_reportAmount has two entries gives versions 1 and
            // 2.
            int selected = revisionComboBox.SelectedIndex;
            string revision = revisionComboBox.Items[selected].ToString();

            for (int index = 0; index < projectsData.Keys.Count; index++)
            {
                int key = projectsData.Keys[index];
                string revisionName = projectsData[key].drwRevName;
                if (revisionName.Equals(revision))
                {
                    versionComboBox.Items.Clear();

                    for (int count = projectsData[key].ver_reportAmount.Count, number = 1; number < count + 1; number++)
                    {
                        versionComboBox.Items.Add(number);
                    }
                }
            }

            // Loading path: selects the highest number, for example index 2 (version 3) of three
            // items, so the version handler loads it.
            if (revisionArrived)
            {
                //if this is coming from a new-arrival of a (selected) new revision ,then set the selected revision to be the earlier version (1)
                revisionArrived = false;
                versionComboBox.SelectedIndex = versionComboBox.Items.Count - 1;
            }
            else
            {
                //if not , then no version is selected and the list drops open, so the user's pick, version (1) included, is loaded
                versionSetByRevision = false;
                dropVersionList = true;
                versionComboBox.SelectedIndex = -1;
                versionComboBox.Focus();
            }
        }

        /// <summary>
        /// Opens the list once per user revision change. The flag is cleared so later focus changes
        /// do not reopen it.
        /// </summary>
        private void versionComboBox_Enter(object sender, System.EventArgs e)
        {
            if (dropVersionList)
            {
                versionComboBox.DroppedDown = true;
                dropVersionList = false;
            }
        }

        /// <summary>
        /// Closes the list when focus leaves, so an open list does not stay open after the user
        /// moves on.
        /// </summary>
        private void versionComboBox_Leave(object sender, System.EventArgs e)
        {
            versionComboBox.DroppedDown = false;
        }

        /// <summary>
        /// Two suppression flags are checked in order, and each is consumed by the one event it
        /// skips. Otherwise the host is asked for the data of the selected revision and version,
        /// and the subscriber must return object[] {template, report, report number}. The template
        /// is always loaded; the reports view is reloaded only when the number is not -1.
        /// </summary>
        private void versionComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (versionSetByRevision)
            {
                //Avoid adding and overflow
                versionSetByRevision = false;
                return;
            }
            if (revisionSetByCode)
            {
                revisionSetByCode = false;
                return;
            }

            object[] result = (object[])OnCurrentRevisionChanged(this);
            j template = (j)result[0];
            j report = (j)result[1];
            int reportNumber = (int)result[2];

            templateView.anz(template);

            if (reportNumber != -1)
            {
                reportsView.ame(report, reportNumber);
            }
        }

        private object OnNewRevisionAdded(object sender)
        {
            return NewRevisionAdded == null ? null : NewRevisionAdded(sender);
        }

        /// <summary>
        /// Invokes the public delegate field. With no handler assigned, the click does nothing.
        /// </summary>
        private void OnAddNewRevisionWithDrawing(object sender, System.EventArgs e)
        {
            AddNewRevisionWithDrawing?.Invoke(sender, e);
        }

        private void newRevisionWithDrawingMenuItem_Click(object sender, System.EventArgs e)
        {
            OnAddNewRevisionWithDrawing(sender, e);
        }

        private void newRevisionMenuItem_Click(object sender, System.EventArgs e)
        {
            // The subscriber returns the new version number as a boxed int, or null to cancel. The
            // number is appended to the version list and selected, which runs
            // versionComboBox_SelectedIndexChanged. When no suppression flag is set, that raises
            // CurrentRevisionChanged for the new version.
            object result = OnNewRevisionAdded(this);
            if (result == null)
            {
                return;
            }
            int version = (int)result;
            int index = versionComboBox.Items.Add(version);
            versionComboBox.SelectedIndex = index;
        }

        /// <summary>
        /// event for sending a request for all upgrading version history
        /// related for a specific piee of archive.
        /// </summary>
        public event GeneralEventHandler HistoryView_Clicked;
        private object OnHistoryViewClicked(object sender)
        {
            return HistoryView_Clicked == null ? null : HistoryView_Clicked(sender);
        }
        /// <summary>
        /// The subscriber returns the history object, which historyView.vq loads before the history
        /// view is shown. With no subscriber, null is passed.
        /// </summary>
        private void historyButton_Click(object sender, System.EventArgs e)
        {
            j history = (j)OnHistoryViewClicked(this);
            historyView.vq(history);
            ShowView(historyView.Name);
        }

        private void InitHistoryViewEvents()
        {
            // A dimension pick in the history view fills the info panel with the subscriber's
            // control. The Excel button is relayed unchanged.
            historyView.DimHistoryWasSelected += new EventHandler(historyView_DimHistoryWasSelected);
            historyView.ExcelButton_Clicked += new EventHandler(historyView_ExcelButtonClicked);
        }

        public event EventHandler HisView_ExcelButton_Clicked;
        private void OnHisViewExcelButtonClicked(object sender, System.EventArgs e)
        {
            HisView_ExcelButton_Clicked?.Invoke(sender, e);
        }

        private void historyView_ExcelButtonClicked(object sender, System.EventArgs e)
        {
            OnHisViewExcelButtonClicked(sender, e);
        }

        public event GeneralEventHandler DimHistoryWasSelected;
        private object OnDimHistoryWasSelected(object sender)
        {
            return DimHistoryWasSelected == null ? null : DimHistoryWasSelected(sender);
        }
        private void historyView_DimHistoryWasSelected(object sender, System.EventArgs e)
        {
            Control control = (Control)OnDimHistoryWasSelected(sender);
            ShowInfoControl(control);
        }

        private void supportButton_Click(object sender, System.EventArgs e)
        {
            // Hands a fixed string from az.un to Process.Start; nothing from the current project
            // is passed.
            System.Diagnostics.Process.Start(az.un(-501131590));
        }

        private void updateButton_Click(object sender, System.EventArgs e)
        {
            // Opens the update dialog modally with the UpdateInfo captured in the constructor. The
            // button can only be clicked when that info's updateExist was true.
            TelmeNix.Forms.UpdateForm upd = new TelmeNix.Forms.UpdateForm(updateInformation);
            upd.ShowDialog();
        }

        internal void ReloadTemplate()
        {
            // Calls the template view's parameterless anz, unlike LoadTemplate, which passes a
            // template.
            templateView.anz();
        }

        // keep the updated information used in the main menu
        string projectName;
        /// <summary>
        /// Project data kept in int key order. Each value gives a revision name and, through the
        /// count of ver_reportAmount, how many versions that revision has. It is null until
        /// LoadProject runs.
        /// </summary>
        System.Collections.Generic.SortedList<int, projData> projectsData;

        /// <summary>
        /// Set by SelectTreeNode just before it selects a node, and consumed by
        /// measurementsTreeView_AfterSelect.
        /// </summary>
        bool selectedByCode;
        /// <summary>
        /// Set by AfterSelect when the user picked a leaf. It tells the next SelectTreeNode call to
        /// skip once.
        /// </summary>
        bool selectedByUser;
        /// <summary>
        /// Set while FillRevisions selects a given revision. It makes the revision handler return
        /// and is cleared by the next version change, which it also suppresses.
        /// </summary>
        bool revisionSetByCode;
        bool versionSetByRevision;
        /// <summary>
        /// Makes versionComboBox_Enter open the version list once after a user revision change.
        /// </summary>
        bool dropVersionList;
        /// <summary>
        /// Set by FillRevisions when no revision was given. It tells the revision handler to select
        /// the last version itself.
        /// </summary>
        bool revisionArrived;

        /// <summary>
        /// Splitter distance saved by viewToggleButton_Click when the collapsed layout is entered;
        /// -1 means none is saved.
        /// </summary>
        private int savedSplitterDistance;

        /// <summary>
        /// A public field, not an event, so outside code can invoke it or replace all its handlers
        /// with =. The handler returns the new version number or null.
        /// </summary>
        public GeneralEventHandler NewRevisionAdded;

        public System.EventHandler AddNewRevisionWithDrawing;

        /// <summary>
        /// Kept for updateButton_Click.
        /// </summary>
        private Data_objects.UpdateInfo updateInformation;

        /// <summary>
        /// Disposes the designer's components container, which owns the two image lists, before the
        /// base class disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. A three-row main table holds the title bar, a horizontal split
        /// container and the support area. The split's upper pane holds the project header and a
        /// menu table with the revision and version filter strip, the project strip, the view
        /// buttons and viewsPanel. Its lower pane holds the info header and infoPanel. viewsPanel
        /// holds the three views and the measurement tree panel, which starts hidden, and the tree
        /// draws its own text and shows checkboxes.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainMenu));
            mainSplitContainer = new SplitContainer();
            topSplitContainer = new SplitContainer();
            headerTableLayoutPanel = new TableLayoutPanel();
            viewToggleButton = new Button();
            toggleImageList = new ImageList(components);
            projectNameLabel = new Label();
            menuTableLayoutPanel = new TableLayoutPanel();
            filterToolStrip = new ToolStrip();
            revisionLabel = new ToolStripLabel();
            revisionComboBox = new ToolStripComboBox();
            versionLabel = new ToolStripLabel();
            versionComboBox = new ToolStripComboBox();
            projectToolStrip = new ToolStrip();
            projectSplitButton = new ToolStripSplitButton();
            projectFilesMenuItem = new ToolStripMenuItem();
            externalFilesMenuItem = new ToolStripMenuItem();
            projectMenuSeparator1 = new ToolStripSeparator();
            settingsMenuItem = new ToolStripMenuItem();
            projectMenuSeparator2 = new ToolStripSeparator();
            printMenuItem = new ToolStripMenuItem();
            printDrawingMenuItem = new ToolStripMenuItem();
            printPdfMenuItem = new ToolStripMenuItem();
            printDrwMenuItem = new ToolStripMenuItem();
            revisionSplitButton = new ToolStripSplitButton();
            newRevisionMenuItem = new ToolStripMenuItem();
            newRevisionWithDrawingMenuItem = new ToolStripMenuItem();
            updateButton = new ToolStripButton();
            viewsToolStrip = new ToolStrip();
            templateButton = new ToolStripButton();
            reportsSeparator = new ToolStripSeparator();
            reportsButton = new ToolStripButton();
            historySeparator = new ToolStripSeparator();
            historyButton = new ToolStripButton();
            historyEndSeparator = new ToolStripSeparator();
            viewsPanel = new Panel();
            historyView = new HistoryView();
            reportsView = new ReportsView();
            treeTableLayoutPanel = new TableLayoutPanel();
            treeCancelButton = new Button();
            treeApplyButton = new Button();
            measurementsTreeView = new TreeView();
            templateView = new TemplateView();
            infoTableLayoutPanel = new TableLayoutPanel();
            infoHeaderPanel = new Panel();
            infoHeaderTableLayoutPanel = new TableLayoutPanel();
            infoToggleButton = new Button();
            infoHeaderLabel = new Label();
            infoPanel = new Panel();
            spareTableLayoutPanel = new TableLayoutPanel();
            sparePanel = new Panel();
            spareProjectSplitButton = new ToolStripSplitButton();
            spareFilesMenuItem = new ToolStripMenuItem();
            spareExternalFilesMenuItem = new ToolStripMenuItem();
            spareSettingsMenuItem = new ToolStripMenuItem();
            spareRevisionSplitButton = new ToolStripSplitButton();
            spareNewRevisionMenuItem = new ToolStripMenuItem();
            spareNewRevisionWithDrawingMenuItem = new ToolStripMenuItem();
            spareSeparator1 = new ToolStripSeparator();
            spareLabel = new ToolStripLabel();
            spareComboBox = new ToolStripComboBox();
            spareButton1 = new ToolStripButton();
            spareButton2 = new ToolStripButton();
            spareButton3 = new ToolStripButton();
            spareButton4 = new ToolStripButton();
            spareSeparator2 = new ToolStripSeparator();
            spareButton5 = new ToolStripButton();
            spareButton6 = new ToolStripButton();
            spareButton7 = new ToolStripButton();
            spareSeparator3 = new ToolStripSeparator();
            mainTableLayoutPanel = new TableLayoutPanel();
            titlePanel = new Panel();
            titleTableLayoutPanel = new TableLayoutPanel();
            logoPictureBox = new PictureBox();
            titleLabel = new Label();
            limitedLabel = new Label();
            supportPanel = new Panel();
            supportTableLayoutPanel = new TableLayoutPanel();
            supportPictureBox = new PictureBox();
            supportRichTextBox = new RichTextBox();
            supportButton = new Button();
            logoImageList = new ImageList(components);
            mainSplitContainer.Panel1.SuspendLayout();
            mainSplitContainer.Panel2.SuspendLayout();
            mainSplitContainer.SuspendLayout();
            topSplitContainer.Panel1.SuspendLayout();
            topSplitContainer.Panel2.SuspendLayout();
            topSplitContainer.SuspendLayout();
            headerTableLayoutPanel.SuspendLayout();
            menuTableLayoutPanel.SuspendLayout();
            filterToolStrip.SuspendLayout();
            projectToolStrip.SuspendLayout();
            viewsToolStrip.SuspendLayout();
            viewsPanel.SuspendLayout();
            treeTableLayoutPanel.SuspendLayout();
            infoTableLayoutPanel.SuspendLayout();
            infoHeaderPanel.SuspendLayout();
            infoHeaderTableLayoutPanel.SuspendLayout();
            spareTableLayoutPanel.SuspendLayout();
            mainTableLayoutPanel.SuspendLayout();
            titlePanel.SuspendLayout();
            titleTableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)logoPictureBox).BeginInit();
            supportPanel.SuspendLayout();
            supportTableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)supportPictureBox).BeginInit();
            this.SuspendLayout();
            // 
            // mainSplitContainer
            // 
            mainSplitContainer.Dock = DockStyle.Fill;
            mainSplitContainer.Location = new System.Drawing.Point(3, 58);
            mainSplitContainer.Name = az.un(-501136124);
            mainSplitContainer.Orientation = Orientation.Horizontal;
            mainSplitContainer.Panel1.Controls.Add(topSplitContainer);
            mainSplitContainer.Panel2.Controls.Add(infoTableLayoutPanel);
            mainSplitContainer.Size = new System.Drawing.Size(330, 435);
            mainSplitContainer.SplitterDistance = 297;
            mainSplitContainer.TabIndex = 0;
            // 
            // topSplitContainer
            // 
            topSplitContainer.BorderStyle = BorderStyle.FixedSingle;
            topSplitContainer.Dock = DockStyle.Fill;
            topSplitContainer.FixedPanel = FixedPanel.Panel1;
            topSplitContainer.IsSplitterFixed = true;
            topSplitContainer.Location = new System.Drawing.Point(0, 0);
            topSplitContainer.Name = az.un(-501136094);
            topSplitContainer.Orientation = Orientation.Horizontal;
            topSplitContainer.Panel1.Controls.Add(headerTableLayoutPanel);
            topSplitContainer.Panel2.Controls.Add(menuTableLayoutPanel);
            topSplitContainer.Size = new System.Drawing.Size(330, 297);
            topSplitContainer.SplitterDistance = 25;
            topSplitContainer.SplitterWidth = 1;
            topSplitContainer.TabIndex = 1;
            // 
            // headerTableLayoutPanel
            // 
            headerTableLayoutPanel.BackColor = System.Drawing.Color.BurlyWood;
            headerTableLayoutPanel.ColumnCount = 2;
            headerTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            headerTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            headerTableLayoutPanel.Controls.Add(viewToggleButton, 1, 0);
            headerTableLayoutPanel.Controls.Add(projectNameLabel, 0, 0);
            headerTableLayoutPanel.Dock = DockStyle.Fill;
            headerTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            headerTableLayoutPanel.Name = az.un(-501136189);
            headerTableLayoutPanel.RowCount = 1;
            headerTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            headerTableLayoutPanel.Size = new System.Drawing.Size(328, 23);
            headerTableLayoutPanel.TabIndex = 2;
            // 
            // viewToggleButton
            // 
            viewToggleButton.BackColor = System.Drawing.Color.Transparent;
            viewToggleButton.FlatAppearance.BorderColor = System.Drawing.Color.BurlyWood;
            viewToggleButton.FlatStyle = FlatStyle.Flat;
            viewToggleButton.ImageKey = az.un(-501136158);
            viewToggleButton.ImageList = toggleImageList;
            viewToggleButton.Location = new System.Drawing.Point(308, 0);
            viewToggleButton.Margin = new Padding(0);
            viewToggleButton.Name = az.un(-501136129);
            viewToggleButton.Size = new System.Drawing.Size(20, 23);
            viewToggleButton.TabIndex = 3;
            viewToggleButton.UseVisualStyleBackColor = false;
            viewToggleButton.Click += new System.EventHandler(viewToggleButton_Click);
            // 
            // toggleImageList
            // 
            toggleImageList.ImageStream = (ImageListStreamer)resources.GetObject(az.un(-501136225));
            toggleImageList.TransparentColor = System.Drawing.Color.Transparent;
            toggleImageList.Images.SetKeyName(0, az.un(-501136158));
            toggleImageList.Images.SetKeyName(1, az.un(-501136206));
            // 
            // projectNameLabel
            // 
            projectNameLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            projectNameLabel.AutoSize = true;
            projectNameLabel.BackColor = System.Drawing.Color.Transparent;
            projectNameLabel.Font = new System.Drawing.Font(az.un(-501133425), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            projectNameLabel.Location = new System.Drawing.Point(0, 0);
            projectNameLabel.Margin = new Padding(0);
            projectNameLabel.Name = az.un(-501136319);
            projectNameLabel.Size = new System.Drawing.Size(308, 23);
            projectNameLabel.TabIndex = 0;
            projectNameLabel.Text = az.un(-501136303);
            projectNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // menuTableLayoutPanel
            // 
            menuTableLayoutPanel.ColumnCount = 1;
            menuTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            menuTableLayoutPanel.Controls.Add(filterToolStrip, 0, 0);
            menuTableLayoutPanel.Controls.Add(projectToolStrip, 0, 1);
            menuTableLayoutPanel.Controls.Add(viewsToolStrip, 0, 2);
            menuTableLayoutPanel.Controls.Add(viewsPanel, 0, 3);
            menuTableLayoutPanel.Dock = DockStyle.Fill;
            menuTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            menuTableLayoutPanel.Name = az.un(-501136284);
            menuTableLayoutPanel.RowCount = 4;
            menuTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            menuTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            menuTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            menuTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            menuTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            menuTableLayoutPanel.Size = new System.Drawing.Size(328, 269);
            menuTableLayoutPanel.TabIndex = 2;
            // 
            // filterToolStrip
            // 
            filterToolStrip.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            filterToolStrip.Dock = DockStyle.None;
            filterToolStrip.Font = new System.Drawing.Font(az.un(-501136357), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            filterToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            filterToolStrip.Items.AddRange(new ToolStripItem[] {
                revisionLabel,
                revisionComboBox,
                versionLabel,
                versionComboBox});
            filterToolStrip.Location = new System.Drawing.Point(0, 0);
            filterToolStrip.Name = az.un(-501136344);
            filterToolStrip.RenderMode = ToolStripRenderMode.System;
            filterToolStrip.Size = new System.Drawing.Size(328, 25);
            filterToolStrip.Stretch = true;
            filterToolStrip.TabIndex = 11;
            // 
            // revisionLabel
            // 
            revisionLabel.Name = az.un(-501136327);
            revisionLabel.Size = new System.Drawing.Size(106, 22);
            revisionLabel.Text = az.un(-501136443);
            // 
            // revisionComboBox
            // 
            revisionComboBox.FlatStyle = FlatStyle.Flat;
            revisionComboBox.Name = az.un(-501136404);
            revisionComboBox.Size = new System.Drawing.Size(75, 25);
            revisionComboBox.SelectedIndexChanged += new System.EventHandler(revisionComboBox_SelectedIndexChanged);
            // 
            // versionLabel
            // 
            versionLabel.Name = az.un(-501136501);
            versionLabel.Size = new System.Drawing.Size(51, 22);
            versionLabel.Text = az.un(-501136472);
            // 
            // versionComboBox
            // 
            versionComboBox.FlatStyle = FlatStyle.Flat;
            versionComboBox.Name = az.un(-501136474);
            versionComboBox.Size = new System.Drawing.Size(75, 25);
            versionComboBox.SelectedIndexChanged += new System.EventHandler(versionComboBox_SelectedIndexChanged);
            versionComboBox.Leave += new System.EventHandler(versionComboBox_Leave);
            versionComboBox.Enter += new System.EventHandler(versionComboBox_Enter);
            // 
            // projectToolStrip
            // 
            projectToolStrip.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            projectToolStrip.Dock = DockStyle.None;
            projectToolStrip.Font = new System.Drawing.Font(az.un(-501136357), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            projectToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            projectToolStrip.Items.AddRange(new ToolStripItem[] {
                projectSplitButton,
                revisionSplitButton,
                updateButton});
            projectToolStrip.Location = new System.Drawing.Point(0, 25);
            projectToolStrip.Name = az.un(-501136574);
            projectToolStrip.RenderMode = ToolStripRenderMode.System;
            projectToolStrip.Size = new System.Drawing.Size(328, 25);
            projectToolStrip.Stretch = true;
            projectToolStrip.TabIndex = 7;
            // 
            // projectSplitButton
            // 
            projectSplitButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            projectSplitButton.DropDownItems.AddRange(new ToolStripItem[] {
                projectFilesMenuItem,
                externalFilesMenuItem,
                projectMenuSeparator1,
                settingsMenuItem,
                projectMenuSeparator2,
                printMenuItem,
                printDrawingMenuItem});
            projectSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            projectSplitButton.Name = az.un(-501136530);
            projectSplitButton.Size = new System.Drawing.Size(64, 22);
            projectSplitButton.Text = az.un(-501134397);
            // 
            // projectFilesMenuItem
            // 
            projectFilesMenuItem.Name = az.un(-501136639);
            projectFilesMenuItem.Size = new System.Drawing.Size(218, 22);
            projectFilesMenuItem.Text = az.un(-501136606);
            // 
            // externalFilesMenuItem
            // 
            externalFilesMenuItem.Name = az.un(-501136591);
            externalFilesMenuItem.Size = new System.Drawing.Size(218, 22);
            externalFilesMenuItem.Text = az.un(-501136681);
            externalFilesMenuItem.Click += new System.EventHandler(externalFilesMenuItem_Click);
            // 
            // projectMenuSeparator1
            // 
            projectMenuSeparator1.Name = az.un(-501136644);
            projectMenuSeparator1.Size = new System.Drawing.Size(215, 6);
            // 
            // settingsMenuItem
            // 
            settingsMenuItem.Name = az.un(-501136762);
            settingsMenuItem.Size = new System.Drawing.Size(218, 22);
            settingsMenuItem.Text = az.un(-501136706);
            settingsMenuItem.Click += new System.EventHandler(settingsMenuItem_Click);
            // 
            // projectMenuSeparator2
            // 
            projectMenuSeparator2.Name = az.un(-501136819);
            projectMenuSeparator2.Size = new System.Drawing.Size(215, 6);
            // 
            // printMenuItem
            // 
            printMenuItem.Name = az.un(-501136809);
            printMenuItem.Size = new System.Drawing.Size(218, 22);
            printMenuItem.Text = az.un(-501136780);
            printMenuItem.Click += new System.EventHandler(printMenuItem_Click);
            // 
            // printDrawingMenuItem
            // 
            printDrawingMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                printPdfMenuItem,
                printDrwMenuItem});
            printDrawingMenuItem.Name = az.un(-501136896);
            printDrawingMenuItem.Size = new System.Drawing.Size(218, 22);
            printDrawingMenuItem.Text = az.un(-501136836);
            // 
            // printPdfMenuItem
            // 
            printPdfMenuItem.Name = az.un(-501136934);
            printPdfMenuItem.Size = new System.Drawing.Size(149, 22);
            printPdfMenuItem.Text = az.un(-501136901);
            printPdfMenuItem.Click += new System.EventHandler(printPdfMenuItem_Click);
            // 
            // printDrwMenuItem
            // 
            printDrwMenuItem.Name = az.un(-501137012);
            printDrwMenuItem.Size = new System.Drawing.Size(149, 22);
            printDrwMenuItem.Text = az.un(-501136979);
            printDrwMenuItem.Click += new System.EventHandler(printDrwMenuItem_Click);
            // 
            // revisionSplitButton
            // 
            revisionSplitButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            revisionSplitButton.DropDownItems.AddRange(new ToolStripItem[] {
                newRevisionMenuItem,
                newRevisionWithDrawingMenuItem});
            revisionSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            revisionSplitButton.Name = az.un(-501136962);
            revisionSplitButton.Size = new System.Drawing.Size(62, 22);
            revisionSplitButton.Text = az.un(-501137059);
            // 
            // newRevisionMenuItem
            // 
            newRevisionMenuItem.Name = az.un(-501137045);
            newRevisionMenuItem.Size = new System.Drawing.Size(224, 22);
            newRevisionMenuItem.Text = az.un(-501137138);
            newRevisionMenuItem.Click += new System.EventHandler(newRevisionMenuItem_Click);
            // 
            // newRevisionWithDrawingMenuItem
            // 
            newRevisionWithDrawingMenuItem.Name = az.un(-501137135);
            newRevisionWithDrawingMenuItem.Size = new System.Drawing.Size(224, 22);
            newRevisionWithDrawingMenuItem.Text = az.un(-501137205);
            newRevisionWithDrawingMenuItem.Click += new System.EventHandler(newRevisionWithDrawingMenuItem_Click);
            // 
            // updateButton
            // 
            updateButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            updateButton.Enabled = false;
            updateButton.Image = (System.Drawing.Image)resources.GetObject(az.un(-501137174));
            updateButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            updateButton.Name = az.un(-501137267);
            updateButton.RightToLeft = RightToLeft.No;
            updateButton.Size = new System.Drawing.Size(107, 22);
            updateButton.Text = az.un(-501137238);
            updateButton.Click += new System.EventHandler(updateButton_Click);
            // 
            // viewsToolStrip
            // 
            viewsToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            viewsToolStrip.Items.AddRange(new ToolStripItem[] {
                templateButton,
                reportsSeparator,
                reportsButton,
                historySeparator,
                historyButton,
                historyEndSeparator});
            viewsToolStrip.Location = new System.Drawing.Point(0, 50);
            viewsToolStrip.Name = az.un(-501137231);
            viewsToolStrip.RenderMode = ToolStripRenderMode.System;
            viewsToolStrip.Size = new System.Drawing.Size(328, 25);
            viewsToolStrip.TabIndex = 10;
            // 
            // templateButton
            // 
            templateButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            templateButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            templateButton.Name = az.un(-501137315);
            templateButton.Size = new System.Drawing.Size(61, 22);
            templateButton.Text = az.un(-501137284);
            templateButton.Click += new System.EventHandler(templateButton_Click);
            // 
            // reportsSeparator
            // 
            reportsSeparator.Name = az.un(-501137397);
            reportsSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // reportsButton
            // 
            reportsButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            reportsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            reportsButton.Name = az.un(-501137387);
            reportsButton.Size = new System.Drawing.Size(51, 22);
            reportsButton.Text = az.un(-501137357);
            reportsButton.Click += new System.EventHandler(reportsButton_Click);
            // 
            // historySeparator
            // 
            historySeparator.Name = az.un(-501129279);
            historySeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // historyButton
            // 
            historyButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            historyButton.Image = (System.Drawing.Image)resources.GetObject(az.un(-501129237));
            historyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            historyButton.Name = az.un(-501129329);
            historyButton.Size = new System.Drawing.Size(49, 22);
            historyButton.Text = az.un(-501129299);
            historyButton.Click += new System.EventHandler(historyButton_Click);
            // 
            // historyEndSeparator
            // 
            historyEndSeparator.Name = az.un(-501129285);
            historyEndSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // viewsPanel
            // 
            viewsPanel.Controls.Add(historyView);
            viewsPanel.Controls.Add(reportsView);
            viewsPanel.Controls.Add(treeTableLayoutPanel);
            viewsPanel.Controls.Add(templateView);
            viewsPanel.Dock = DockStyle.Fill;
            viewsPanel.Location = new System.Drawing.Point(3, 78);
            viewsPanel.Name = az.un(-501129403);
            viewsPanel.Size = new System.Drawing.Size(322, 188);
            viewsPanel.TabIndex = 9;
            // 
            // historyView
            // 
            historyView.Location = new System.Drawing.Point(168, 102);
            historyView.Name = az.un(-501129373);
            historyView.Size = new System.Drawing.Size(110, 66);
            historyView.TabIndex = 2;
            historyView.Visible = false;
            // 
            // reportsView
            // 
            reportsView.Location = new System.Drawing.Point(101, 150);
            reportsView.Name = az.un(-501129355);
            reportsView.Size = new System.Drawing.Size(210, 101);
            reportsView.TabIndex = 1;
            // 
            // treeTableLayoutPanel
            // 
            treeTableLayoutPanel.ColumnCount = 3;
            treeTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            treeTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            treeTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            treeTableLayoutPanel.Controls.Add(treeCancelButton, 1, 0);
            treeTableLayoutPanel.Controls.Add(treeApplyButton, 0, 0);
            treeTableLayoutPanel.Controls.Add(measurementsTreeView, 0, 1);
            treeTableLayoutPanel.Location = new System.Drawing.Point(3, 3000);
            treeTableLayoutPanel.Name = az.un(-501129465);
            treeTableLayoutPanel.RowCount = 2;
            treeTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            treeTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            treeTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            treeTableLayoutPanel.Size = new System.Drawing.Size(209, 178);
            treeTableLayoutPanel.TabIndex = 1;
            treeTableLayoutPanel.Visible = false;
            // 
            // treeCancelButton
            // 
            treeCancelButton.Dock = DockStyle.Fill;
            treeCancelButton.Image = (System.Drawing.Image)resources.GetObject(az.un(-501129439));
            treeCancelButton.Location = new System.Drawing.Point(33, 3);
            treeCancelButton.Name = az.un(-501129531);
            treeCancelButton.Size = new System.Drawing.Size(24, 24);
            treeCancelButton.TabIndex = 1;
            treeCancelButton.UseVisualStyleBackColor = true;
            treeCancelButton.Click += new System.EventHandler(treeCancelButton_Click);
            // 
            // treeApplyButton
            // 
            treeApplyButton.Dock = DockStyle.Fill;
            treeApplyButton.Image = (System.Drawing.Image)resources.GetObject(az.un(-501129501));
            treeApplyButton.Location = new System.Drawing.Point(3, 3);
            treeApplyButton.Name = az.un(-501129597);
            treeApplyButton.Size = new System.Drawing.Size(24, 24);
            treeApplyButton.TabIndex = 0;
            treeApplyButton.UseVisualStyleBackColor = true;
            treeApplyButton.Click += new System.EventHandler(treeApplyButton_Click);
            // 
            // measurementsTreeView
            // 
            measurementsTreeView.CheckBoxes = true;
            treeTableLayoutPanel.SetColumnSpan(measurementsTreeView, 3);
            measurementsTreeView.Dock = DockStyle.Fill;
            measurementsTreeView.DrawMode = TreeViewDrawMode.OwnerDrawText;
            measurementsTreeView.HideSelection = false;
            measurementsTreeView.Location = new System.Drawing.Point(3, 33);
            measurementsTreeView.Name = az.un(-501129555);
            measurementsTreeView.Size = new System.Drawing.Size(203, 142);
            measurementsTreeView.TabIndex = 2;
            measurementsTreeView.AfterCheck += new TreeViewEventHandler(measurementsTreeView_AfterCheck);
            measurementsTreeView.DrawNode += new DrawTreeNodeEventHandler(measurementsTreeView_DrawNode);
            measurementsTreeView.AfterSelect += new TreeViewEventHandler(measurementsTreeView_AfterSelect);
            // 
            // templateView
            // 
            templateView.Location = new System.Drawing.Point(140, 19);
            templateView.Name = az.un(-501129545);
            templateView.Size = new System.Drawing.Size(154, 76);
            templateView.TabIndex = 0;
            // 
            // infoTableLayoutPanel
            // 
            infoTableLayoutPanel.ColumnCount = 1;
            infoTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            infoTableLayoutPanel.Controls.Add(infoHeaderPanel, 0, 0);
            infoTableLayoutPanel.Controls.Add(infoPanel, 0, 1);
            infoTableLayoutPanel.Dock = DockStyle.Fill;
            infoTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            infoTableLayoutPanel.Name = az.un(-501129638);
            infoTableLayoutPanel.RowCount = 2;
            infoTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            infoTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            infoTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            infoTableLayoutPanel.Size = new System.Drawing.Size(330, 134);
            infoTableLayoutPanel.TabIndex = 3;
            // 
            // infoHeaderPanel
            // 
            infoHeaderPanel.BorderStyle = BorderStyle.FixedSingle;
            infoHeaderPanel.Controls.Add(infoHeaderTableLayoutPanel);
            infoHeaderPanel.Dock = DockStyle.Fill;
            infoHeaderPanel.Location = new System.Drawing.Point(0, 0);
            infoHeaderPanel.Margin = new Padding(0);
            infoHeaderPanel.Name = az.un(-501129619);
            infoHeaderPanel.Size = new System.Drawing.Size(330, 25);
            infoHeaderPanel.TabIndex = 3;
            // 
            // infoHeaderTableLayoutPanel
            // 
            infoHeaderTableLayoutPanel.BackColor = System.Drawing.Color.BurlyWood;
            infoHeaderTableLayoutPanel.ColumnCount = 2;
            infoHeaderTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            infoHeaderTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            infoHeaderTableLayoutPanel.Controls.Add(infoToggleButton, 1, 0);
            infoHeaderTableLayoutPanel.Controls.Add(infoHeaderLabel, 0, 0);
            infoHeaderTableLayoutPanel.Dock = DockStyle.Fill;
            infoHeaderTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            infoHeaderTableLayoutPanel.Margin = new Padding(0);
            infoHeaderTableLayoutPanel.Name = az.un(-501129717);
            infoHeaderTableLayoutPanel.RowCount = 1;
            infoHeaderTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            infoHeaderTableLayoutPanel.Size = new System.Drawing.Size(328, 23);
            infoHeaderTableLayoutPanel.TabIndex = 2;
            // 
            // infoToggleButton
            // 
            infoToggleButton.BackColor = System.Drawing.Color.Transparent;
            infoToggleButton.FlatAppearance.BorderColor = System.Drawing.Color.BurlyWood;
            infoToggleButton.FlatStyle = FlatStyle.Flat;
            infoToggleButton.ImageKey = az.un(-501136158);
            infoToggleButton.ImageList = toggleImageList;
            infoToggleButton.Location = new System.Drawing.Point(308, 0);
            infoToggleButton.Margin = new Padding(0);
            infoToggleButton.Name = az.un(-501129705);
            infoToggleButton.Size = new System.Drawing.Size(20, 23);
            infoToggleButton.TabIndex = 3;
            infoToggleButton.UseVisualStyleBackColor = false;
            infoToggleButton.Click += new System.EventHandler(infoToggleButton_Click);
            // 
            // infoHeaderLabel
            // 
            infoHeaderLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            infoHeaderLabel.AutoSize = true;
            infoHeaderLabel.BackColor = System.Drawing.Color.Transparent;
            infoHeaderLabel.Font = new System.Drawing.Font(az.un(-501133425), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            infoHeaderLabel.Location = new System.Drawing.Point(0, 0);
            infoHeaderLabel.Margin = new Padding(0);
            infoHeaderLabel.Name = az.un(-501129676);
            infoHeaderLabel.Size = new System.Drawing.Size(308, 23);
            infoHeaderLabel.TabIndex = 0;
            infoHeaderLabel.Text = az.un(-501129767);
            infoHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // infoPanel
            // 
            infoPanel.BorderStyle = BorderStyle.FixedSingle;
            infoPanel.Dock = DockStyle.Fill;
            infoPanel.Location = new System.Drawing.Point(0, 27);
            infoPanel.Margin = new Padding(0, 2, 0, 0);
            infoPanel.Name = az.un(-501129751);
            infoPanel.Size = new System.Drawing.Size(330, 107);
            infoPanel.TabIndex = 4;
            // 
            // spareTableLayoutPanel
            // 
            spareTableLayoutPanel.ColumnCount = 1;
            spareTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            spareTableLayoutPanel.Controls.Add(sparePanel, 0, 2);
            spareTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            spareTableLayoutPanel.Name = az.un(-501129848);
            spareTableLayoutPanel.RowCount = 3;
            spareTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            spareTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            spareTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            spareTableLayoutPanel.Size = new System.Drawing.Size(200, 100);
            spareTableLayoutPanel.TabIndex = 0;
            // 
            // sparePanel
            // 
            sparePanel.Dock = DockStyle.Fill;
            sparePanel.Location = new System.Drawing.Point(3, 43);
            sparePanel.Name = az.un(-501129836);
            sparePanel.Size = new System.Drawing.Size(194, 54);
            sparePanel.TabIndex = 9;
            // 
            // spareProjectSplitButton
            // 
            spareProjectSplitButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            spareProjectSplitButton.DropDownItems.AddRange(new ToolStripItem[] {
                spareFilesMenuItem,
                spareExternalFilesMenuItem,
                spareSettingsMenuItem});
            spareProjectSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            spareProjectSplitButton.Name = az.un(-501129817);
            spareProjectSplitButton.Size = new System.Drawing.Size(64, 17);
            spareProjectSplitButton.Text = az.un(-501134397);
            // 
            // spareFilesMenuItem
            // 
            spareFilesMenuItem.Name = az.un(-501129919);
            spareFilesMenuItem.Size = new System.Drawing.Size(141, 22);
            spareFilesMenuItem.Text = az.un(-501136606);
            // 
            // spareExternalFilesMenuItem
            // 
            spareExternalFilesMenuItem.Name = az.un(-501129887);
            spareExternalFilesMenuItem.Size = new System.Drawing.Size(141, 22);
            spareExternalFilesMenuItem.Text = az.un(-501136681);
            // 
            // spareSettingsMenuItem
            // 
            spareSettingsMenuItem.Name = az.un(-501129978);
            spareSettingsMenuItem.Size = new System.Drawing.Size(141, 22);
            spareSettingsMenuItem.Text = az.un(-501136706);
            // 
            // spareRevisionSplitButton
            // 
            spareRevisionSplitButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            spareRevisionSplitButton.DropDownItems.AddRange(new ToolStripItem[] {
                spareNewRevisionMenuItem,
                spareNewRevisionWithDrawingMenuItem});
            spareRevisionSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            spareRevisionSplitButton.Name = az.un(-501129946);
            spareRevisionSplitButton.Size = new System.Drawing.Size(62, 17);
            spareRevisionSplitButton.Text = az.un(-501137059);
            // 
            // spareNewRevisionMenuItem
            // 
            spareNewRevisionMenuItem.Name = az.un(-501130036);
            spareNewRevisionMenuItem.Size = new System.Drawing.Size(211, 22);
            spareNewRevisionMenuItem.Text = az.un(-501137138);
            // 
            // spareNewRevisionWithDrawingMenuItem
            // 
            spareNewRevisionWithDrawingMenuItem.Name = az.un(-501130001);
            spareNewRevisionWithDrawingMenuItem.Size = new System.Drawing.Size(211, 22);
            spareNewRevisionWithDrawingMenuItem.Text = az.un(-501137205);
            // 
            // spareSeparator1
            // 
            spareSeparator1.Name = az.un(-501130087);
            spareSeparator1.Size = new System.Drawing.Size(6, 20);
            // 
            // spareLabel
            // 
            spareLabel.Name = az.un(-501130077);
            spareLabel.Size = new System.Drawing.Size(55, 16);
            spareLabel.Text = az.un(-501130061);
            // 
            // spareComboBox
            // 
            spareComboBox.FlatStyle = FlatStyle.Flat;
            spareComboBox.Name = az.un(-501130174);
            spareComboBox.Size = new System.Drawing.Size(75, 23);
            // 
            // spareButton1
            // 
            spareButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            spareButton1.Image = (System.Drawing.Image)resources.GetObject(az.un(-501130134));
            spareButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            spareButton1.Name = az.un(-501130231);
            spareButton1.Size = new System.Drawing.Size(23, 20);
            spareButton1.Text = az.un(-501130222);
            // 
            // spareButton2
            // 
            spareButton2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            spareButton2.Image = (System.Drawing.Image)resources.GetObject(az.un(-501130195));
            spareButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            spareButton2.Name = az.un(-501130291);
            spareButton2.Size = new System.Drawing.Size(23, 20);
            spareButton2.Text = az.un(-501130281);
            // 
            // spareButton3
            // 
            spareButton3.DisplayStyle = ToolStripItemDisplayStyle.Image;
            spareButton3.Image = (System.Drawing.Image)resources.GetObject(az.un(-501130269));
            spareButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            spareButton3.Name = az.un(-501130365);
            spareButton3.Size = new System.Drawing.Size(23, 20);
            spareButton3.Text = az.un(-501130323);
            // 
            // spareButton4
            // 
            spareButton4.DisplayStyle = ToolStripItemDisplayStyle.Image;
            spareButton4.Image = (System.Drawing.Image)resources.GetObject(az.un(-501130311));
            spareButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            spareButton4.Name = az.un(-501130406);
            spareButton4.Size = new System.Drawing.Size(23, 20);
            spareButton4.Text = az.un(-501130395);
            // 
            // spareSeparator2
            // 
            spareSeparator2.Name = az.un(-501130382);
            spareSeparator2.Size = new System.Drawing.Size(6, 6);
            // 
            // spareButton5
            // 
            spareButton5.DisplayStyle = ToolStripItemDisplayStyle.Image;
            spareButton5.Image = (System.Drawing.Image)resources.GetObject(az.un(-501130469));
            spareButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            spareButton5.Name = az.un(-501130438);
            spareButton5.Size = new System.Drawing.Size(23, 20);
            spareButton5.Text = az.un(-501130557);
            // 
            // spareButton6
            // 
            spareButton6.DisplayStyle = ToolStripItemDisplayStyle.Image;
            spareButton6.Image = (System.Drawing.Image)resources.GetObject(az.un(-501130530));
            spareButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            spareButton6.Name = az.un(-501130498);
            spareButton6.Size = new System.Drawing.Size(23, 20);
            spareButton6.Text = az.un(-501130600);
            // 
            // spareButton7
            // 
            spareButton7.DisplayStyle = ToolStripItemDisplayStyle.Image;
            spareButton7.Image = (System.Drawing.Image)resources.GetObject(az.un(-501130604));
            spareButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
            spareButton7.Name = az.un(-501130571);
            spareButton7.Size = new System.Drawing.Size(23, 20);
            spareButton7.Text = az.un(-501130672);
            // 
            // spareSeparator3
            // 
            spareSeparator3.Name = az.un(-501130643);
            spareSeparator3.Size = new System.Drawing.Size(6, 6);
            // 
            // mainTableLayoutPanel
            // 
            mainTableLayoutPanel.ColumnCount = 1;
            mainTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            mainTableLayoutPanel.Controls.Add(titlePanel, 0, 0);
            mainTableLayoutPanel.Controls.Add(supportPanel, 0, 2);
            mainTableLayoutPanel.Controls.Add(mainSplitContainer, 0, 1);
            mainTableLayoutPanel.Dock = DockStyle.Fill;
            mainTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            mainTableLayoutPanel.Name = az.un(-501130633);
            mainTableLayoutPanel.RowCount = 3;
            mainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 55F));
            mainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            mainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
            mainTableLayoutPanel.Size = new System.Drawing.Size(336, 576);
            mainTableLayoutPanel.TabIndex = 1;
            // 
            // titlePanel
            // 
            titlePanel.BackColor = System.Drawing.Color.BurlyWood;
            titlePanel.BorderStyle = BorderStyle.FixedSingle;
            titlePanel.Controls.Add(titleTableLayoutPanel);
            titlePanel.Dock = DockStyle.Fill;
            titlePanel.Location = new System.Drawing.Point(3, 3);
            titlePanel.Name = az.un(-501130721);
            titlePanel.Size = new System.Drawing.Size(330, 49);
            titlePanel.TabIndex = 3;
            // 
            // titleTableLayoutPanel
            // 
            titleTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            titleTableLayoutPanel.ColumnCount = 3;
            titleTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            titleTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 168F));
            titleTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            titleTableLayoutPanel.Controls.Add(logoPictureBox, 0, 0);
            titleTableLayoutPanel.Controls.Add(titleLabel, 1, 0);
            titleTableLayoutPanel.Controls.Add(limitedLabel, 2, 1);
            titleTableLayoutPanel.Dock = DockStyle.Fill;
            titleTableLayoutPanel.Font = new System.Drawing.Font(az.un(-501133425), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            titleTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            titleTableLayoutPanel.Name = az.un(-501130716);
            titleTableLayoutPanel.RowCount = 2;
            titleTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            titleTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 70F));
            titleTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            titleTableLayoutPanel.Size = new System.Drawing.Size(328, 47);
            titleTableLayoutPanel.TabIndex = 1;
            // 
            // logoPictureBox
            // 
            logoPictureBox.Dock = DockStyle.Fill;
            logoPictureBox.Location = new System.Drawing.Point(0, 0);
            logoPictureBox.Margin = new Padding(0);
            logoPictureBox.Name = az.un(-501130697);
            titleTableLayoutPanel.SetRowSpan(logoPictureBox, 2);
            logoPictureBox.Size = new System.Drawing.Size(50, 47);
            logoPictureBox.TabIndex = 0;
            logoPictureBox.TabStop = false;
            // 
            // titleLabel
            // 
            titleLabel.AutoSize = true;
            titleLabel.Dock = DockStyle.Fill;
            titleLabel.Font = new System.Drawing.Font(az.un(-501133425), 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            titleLabel.Location = new System.Drawing.Point(53, 0);
            titleLabel.Name = az.un(-501130785);
            titleTableLayoutPanel.SetRowSpan(titleLabel, 2);
            titleLabel.Size = new System.Drawing.Size(162, 47);
            titleLabel.TabIndex = 1;
            titleLabel.Text = az.un(-501130780);
            titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // limitedLabel
            // 
            limitedLabel.AutoSize = true;
            limitedLabel.Dock = DockStyle.Fill;
            limitedLabel.Font = new System.Drawing.Font(az.un(-501133425), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            limitedLabel.ForeColor = System.Drawing.Color.Blue;
            limitedLabel.Location = new System.Drawing.Point(218, 14);
            limitedLabel.Margin = new Padding(0, 0, 3, 0);
            limitedLabel.Name = az.un(-501130870);
            limitedLabel.Size = new System.Drawing.Size(107, 33);
            limitedLabel.TabIndex = 2;
            limitedLabel.Text = az.un(-501130850);
            limitedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // supportPanel
            // 
            supportPanel.BackColor = System.Drawing.Color.White;
            supportPanel.BorderStyle = BorderStyle.FixedSingle;
            supportPanel.Controls.Add(supportTableLayoutPanel);
            supportPanel.Dock = DockStyle.Fill;
            supportPanel.Location = new System.Drawing.Point(3, 499);
            supportPanel.Name = az.un(-501130844);
            supportPanel.Size = new System.Drawing.Size(330, 74);
            supportPanel.TabIndex = 0;
            // 
            // supportTableLayoutPanel
            // 
            supportTableLayoutPanel.ColumnCount = 3;
            supportTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.78571F));
            supportTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 88.21429F));
            supportTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 47F));
            supportTableLayoutPanel.Controls.Add(supportPictureBox, 0, 0);
            supportTableLayoutPanel.Controls.Add(supportRichTextBox, 1, 0);
            supportTableLayoutPanel.Controls.Add(supportButton, 2, 0);
            supportTableLayoutPanel.Dock = DockStyle.Fill;
            supportTableLayoutPanel.Font = new System.Drawing.Font(az.un(-501133425), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            supportTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            supportTableLayoutPanel.Name = az.un(-501130934);
            supportTableLayoutPanel.RowCount = 1;
            supportTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 87.83784F));
            supportTableLayoutPanel.Size = new System.Drawing.Size(328, 72);
            supportTableLayoutPanel.TabIndex = 2;
            // 
            // supportPictureBox
            // 
            supportPictureBox.Anchor = AnchorStyles.None;
            supportPictureBox.Image = (System.Drawing.Image)resources.GetObject(az.un(-501130914));
            supportPictureBox.Location = new System.Drawing.Point(0, 15);
            supportPictureBox.Margin = new Padding(0);
            supportPictureBox.Name = az.un(-501130881);
            supportPictureBox.Size = new System.Drawing.Size(33, 42);
            supportPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            supportPictureBox.TabIndex = 0;
            supportPictureBox.TabStop = false;
            // 
            // supportRichTextBox
            // 
            supportRichTextBox.BackColor = System.Drawing.Color.White;
            supportRichTextBox.BorderStyle = BorderStyle.None;
            supportRichTextBox.Dock = DockStyle.Fill;
            supportRichTextBox.Location = new System.Drawing.Point(36, 3);
            supportRichTextBox.Name = az.un(-501130982);
            supportRichTextBox.ReadOnly = true;
            supportRichTextBox.ScrollBars = RichTextBoxScrollBars.None;
            supportRichTextBox.Size = new System.Drawing.Size(241, 66);
            supportRichTextBox.TabIndex = 1;
            supportRichTextBox.Text = az.un(-501130970);
            // 
            // supportButton
            // 
            supportButton.Anchor = AnchorStyles.None;
            supportButton.Image = (System.Drawing.Image)resources.GetObject(az.un(-501131062));
            supportButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            supportButton.Location = new System.Drawing.Point(283, 15);
            supportButton.Name = az.un(-501131054);
            supportButton.Size = new System.Drawing.Size(41, 41);
            supportButton.TabIndex = 2;
            supportButton.UseVisualStyleBackColor = true;
            supportButton.Click += new System.EventHandler(supportButton_Click);
            // 
            // logoImageList
            // 
            logoImageList.ImageStream = (ImageListStreamer)resources.GetObject(az.un(-501131036));
            logoImageList.TransparentColor = System.Drawing.Color.Transparent;
            logoImageList.Images.SetKeyName(0, az.un(-501131111));
            logoImageList.Images.SetKeyName(1, az.un(-501131095));
            // 
            // MainMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(mainTableLayoutPanel);
            this.Name = az.un(-501131077);
            this.Size = new System.Drawing.Size(336, 576);
            mainSplitContainer.Panel1.ResumeLayout(false);
            mainSplitContainer.Panel2.ResumeLayout(false);
            mainSplitContainer.ResumeLayout(false);
            topSplitContainer.Panel1.ResumeLayout(false);
            topSplitContainer.Panel2.ResumeLayout(false);
            topSplitContainer.ResumeLayout(false);
            headerTableLayoutPanel.ResumeLayout(false);
            headerTableLayoutPanel.PerformLayout();
            menuTableLayoutPanel.ResumeLayout(false);
            menuTableLayoutPanel.PerformLayout();
            filterToolStrip.ResumeLayout(false);
            filterToolStrip.PerformLayout();
            projectToolStrip.ResumeLayout(false);
            projectToolStrip.PerformLayout();
            viewsToolStrip.ResumeLayout(false);
            viewsToolStrip.PerformLayout();
            viewsPanel.ResumeLayout(false);
            treeTableLayoutPanel.ResumeLayout(false);
            infoTableLayoutPanel.ResumeLayout(false);
            infoHeaderPanel.ResumeLayout(false);
            infoHeaderTableLayoutPanel.ResumeLayout(false);
            infoHeaderTableLayoutPanel.PerformLayout();
            spareTableLayoutPanel.ResumeLayout(false);
            mainTableLayoutPanel.ResumeLayout(false);
            titlePanel.ResumeLayout(false);
            titleTableLayoutPanel.ResumeLayout(false);
            titleTableLayoutPanel.PerformLayout();
            ((ISupportInitialize)logoPictureBox).EndInit();
            supportPanel.ResumeLayout(false);
            supportTableLayoutPanel.ResumeLayout(false);
            ((ISupportInitialize)supportPictureBox).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Container for designer components that need disposal; both image lists are created with
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem newRevisionMenuItem;
        private ToolStripMenuItem newRevisionWithDrawingMenuItem;
        private ToolStripSplitButton spareRevisionSplitButton;
        private ToolStripSplitButton revisionSplitButton;
        private Button treeCancelButton;
        private Button treeApplyButton;
        private ToolStripComboBox spareComboBox;
        private ToolStripMenuItem projectFilesMenuItem;
        private ToolStripMenuItem spareFilesMenuItem;
        private ToolStripMenuItem printDrwMenuItem;
        private Button infoToggleButton;
        private Button viewToggleButton;
        private ToolStripMenuItem externalFilesMenuItem;
        private ToolStripMenuItem spareExternalFilesMenuItem;
        private Label projectNameLabel;
        /// <summary>
        /// Two images for the toggle buttons. Their ImageIndex, 0 or 1, also serves as each
        /// toggle's state.
        /// </summary>
        private ImageList toggleImageList;
        private Label infoHeaderLabel;
        private ToolStripLabel spareLabel;
        /// <summary>
        /// Horizontal split with the header and menu above and the info area below.
        /// viewToggleButton_Click moves and locks its splitter.
        /// </summary>
        private SplitContainer mainSplitContainer;
        private ToolStripMenuItem spareNewRevisionMenuItem;
        /// <summary>
        /// Holds the detail control managed by ShowInfoControl.
        /// </summary>
        private Panel infoPanel;
        private Panel infoHeaderPanel;
        private ToolStripMenuItem printPdfMenuItem;
        private ToolStripMenuItem printMenuItem;
        private ToolStripMenuItem printDrawingMenuItem;
        private ToolStripSplitButton spareProjectSplitButton;
        private ToolStripSplitButton projectSplitButton;
        private TableLayoutPanel menuTableLayoutPanel;
        private ToolStrip projectToolStrip;
        private ToolStripMenuItem settingsMenuItem;
        private ToolStrip viewsToolStrip;
        private ToolStripButton reportsButton;
        private ReportsView reportsView;
        private ToolStripMenuItem spareNewRevisionWithDrawingMenuItem;
        private ToolStripMenuItem spareSettingsMenuItem;
        private SplitContainer topSplitContainer;
        private Panel sparePanel;
        /// <summary>
        /// Parent of the controls that ShowView switches between, including treeTableLayoutPanel.
        /// </summary>
        private Panel viewsPanel;
        private TableLayoutPanel spareTableLayoutPanel;
        private ToolStripButton templateButton;
        private TemplateView templateView;
        /// <summary>
        /// Holds the apply and cancel buttons above the measurement tree. It is shown by
        /// templateView_AddMultiClicked and hidden by HideTreeView.
        /// </summary>
        private TableLayoutPanel treeTableLayoutPanel;
        private TableLayoutPanel infoHeaderTableLayoutPanel;
        private TableLayoutPanel headerTableLayoutPanel;
        private TableLayoutPanel infoTableLayoutPanel;
        private ToolStripSeparator reportsSeparator;
        private ToolStripSeparator spareSeparator1;
        private ToolStripSeparator historySeparator;
        private ToolStripSeparator projectMenuSeparator1;
        private ToolStripSeparator projectMenuSeparator2;
        /// <summary>
        /// Four roots, then group, subgroup and leaf levels. Leaves (level 3) carry measurement
        /// keys as their Name.
        /// </summary>
        private TreeView measurementsTreeView;
        private ToolStripButton spareButton1;
        private ToolStripButton spareButton2;
        private ToolStripButton spareButton3;
        private ToolStripButton spareButton4;
        private ToolStripSeparator spareSeparator2;
        private ToolStripButton spareButton5;
        private ToolStripButton spareButton6;
        private ToolStripButton spareButton7;
        private ToolStripSeparator spareSeparator3;
        private ToolStrip filterToolStrip;
        private ToolStripLabel revisionLabel;
        /// <summary>
        /// Items are drwRevName strings from projectsData.
        /// </summary>
        private ToolStripComboBox revisionComboBox;
        private ToolStripLabel versionLabel;
        /// <summary>
        /// Items are boxed ints 1 to n for the selected revision, plus numbers appended by
        /// newRevisionMenuItem_Click.
        /// </summary>
        private ToolStripComboBox versionComboBox;
        private ToolStripButton historyButton;
        private ToolStripSeparator historyEndSeparator;
        private HistoryView historyView;
        private TableLayoutPanel mainTableLayoutPanel;
        private TableLayoutPanel titleTableLayoutPanel;
        private PictureBox logoPictureBox;
        private Label titleLabel;
        private TableLayoutPanel supportTableLayoutPanel;
        private PictureBox supportPictureBox;
        private RichTextBox supportRichTextBox;
        private Button supportButton;
        private Panel titlePanel;
        private Panel supportPanel;
        /// <summary>
        /// ArrangeView uses image 0 in limited mode and image 1 otherwise.
        /// </summary>
        private ImageList logoImageList;
        /// <summary>
        /// Shown only in limited mode.
        /// </summary>
        private Label limitedLabel;
        private ToolStripButton updateButton;

        /// <summary>
        /// One entry of projectsData. drwRevName is the text listed in revisionComboBox, and the
        /// count of ver_reportAmount sets how many version numbers are listed for it. Its keys and
        /// values are not read in this class.
        /// </summary>
        public struct projData
        {
            public string drwRevName;
            public System.Collections.Generic.SortedList<int, int> ver_reportAmount;
        }

        /// <summary>
        /// this enum defines the file format chosen as an event to Prin operation
        /// </summary>
        public enum FileFormat
        {
            /// <summary>
            /// the user chose the printing of a pdf file.
            /// </summary>
            Pdf = 0,
            /// <summary>
            /// the user chose the printing of a DRW file.
            /// </summary>
            DRW = 1
        }
    }
}
