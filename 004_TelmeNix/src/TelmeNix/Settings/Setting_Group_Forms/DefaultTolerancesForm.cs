/*
 * Edits a set of named tolerance entries, each holding a key type (Precision or Range) and the
 * predicates of two table panels, across one default configuration and optionally several other
 * configurations that share the same entry names. The tree lists the entry names, and the combo
 * box picks which configuration's values the right-hand panels show. Panel values live only in the
 * controls until SetDefaultToleranceList(name, config) writes them back: CheckValid does this
 * before any selection change, AfterSelect does it for the node being left, and the combo handler
 * does it for the configuration being left, each before new values are loaded. Add, copy, rename
 * and delete go through label-editing flags and are applied to every configuration so their entry
 * names stay in step. Callers read the results through properties that return clones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TelmeNix.Settings.Data_objects;
using System.Windows.Forms;

namespace TelmeNix.Settings.Setting_Group_Forms {
	public partial class DefaultTolerancesForm: Form {
		/// <summary>
		/// デフォルト設定のリストで作成する場合のコンストラクタ。（メッシュ独自部分の設定用）
		/// </summary>
		public DefaultTolerancesForm(DefaultToleranceConfiguration defaultConfig, SortedList<string, DefaultToleranceConfiguration> otherDTConfigs) {
			InitializeComponent();
			// M_createState makes mComboBox_SelectedIndexChanged only record the selected text
			// while the form is being filled in.
			M_createState = true;
			M_isCommonConfiguration = false;
			SetInformationMessage();

			string defaultMatcherName = SettingsDB.Resources.GetString("DEFAULT_MATCHE_NAME", IGManager.Culture);
			m_treeNodeEditting = false;
			m_treeNodeRenaming = false;
			m_treeNodeDupName = "";
			m_treeNodeCopying = false;
			m_treeNodeCopyingNewName = "";

			mComboBox.Items.Clear();

			//元のデータのCloneを作る
			mDefaultConfiguration = (DefaultToleranceConfiguration) defaultConfig.Clone();
			// Shown under the default configuration's own name, which the lookups compare with (as mEditPnlsButton_Click adds it).
			mComboBox.Items.Add(mDefaultConfiguration.Name);

			//その他の設定用データのディクショナリを作る
			miscDTConfigurations = new SortedList<string, DefaultToleranceConfiguration>();
			// Each other configuration is cloned and keyed by its own Name, not by its key in
			// otherDTConfigs, and listed in the combo after the default in the input's key order.
			foreach (DefaultToleranceConfiguration otherCfg in otherDTConfigs.Values) {
				miscDTConfigurations.Add(otherCfg.Name, (DefaultToleranceConfiguration) otherCfg.Clone());
				mComboBox.Items.Add(otherCfg.Name);
			}

			//treeViewの情報を埋める。
			for (int i = 0; i < mDefaultConfiguration.Count; i++) {
				// Tree nodes come only from the default configuration; the other configurations
				// are indexed by node text, so they must hold the same names.
				mTreeView.Nodes.Add(mDefaultConfiguration[i].Name);
			}

			//Configurationの初期化
			mComboBox.SelectedIndex = 0;

			//最初はすべての値がnotselect
			M_preSelectedNode = null;
			// The flag stops the radio handlers from cross-setting each other while the initial
			// choice is made.
			M_ignoreEventFlg = true;
			mPrecisionRadioButton.Checked  = true;
			M_ignoreEventFlg = false;
			// The panels stay hidden until a node is selected.
			mRightTableLayoutPanel.Visible = false;

			M_createState = false;
		}

		/// <summary>
		/// デフォルト設定のリスト（一つだけのもの）で作成する場合のコンストラクタ。（メッシュ共通部分の設定用）
		/// </summary>
		public DefaultTolerancesForm(List<DefaultToleranceType> dttList) {
			InitializeComponent();
			M_createState = true;
			M_isCommonConfiguration = true;

			// Zeroing the first row and hiding the toolbar removes the configuration selector,
			// since this mode has one configuration only.
			mTableLayoutPanel2.RowStyles[0].Height = 0;
			mToolStrip2.Visible = false;
			
			SetInformationMessage();

			string defaultMatcherName = SettingsDB.Resources.GetString("DEFAULT_MATCHE_NAME", IGManager.Culture);
			m_treeNodeEditting = false;
			m_treeNodeRenaming = false;
			m_treeNodeDupName = "";
			m_treeNodeCopying = false;
			m_treeNodeCopyingNewName = "";


			//元のデータのCloneを作る
			mDefaultConfiguration = new DefaultToleranceConfiguration(defaultMatcherName, true, dttList);

			//treeViewの情報を埋める。
			for (int i = 0; i < mDefaultConfiguration.Count; i++) {
				mTreeView.Nodes.Add(mDefaultConfiguration[i].Name);
			}

			//Configurationの初期化
			mComboBox.Items.Clear();
			mComboBox.Items.Add(defaultMatcherName);
			mComboBox.SelectedIndex = 0;

			//最初はすべての値がnotselect
			M_preSelectedNode = null;
			M_ignoreEventFlg = true;
			mPrecisionRadioButton.Checked  = true;
			M_ignoreEventFlg = false;
			mRightTableLayoutPanel.Visible = false;

			M_createState = false;
		}

		//ノード編集周り
		private bool m_treeNodeEditting;
		/// <summary>
		/// The flags mark a pending add, rename or copy. m_treeNodeDupName holds the old name for a
		/// rename and m_treeNodeCopyingNewName the source name for a copy. AfterLabelEdit and
		/// ChangeTreeNodeListValue read them, and the latter clears all three.
		/// </summary>
		private bool m_treeNodeRenaming;
		private string m_treeNodeDupName;
		private bool m_treeNodeCopying;
		private string m_treeNodeCopyingNewName;

		//よく使うもの
		private bool M_ignoreEventFlg;
		private bool M_createState;
		private bool M_isCommonConfiguration;
		/// <summary>
		/// The combo text selected before the latest change, so the combo handler can save the
		/// panels into the configuration being left.
		/// </summary>
		private string m_comboTextBefore;

		//表示しているデータを記憶しておくField。
		private DefaultToleranceConfiguration mDefaultConfiguration;
		/// <summary>
		/// Keyed by configuration name; the combo items after the first are these keys.
		/// </summary>
		private SortedList<string, DefaultToleranceConfiguration> miscDTConfigurations;

		//直近で値をチェックした場合に選択されていたノード
		private TreeNode M_preSelectedNode;


		#region このクラスをWinFormで使う上で必要なdesignerいじり
		/// <summary>
		/// 設定つながりの情報
		/// </summary>
		public List<DefaultToleranceType> DefaultToleranceList {
			// Returns the default configuration's list as that class exposes it, without the Clone
			// used by the two properties below.
			get { return mDefaultConfiguration.DefaultToleranceList; }
		}

		/// <summary>
		/// 現在編集中のもの
		/// </summary>
		public DefaultToleranceConfiguration DefaultConfiguration {
			get {
				// A clone, so changes made by the caller do not reach the form's working copy.
				return (DefaultToleranceConfiguration) mDefaultConfiguration.Clone();
			}
		}

		/// <summary>
		/// 編集中のmisc
		/// </summary>
		public SortedList<string, DefaultToleranceConfiguration> OtherConfigurations {
			get {
				SortedList<string, DefaultToleranceConfiguration> result = new SortedList<string, DefaultToleranceConfiguration>();

				foreach (string item in miscDTConfigurations.Keys) {
					// Each configuration is cloned into a new sorted list under the same key.
					result.Add(item, (DefaultToleranceConfiguration) miscDTConfigurations[item].Clone());
				}
				return result;
			}
		}
		#endregion


		/// <summary>
		/// 説明文を表示する。
		/// </summary>
		private void SetInformationMessage() {
			// The texts come from resources for IGManager.Culture and replace the designer's fixed
			// texts; both constructors call this right after InitializeComponent.
			mAddButton.Text = SettingsDB.Resources.GetString("ADD_BUTTON", IGManager.Culture);
			mDeleteButton.Text = SettingsDB.Resources.GetString("DELETE_BUTTON", IGManager.Culture);
			mAddToolStripMenuItem.Text = SettingsDB.Resources.GetString("ADD_TOOLSTRIP1_ITEM", IGManager.Culture);
			mDeleteToolStripMenuItem.Text = SettingsDB.Resources.GetString("DELETE_BUTTON", IGManager.Culture);

			mRenameToolStripMenuItem.Text = SettingsDB.Resources.GetString("RENAME_TOOLSTRIP1_ITEM", IGManager.Culture);

			mIdMatccherGroupBox.Text = SettingsDB.Resources.GetString("ALL_THEESOLD", IGManager.Culture);

			mPrecisionRadioButton.Text = SettingsDB.Resources.GetString("PRECISION_OPTION", IGManager.Culture);
			mRangeRadioButton.Text = SettingsDB.Resources.GetString("RANGE_OPTION", IGManager.Culture);
			mPrecisionGroupBox.Text = SettingsDB.Resources.GetString("PRECISION_CATEGORY", IGManager.Culture);
			mRangeGroupBox.Text = SettingsDB.Resources.GetString("RANGE_CATEGORY", IGManager.Culture);
			mLabel.Text = SettingsDB.Resources.GetString("DEFAULT_THRESHOLD_CONFIGURATIONS", IGManager.Culture);
			mEditPanelsButton.Text = SettingsDB.Resources.GetString("CONFIG_BUTTON", IGManager.Culture);
		}

		#region GUIのイベントハンドラ

		/// <summary>
		/// 指定したラベルのTreeNodeの値を指定したMatccherのPredicateNumSetの現在の値を移す。
		/// </summary>
		private void SetDefaultToleranceList(string newName, string matcherTypeName) {
			// Writes the panels into the entry named newName of the configuration named
			// matcherTypeName: the checked radio button gives the key type, and both tables are
			// read from their rows. Callers must pass the node and configuration that the panels
			// currently show.
			DefaultToleranceType tmpDTdata = GetDefaultToleranceConfiguration(newName, matcherTypeName);
						
			tmpDTdata.DefaultKeyType = mPrecisionRadioButton.Checked ? DefaultToleranceType.KeyType.Precision : DefaultToleranceType.KeyType.Range;
			tmpDTdata.PrecisionPredicates = mPredicatePrecisionSettingPanel.BuildPredicates();
			tmpDTdata.RangePredicates = mPredicateRangeSettingPanel.GetRanges();
		}

		/// <summary>
		/// ノードの名前とMatccherの名前から値を求める。
		/// </summary>
		private DefaultToleranceType GetDefaultToleranceConfiguration(string newName, string matcherTypeName) {
			// The default configuration is matched by name; any other name is looked up in
			// miscDTConfigurations.
			if (matcherTypeName.Equals(mDefaultConfiguration.Name)) {
				return mDefaultConfiguration[newName];
			} else {
				return miscDTConfigurations[matcherTypeName][newName];
			}
		}

		/// <summary>
		/// 指定したラベルのTreeNodeの値を指定したMatccherの値に移す。
		/// </summary>
		private void SetDefaultToleranceList(string newName) {
			// Loads the entry from the configuration selected in the combo into the radio buttons
			// and both tables, or hides the panels when no entry comes back.
			DefaultToleranceType defaultToleranceType = GetNodeName(newName);
			if (defaultToleranceType == null) {
				mRightTableLayoutPanel.Visible = false;
				return;
			}

			//判定タイプ系は選択タイプによって
			if (defaultToleranceType.DefaultKeyType == DefaultToleranceType.KeyType.Precision) {
				mPrecisionRadioButton.Checked = true;
			} else {
				mRangeRadioButton.Checked = true;
			}

			//各判定ラッパー種類の値
			mPredicatePrecisionSettingPanel.LoadPredicates(defaultToleranceType.PrecisionPredicates);
			mPredicateRangeSettingPanel.LoadRanges(defaultToleranceType.RangePredicates);

			//panelを表示する
			mRightTableLayoutPanel.Visible = true;
		}

		/// <summary>
		/// ラベルから値を求める。存在しなかった場合にはnullを返す。検証はしない。
		/// </summary>
		private DefaultToleranceType GetNodeName(string newName) {
			// Index 0 holds the default configuration in both constructors and after the combo is
			// rebuilt; the other items are keys of miscDTConfigurations.
			if (mComboBox.SelectedIndex == 0) {
				return mDefaultConfiguration[newName];
			} else {
				string selItem = mComboBox.SelectedItem + string.Empty;
				return miscDTConfigurations[selItem][newName];
			}
		}

		/// <summary>
		///TreeNode削除
		/// </summary>
		private void mDeleteButton_Click(object sender, EventArgs e) {
			DeleteNode();
		}

		private void DeleteNode() {
			if (mTreeView.SelectedNode == null) {
				return;
			}
			TreeNode tempNode = mTreeView.SelectedNode;
			mTreeView.SelectedNode = null;

			// The entry is removed from every configuration so each keeps the same names as the
			// tree.
			mDefaultConfiguration.RemoveToleranceType(tempNode.Text);
			if (!M_isCommonConfiguration) {
				foreach (DefaultToleranceConfiguration defaultToleranceconfiguration in miscDTConfigurations.Values) {
					defaultToleranceconfiguration.RemoveToleranceType(tempNode.Text);
				}
			}
			mTreeView.Nodes.Remove(tempNode);
			mRightTableLayoutPanel.Visible = false;
		}

		/// <summary>
		/// 正式に開いているものを保存する。
		/// </summary>
		public bool CheckValid() {
			// Hidden panels hold no edit, so there is nothing to check or save.
			if (mRightTableLayoutPanel.Visible) {
				// Both tables must validate, and only then are the panel values saved into the
				// selected node under the currently selected configuration.
				bool retFlg = mPredicateRangeSettingPanel.ValidateAllRows() && mPredicatePrecisionSettingPanel.AreTolerancesValid();
				if (retFlg && mTreeView.SelectedNode != null) {
					TreeNode sel = mTreeView.SelectedNode;
					SetDefaultToleranceList(sel.Text, string.Concat(mComboBox.SelectedItem, string.Empty));
				}
				return retFlg;
			} else {
				return true;
			}
		}

		/// <summary>
		/// RadioButton Precision チェック状態の変更
		/// </summary>
		private void mPrecisionRadioButton_CheckedChanged(object sender, EventArgs e) {
			if (!M_ignoreEventFlg) {
				// Keeps the two buttons opposite: checking one unchecks the other.
				mRangeRadioButton.Checked = !mPrecisionRadioButton.Checked;
			}
		}

		/// <summary>
		/// RadioButton Range チェック状態の変更
		/// </summary>
		private void mRangeRadioButton_CheckedChanged(object sender, EventArgs e) {
			if (!M_ignoreEventFlg) {
				mPrecisionRadioButton.Checked = !mRangeRadioButton.Checked;
			}
		}

		/// <summary>
		/// TreeNodeの選択解除前に、買えるかどうか判定する
		/// </summary>
		private void mTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e) {
			// Runs before each selection change. An invalid panel cancels the change, so the user
			// stays on the node; a valid one is saved, and the node being left is remembered for
			// AfterSelect.
			bool retFlg = CheckValid();
			if (retFlg) {
				M_preSelectedNode = mTreeView.SelectedNode;
			} else {
				e.Cancel = true;
			}
		}

		/// <summary>
		/// TreeNodeの選択後。
		/// </summary>
		private void mTreeView_AfterSelect(object sender, TreeViewEventArgs e) {
			TreeNode sel = mTreeView.SelectedNode;
			//選択の解除が起こった（TreeNodeの選択解除前で買えるかどうか判定した）場合
			if (M_preSelectedNode != null && !M_preSelectedNode.Equals(sel)) {
				// Saves the panels into the node just left before they are overwritten with the
				// new node's values below.
				SetDefaultToleranceList(M_preSelectedNode.Text, string.Concat(mComboBox.SelectedItem, string.Empty));
				M_preSelectedNode = null;
			}

			// A node just added by mAddButton_Click has no entry yet, so the panels stay hidden
			// until its label edit completes.
			if (m_treeNodeEditting) {
				mRightTableLayoutPanel.Visible = false;
				return;
			}
			mRightTableLayoutPanel.Visible = true;
			SetDefaultToleranceList(sel.Text);
		}

		/// <summary>
		///Edit文字列が存在するかどうか
		/// </summary>
		private void mTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e) {
			// Label is null when an edit ends without new text; with no add, rename or copy
			// pending, nothing needs doing.
			if (e.Label == null && (!m_treeNodeEditting && !m_treeNodeRenaming && !m_treeNodeCopying)) {
				//Editで入力が存在しないものに対して、実行させたくはない。
				return;
			}

			// During an add, copy or rename a name is required, so an empty or blank label reopens
			// the editor with a message; for example, "  " trims to empty and is rejected.
			if ((e.Label == null && (m_treeNodeEditting || m_treeNodeRenaming || m_treeNodeCopying))
				|| (e.Label != null && e.Label.Trim().Equals(string.Empty))) {
				//削除以外でEditで入力が存在しない場合はキャンセル表示。
				e.CancelEdit = true;
				MessageBox.Show(SettingsDB.Resources.GetString("CANCEL_EDIT", IGManager.Culture));
				e.Node.BeginEdit();
				return;
			} else {
				string text = e.Label.Trim();

				//全スレイブ名取得
				List<string> kindNameList = new List<string>();
				// Names are checked against the default configuration, which holds the same names
				// as the others.
				foreach (DefaultToleranceType item in mDefaultConfiguration.DefaultToleranceList) {
					kindNameList.Add(item.Name);
				}

				//重複していなかったか
				bool isDuplicated = kindNameList.Contains(text);
				// Renaming to the unchanged name is allowed: the rename flag is cleared and
				// nothing else changes.
				if (isDuplicated && m_treeNodeRenaming && text.Equals(m_treeNodeDupName)) {
					m_treeNodeRenaming = false;
					return;
				} else if (isDuplicated) {
					e.CancelEdit = true;
					MessageBox.Show(SettingsDB.Resources.GetString("DUPLICATE_EDIT", IGManager.Culture));
					e.Node.BeginEdit();
					return;
					//文字列長が20字を超えてはいけない
				} else if (text.Length > 20) {
					e.CancelEdit = true;
					MessageBox.Show(SettingsDB.Resources.GetString("MAXIMUM_NUMBER_EDIT", IGManager.Culture));
					e.Node.BeginEdit();
					return;
				}

				//変更点がもしあった場合の更新
				if (!e.Node.Text.Trim().Equals(text)) {
					ChangeTreeNodeListValue(e, text);
				}
			}
		}

		/// <summary>
		/// TreeView中のNodeのLabelListをCloneしたListの情報を更新する
		/// </summary>
		private void ChangeTreeNodeListValue(NodeLabelEditEventArgs e, string newLabel) {
			// Applies the pending operation to every configuration, then shows and loads the entry
			// and clears all flags.
			e.Node.Text = newLabel;

			if (!m_treeNodeEditting && !m_treeNodeRenaming && !m_treeNodeCopying) {
				//操作用のflagが何も立っていなければ終了
				return;
			}

			if (m_treeNodeEditting) {
				mDefaultConfiguration.AddToleranceType(new DefaultToleranceType(newLabel));

				if (!M_isCommonConfiguration) {
					foreach (DefaultToleranceConfiguration defaultToleranceconfiguration in miscDTConfigurations.Values) {
						defaultToleranceconfiguration.AddToleranceType(new DefaultToleranceType(newLabel));
					}
				}
			} else if (m_treeNodeRenaming) {
				// A rename changes Name on the existing entries in place, found by the old name
				// kept in m_treeNodeDupName.
				mDefaultConfiguration[m_treeNodeDupName].Name = newLabel;

				if (!M_isCommonConfiguration) {
					foreach (DefaultToleranceConfiguration defaultToleranceconfiguration in miscDTConfigurations.Values) {
						defaultToleranceconfiguration[m_treeNodeDupName].Name = newLabel;
					}
				}
			} else if (m_treeNodeCopying) {
				// The copy source is read from the configuration selected in the combo, and each
				// other configuration receives a clone of that same entry, not of its own entry
				// with the source name.
				DefaultToleranceType sourceDTType = GetNodeName(m_treeNodeCopyingNewName);
				DefaultToleranceType newType = (DefaultToleranceType) sourceDTType.Clone();
				newType.Name = newLabel;
				mDefaultConfiguration.AddToleranceType(newType);

				if (!M_isCommonConfiguration) {
					foreach (DefaultToleranceConfiguration defaultToleranceconfiguration in miscDTConfigurations.Values) {
						defaultToleranceconfiguration.AddToleranceType((DefaultToleranceType) newType.Clone());
					}
				}
			}

			//表示する
			mRightTableLayoutPanel.Visible = true;
			SetDefaultToleranceList(newLabel);

			//flag立てて終了
			m_treeNodeEditting = false;
			m_treeNodeRenaming = false;
			m_treeNodeCopying = false;
		}

		/// <summary>
		///TreeNode右クリック押下
		/// </summary>
		private void mTreeView_MouseClick(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Right) {
				// Opens the menu at the click point, which is given in tree coordinates.
				mContextMenuStrip1.Show(mTreeView, e.Location);
			}
		}

		private void mDeleteToolStripMenuItem_Click(object sender, EventArgs e) {
			if (mTreeView.SelectedNode == null) {
				return;
			}
			DeleteNode();
		}

		//Tree追加
		private void mAddButton_Click(object sender, EventArgs e) {
			// Set before the selection changes so that AfterSelect keeps the panels hidden for the
			// nameless node; selecting it also runs BeforeSelect, which saves the node being left.
			m_treeNodeEditting = true;
			TreeNode node = new TreeNode();
			int index = mTreeView.Nodes.Add(node);

			mTreeView.SelectedNode = mTreeView.Nodes[index];
			mTreeView.SelectedNode.BeginEdit();
		}

		//複製
		private void cloneToolStripMenuItem_Click(object sender, EventArgs e) {
			if (mTreeView.SelectedNode == null) {
				return;
			}
			m_treeNodeCopying = true;
			// The source name is kept for ChangeTreeNodeListValue, which copies that entry once
			// the new node is named.
			m_treeNodeCopyingNewName = mTreeView.SelectedNode.Text;
			TreeNode node = new TreeNode();
			int index = mTreeView.Nodes.Add(node);

			mTreeView.SelectedNode = mTreeView.Nodes[index];
			mTreeView.SelectedNode.BeginEdit();
		}

		//改名
		private void mRenameToolStripMenuItem_Click(object sender, EventArgs e) {
			if (mTreeView.SelectedNode == null) {
				return;
			}
			// Saves the panels under the old name, if they validate, before the entry is renamed.
			CheckValid();
			m_treeNodeRenaming = true;
			m_treeNodeDupName = mTreeView.SelectedNode.Text;
			mTreeView.SelectedNode.BeginEdit();
		}

		/// <summary>
		/// 泥縄式の他の設定の編集ダイヤログ起動。
		/// </summary>
		private void mEditPnlsButton_Click(object sender, EventArgs e) {
			// The dialog starts from the current other-configuration names and returns the edited
			// list in ConfigurationNameList.
			EditDTConfigListForm dlg = new EditDTConfigListForm(miscDTConfigurations.Keys);
			dlg.ShowDialog();
			bool changed = false;

			//削除されたものは削除
			IList<string> dlgConfigNameList = dlg.ConfigurationNameList;
			// Walks backward so RemoveAt does not shift keys still to be checked: with keys A, B,
			// C and a returned list of A, C, index 2 keeps C, index 1 removes B and index 0 keeps
			// A.
			for (int i = miscDTConfigurations.Count - 1; i >= 0; i--) {
				if (!dlgConfigNameList.Contains(miscDTConfigurations.Keys[i])) {
					miscDTConfigurations.RemoveAt(i);
					changed = true;
				}
			}

			//足されたものは足す
			foreach (string configName in dlgConfigNameList) {
				if (!miscDTConfigurations.ContainsKey(configName)) {
					// A new configuration starts as a clone of the default, so it holds the same
					// entries and values, under the name from the dialog.
					DefaultToleranceConfiguration newConfig = (DefaultToleranceConfiguration) mDefaultConfiguration.Clone();
					newConfig.Name = configName;
					miscDTConfigurations.Add(newConfig.Name, newConfig);
					changed = true;
				}
			}

			//必要に応じて、comboBoxを更新
			if (changed) {
				// Remembers the configuration shown so the rebuilt combo can select it again; if
				// it was removed, index 0 (the default) is selected.
				string selName = mComboBox.SelectedItem + string.Empty;
				int newIndex = 0;

				mComboBox.Items.Clear();
				mComboBox.Items.Add(mDefaultConfiguration.Name);
				foreach (string item in miscDTConfigurations.Keys) {
					int tindex = mComboBox.Items.Add(item);
					if (selName.Equals(item)) {
						newIndex = tindex;
					}
				}
				// This raises SelectedIndexChanged, whose handler returns at once if the selected
				// text is unchanged.
				mComboBox.SelectedIndex = newIndex;
			}
		}

		private void mComboBox_SelectedIndexChanged(object sender, EventArgs e) {
			// Ignores events that leave the selected name unchanged, such as reselection after the
			// combo is rebuilt.
			if (m_comboTextBefore != null && m_comboTextBefore.Equals(string.Concat(mComboBox.SelectedItem, string.Empty))) {
				return;
			}
			TreeNode sel = mTreeView.SelectedNode;
			// While the form is being built, or with no node selected, only the name is recorded.
			if (M_createState || sel == null) {
				m_comboTextBefore = string.Concat(mComboBox.SelectedItem, string.Empty);
				return;
			}

			// The configuration being left may just have been removed by mEditPnlsButton_Click, so
			// the panels are saved into it only if it still exists.
			if (mDefaultConfiguration.Name.Equals(m_comboTextBefore) || miscDTConfigurations.ContainsKey(m_comboTextBefore)) {
				SetDefaultToleranceList(sel.Text, m_comboTextBefore);
			}
			mRightTableLayoutPanel.Visible = true;
			// The selected node's values are then loaded from the newly selected configuration.
			SetDefaultToleranceList(sel.Text);
			m_comboTextBefore = string.Concat(mComboBox.SelectedItem, string.Empty);
		}
		#endregion
	}
}
