namespace TelmeNix.Forms.InfoControls
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using TelmeNix.Settings.Data_objects;

    /// <summary>
    /// Die Klasse <see cref="MeasurementUserControl"/> wird benutzt
    /// auf Grundlage der Daten einer Messung und anderer GUI-Daten
    /// ( equipment_list und mstDef_list ) ein 
    /// <see cref="System.Windows.Forms.UserControl"/> anzuzeigen.
    /// </summary>
    /// <para>
    /// Es ist ein Steuerelement, dass Informationen zu Messungen anzeigen
    /// soll.
    /// </para>
    /// <para>
    /// Das <see cref="UserControl"/> besteht aus einzelnen Gruppenfeldern,
    /// die je nach Angabe aktiviert bzw. angezeigt werden.
    /// </para>
    /// <para>
    /// Es werden immer die Namen des Equipments angezeigt, dass mit 
    /// dieser Messung verbunden ist. Änderungen an der Zuordung zum aktuellen 
    /// Equipment, sind über den Button "Delete" und "Restore" zu regeln.
    /// </para>
    public partial class MeasurementUserControl : System.Windows.Forms.UserControl
    {
        #region Public Structs
        /// <summary>
        /// Holds a pair of display values plus a flag choosing which one is shown. As a struct it
        /// uses the default field-by-field Equals, so Items.IndexOf finds a freshly parsed copy
        /// that has the same three fields.
        /// </summary>
        public struct doubleValueItem
        {
            #region Private variables
            private bool showValue_2;
            private string value_1;
            private string value_2;
            #endregion

            public void SetValues(string _value1, string _value2, bool _showValue2)
            {
                this.value_1 = _value1;
                this.value_2 = _value2;
                this.showValue_2 = _showValue2;
            }

            /// <summary>
            /// Parses the form written by GetSaveString, e.g. ";PS1;Port switch;True;". Dropping
            /// the first and last character gives "PS1;Port switch;True", which splits into value_1
            /// "PS1", value_2 "Port switch" and the flag true. Null or empty input is rejected
            /// before any parsing.
            /// </summary>
            public void SetValues(string values)
            {
                // Null-Input?
                if (values == null || values == string.Empty)
                {
                    throw new System.Exception(
                        "Input in the 'doubleValueItem.SetValues' is 'null' or empty.");
                }

                string[] sparators,splited;
                sparators = new string[] { ";" };
                // Getrennten Wert in splited zuordnen
                values = values.Substring(1,values.Length - 2);
                // StringSplitOptions.None keeps empty fields, so ";;x;False;" still yields three
                // parts with an empty value_1. A text with fewer than two separators leaves too
                // few parts and the index below throws; the constructor's catch relies on that to
                // skip bad entries.
                splited = values.Split(sparators,StringSplitOptions.None);
                // Stale zuordnung
                this.value_1 = splited[0];
                this.value_2 = splited[1];
                // Any flag text that bool.TryParse rejects, or a missing third part, counts as
                // false, so ToString then shows value_1.
                if (!bool.TryParse(splited[2],out this.showValue_2))
                {
                    this.showValue_2 = false;
                }

            }

            /// <summary>
            /// The combo box shows this text, so the flag decides which of the two values the user
            /// sees.
            /// </summary>
            public override string ToString()
            {
                if (!this.showValue_2) return this.value_1;
                return this.value_2;
            }

            public string GetSaveString()
            {
                // The leading and trailing ";" are what SetValues strips again. If either side
                // changes, saved entries no longer round-trip.
                return ";" + this.value_1 + ";" + this.value_2 + ";" + 
                                                 this.showValue_2 + ";";
            }

        }
        #endregion

        #region Private variables
        /// <summary>
        /// Die Klassifizierung des angezeitgen Messwerts.
        /// </summary>
        private string classification;
        /// <summary>
        /// Die ID der Messung, die von der zugehöringen "TaskDefiniton" 
        /// Klasse stammt.
        /// </summary>
        private int measId;
        /// <summary>
        /// Sagt ob das Objekt sich auf der ersten Hierachiestufe befindet.
        /// </summary>
        private bool isFstLvl;
        /// <summary>
        /// Sagt ob das Objekt Bestandteil der Location ist.
        /// </summary>
        private bool isPartOfLocation;
        #endregion

        #region Events

        #region Appearance_Changed
        /// <summary>
        /// Beim Ändern der 
        /// <see cref="TelmeNix.Controls.InfoControls.MeasurementUserControl.Appearance"> Skin </see>. 
        /// </summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event EventHandler Appearance_Changed;
        /// <summary>
        /// Hilfsmethode: löst das Event Appearance_Changed aus,
        /// wenn ein neuer Wert in das Appearance-Attribut eintragen wurde.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RaiseAppearanceChanged(object sender,EventArgs e)
        {
            // The check skips the call when no handler is attached. The Synchronized attribute
            // locks only the add and remove accessors, not this raise.
            if (this.Appearance_Changed != null)
            {
                this.Appearance_Changed(sender,e);
            }
        }
        #endregion

        #region Equipment_Changed
        /// <summary>
        /// Beim Ändern der <see cref="TelmeNix.Controls.InfoControls.
        /// MeasurementUserControl.Equipment"> Equipment </see> von
        /// <see cref="TelmeNix.Controls.InfoControls.MeasurementUserControl"/>. 
        /// </summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event EventHandler Equipment_Changed;
        /// <summary>
        /// Hilfsmethode: löst das Event Equipment_Changed aus,
        /// wenn ein neuer Wert in das Equipment-Attribut eintragen wurde.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RaiseEquipmentChanged(object sender,EventArgs e)
        {
            if (this.Equipment_Changed != null)
            {
                this.Equipment_Changed(sender,e);
            }
        }
        #endregion

        #region LocX_Changed
        /// <summary>
        /// Beim Ändern der 
        /// <see cref="TelmeNix.Controls.InfoControls.MeasurementUserControl.LocX"> Location - LocX </see>
        /// von <see cref="TelmeNix.Controls.InfoControls.MeasurementUserControl"/>.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event EventHandler LocX_Changed;
        /// <summary>
        /// Hilfsmethode: löst das Event LocX_Changed aus,
        /// wenn ein neuer Wert in das LocX-Attribut eintragen wurde.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RaiseLocXChanged(object sender,EventArgs e)
        {
            if (this.LocX_Changed != null)
            {
                this.LocX_Changed(sender,e);
            }
        }
        #endregion

        #region LocY_Changed
        /// <summary>
        /// Beim Ändern der 
        /// <see cref="TelmeNix.Controls.InfoControls.MeasurementUserControl.LocY"> Location - LocY </see>
        /// von <see cref="TelmeNix.Controls.InfoControls.MeasurementUserControl"/>.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event EventHandler LocY_Changed;
        /// <summary>
        /// Hilfsmethode: löst das Event LocY_Changed aus,
        /// wenn ein neuer Wert in das LocY-Attribut eintragen wurde.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RaiseLocYChanged(object sender,EventArgs e)
        {
            if (this.LocY_Changed != null)
            {
                this.LocY_Changed(sender,e);
            }
        }
        #endregion

        #region MeasurementType_Changed
        /// <summary>
        /// Beim Ändern des  "
        /// <see cref="TelmeNix.Controls.InfoControls.MeasurementUserControl.MeasurmentType"> Messung-Type </see>".
        /// </summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event MeasurementUserControlEventHandler MeasurementType_Changed;
        /// <summary>
        /// Hilfsmethode: löst das Event MeasurementType_Changed aus,
        /// wenn ein neuer Messung-Type ausgewählt wurde.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="measID"></param>
        /// <param name="type"></param>
        private void RaiseMeasurementType_Changed(object sender,int measID,object type)
        {
            if (this.MeasurementType_Changed != null)
            {
                // type carries the display text of the newly selected measurement type.
                this.MeasurementType_Changed(sender,measID,type);
            }
        }
        #endregion

        #region PickButton_Clicked
        /// <summary>
        /// Das Event <see cref="PickButton_Clicked"/> wird ausgelöst, 
        /// wenn der Button <see cref="MeasurementUserControl.btnEnabled"/> 
        /// geklickt wird.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event MeasurementUserControlEventHandler PickButton_Clicked;
        /// <summary>
        /// Hilfsmethode: löst das Event PickButton_Clicked aus,
        /// bei einem Klick auf den Pick-Button
        /// </summary>
        /// <param name="sender">das Steuerelement, dass das Event auslöst.</param>
        /// <param name="measID">Die ID der Messung.</param>
        /// <param name="isSelected">Der neue Zustand.</param>
        private void RaisePickButton_Clicked(object sender,int measID,object isSelected)
        {
            if (this.PickButton_Clicked != null)
            {
                // isSelected is false after a delete and true after a restore.
                this.PickButton_Clicked(sender,measID,isSelected);
            }
        }
        #endregion 

        #endregion

        #region Public Properties
        /// <summary>
        /// Ruft das Integer-Attribut "Appearance" ab.
        /// </summary>
        public int Appearance
        {
            get
            {
                // The up-down control's Value is a decimal and is converted to int for callers.
                return System.Convert.ToInt32(this.nupd_Appearance.Value);
            }
        }
        /// <summary>
        /// Ruft das Equipment ab, dass mit diesem Messobjekt verbunden ist.
        /// </summary>
        public Equipment Equipment
        {
            get
            {
                // Unboxing a null SelectedItem throws, so this needs an equipment entry to be
                // selected.
                return ((Equipment)this.cb_equip.SelectedItem);
            }
        }
        /// <summary>
        /// Ruft das String-Attribut "LocX" ab.
        /// </summary>
        public string LocX
        {
            get
            {
                return this.cb_locX.Text;
            }
        }
        /// <summary>
        /// Ruft das Integer-Attribut "LocY" ab.
        /// </summary>
        public int LocY
        {
            get
            {
                return System.Convert.ToInt32(this.nupd_locY.Value);
            }
        }
        /// <summary>
        /// Ruft das String-Attribut "MeasurmentType" ab.
        /// </summary>
        public string MeasurmentType
        {
            get
            {
                // Needs a selected type; with SelectedIndex -1 the Items indexer throws.
                return this.comboMeasurmentType.Items[comboMeasurmentType.SelectedIndex].ToString();
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initialisiert die statischen
        /// Komponenten des Fenster, und wechselt
        /// an der Parameter "equip" die Anzeige das
        /// Steuerelement entsprechend. 
        /// </summary>
        /// <param name="measId"> ID der Messobjekt </param>
        /// <param name="locX"> X-Location der Messobjekt </param>
        /// <param name="locY"> Y-Location der Messobjekt </param>
        /// <param name="equip"> Aktive Equipment der Messobjekt </param>
        /// <param name="appearance"> Appearance der Messobjekt </param>
        /// <param name="type"> Art die Messung </param>
        /// <param name="reqControl"> Steuerelement, das die technischen
        /// Informationen anzeigt.
        /// </param>
        /// <param name="equipList"> Alle beteiligte Equipment für alle Messobjekte. 
        /// </param>
        /// <param name="measDefList"> Alle beteiligte MessobjetDefinitionen. </param>
        public MeasurementUserControl(int measId,string locX,int locY,string equip,
                                      int appearance,string type,Control reqControl,
                                      ref List<string> equipList,
                                      ref List<MeasurmentDefinitionObject> measDefList,
                                      string swName,string userName,bool isFstLvl,
                                      bool isPartOfLocation)
        {
            // Initialisation 
            this.InitializeComponent();

            // Multilingual
            this.gb_equipment.Text =
                IGManager.Strings.GetString(Lang_Spec_Set.equipment_str,IGManager.Culture);
            this.gb_equip.Text =
                IGManager.Strings.GetString(Lang_Spec_Set.switch_str,IGManager.Culture);
            this.btnEnabled.Text =
                IGManager.Strings.GetString(Lang_Spec_Set.delete_str,IGManager.Culture);
            this.gb_location.Text =
                IGManager.Strings.GetString(Lang_Spec_Set.location_str,IGManager.Culture);
            this.lbl_Locx.Text =
                IGManager.Strings.GetString(Lang_Spec_Set.locX_str,IGManager.Culture);
            this.lbl_Locy.Text =
                IGManager.Strings.GetString(Lang_Spec_Set.locY_str,IGManager.Culture);
            this.gb_name.Text =
                IGManager.Strings.GetString(Lang_Spec_Set.name_str,IGManager.Culture);
            this.gb_locY.Text =
                IGManager.Strings.GetString(Lang_Spec_Set.measurmentName_str,IGManager.Culture);
            this.gb_MeasResult.Text =
                IGManager.Strings.GetString(Lang_Spec_Set.measVal_str,IGManager.Culture);
            this.lbl_measResult.Text =
                IGManager.Strings.GetString(Lang_Spec_Set.type_str,IGManager.Culture);

            // Initialisation der Instanzvariables
            this.measId = measId;
            // This flag, unlike IsPartOfLocation(), is what SetView uses to decide whether the
            // delete button may be offered.
            this.isFstLvl = isFstLvl;
            this.isPartOfLocation = isPartOfLocation;
            this.tb_sw_name.Text = swName;
            this.tb_mst_name.Text = userName;

            // Initialisation des LocX-Attributes
            this.cb_locX.SelectedIndex = cb_locX.Items.IndexOf(locX);
            // Initialisation des LocY-Attributes
            this.nupd_locY.Value = System.Convert.ToDecimal(locY);
            // Initialisation des Appearance-Attributes
            this.nupd_Appearance.Value = System.Convert.ToDecimal(appearance);


            // Step 1: List alle Equipment ein
            foreach (string equipEntry in equipList)
            {
                // Each entry is parsed on its own, and an entry that fails is silently left out of
                // the list, so one bad string does not block the others.
                try
                {
                    doubleValueItem val = new doubleValueItem();
                    val.SetValues(equipEntry); 
                    this.cb_equip.Items.Add(val);
                }
                catch(Exception)
                {
                }
            }

            // Step 2: Selectiere das aktuelle Equipment in der ComboBox
            try
            {
                // An unparsable or unknown equip leaves the equipment combo with no selection.
                // Equipment then cannot be read until the user picks one.
                doubleValueItem val = new doubleValueItem();
                val.SetValues(equip);
                this.cb_equip.SelectedIndex = this.cb_equip.Items.IndexOf(val);
            }
            catch(Exception)
            {
            }

            // Empty means no family filter was found. When the host name is set but type matches
            // no definition, only definitions whose Family is empty pass the filter below.
            this.classification = string.Empty;

            // Step 3: Tragt in comboMeasurmentType die verfügbaren Arten ein
            // Abhängig von der Art des Message (state, measured usw).
            if (this.IsPartOfLocation() && type != null)
            {
                // Only the first definition with this name fixes the family; later duplicates are
                // ignored.
                foreach (MeasurmentDefinitionObject mdo in measDefList)
                {
                    if (mdo.Name.Equals(type))
                    {
                        this.classification = mdo.Family;
                        break;
                    }
                }
            }

            foreach (MeasurmentDefinitionObject mdo in measDefList)
            {
                // Without a host name every definition is listed. With one, only names from the
                // same family as the current type are offered, so the type can be changed only
                // within its family.
                if (!this.IsPartOfLocation() || (this.IsPartOfLocation() &&
                                              mdo.Family.Equals(this.classification)))
                {
                    this.comboMeasurmentType.Items.Add(mdo.Name);
                }
            }

            // Step 4: Selectiere den aktuelle MeasurmentType 
            if (type != null)
            {
                // Setting the index here fires SelectedValueChanged and therefore
                // MeasurementType_Changed during construction, but only if a handler is already
                // attached. A type missing from the filtered list leaves no selection.
                this.comboMeasurmentType.SelectedIndex = this.comboMeasurmentType.
                                                              Items.IndexOf(type);
            }

            // Step 5: Fügt das Steuerelement ein
            if (reqControl != null)
            {
                this.pan_inputTypes.Controls.Add(reqControl);
                // Docking to the top inside the panel lets the panel's AutoSize grow with the
                // control's height.
                reqControl.Dock = System.Windows.Forms.DockStyle.Top;
            }

            // Step 6: Zeit bzw Schaltet um die Anzeigeobjekte der View
            this.SetView();
        }
        #endregion

        #region Private Methods

        #region SetContentEnabled
        /// <summary>
        /// Stellt die Enabled-Attribut  
        /// der ganz Kontrollen in 
        /// dieser Nutzerkontrolle ein.
        /// </summary>
        /// <param name="b"> Der Wert der Enabled-Attribut </param>
        private void SetContentEnabled(bool b)
        {
            // Only the direct children of the main layout are switched; nested controls follow
            // their group box's Enabled state.
            foreach (System.Windows.Forms.Control item in this.tlp_MainPage.Controls)
            {
                item.Enabled = b;
            }
        }
        #endregion

        #region IsPartOfLocation
        /// <summary>
        /// Gibt an, ob die Messung Bestandteil der Location ist.
        /// </summary>
        /// <returns></returns>
        private bool IsPartOfLocation()
        {
            // This looks only at the host name text and ignores the isPartOfLocation field. It is
            // true exactly when the trimmed name is non-empty.
            return this.GetName() != null && !this.GetName().Trim().Equals(string.Empty);
        }
        #endregion

        #region SetView
        /// <summary>
        /// Legt fest, was dargestellt wird.
        /// </summary>
        private void SetView()
        {

            // 1: Wenn kein Name vorhanden ist, dann zeige die Löschtaste an
            if (this.GetName() == null || this.GetName().Trim().Equals(string.Empty))
            {
                // With no host name the button stays visible and the name box keeps one column.
                this.HideDeleteBtn();
                return;
            }

            // 2: Wenn ersten Lvl oder Enity nicht Part der Location ist,
            //    dann nicht löschbare Entity
            if (this.isFstLvl || !this.isPartOfLocation)
            {
                // A first-level entry, or one outside the location, cannot be deleted from here,
                // so the button is taken out of the layout entirely.
                this.DisableDeleteBtn();
                return;
            }

            // 3: Sonst: zeit die Taste an
            this.HideDeleteBtn();
        }
        #endregion

        #region DisableDeleteBtn
        /// <summary>
        /// Deaktiviert den Löschtaste,
        /// so dass nicht vom Nutzer gelöscht werden kann.
        /// </summary>
        private void DisableDeleteBtn()
        {
            // Wenn die Löschtaste schon zugefügt wurde, dann entferne sie 
            // aus dem Steuerelement 
            if (this.tlp_hostInfo.Controls.Contains(this.btnEnabled))
            {
                // Removing rather than hiding lets the name box below take the freed second
                // column.
                this.tlp_hostInfo.Controls.Remove(this.btnEnabled);
            }
            // The name box spans both columns so the 70-pixel button column does not stay empty.
            this.tlp_hostInfo.SetColumnSpan(this.tb_sw_name,2);
        }
        #endregion

        #region HideDeleteBtn
        /// <summary>
        /// Zeigt die Löschtaste an. Fügt das Steuerelement ein,
        /// wenn es noch nicht vorhanden ist.
        /// </summary>
        private void HideDeleteBtn()
        {
            // Wenn das Steuerelement noch nicht vorhanden ist, dann
            // Fügt das Steuerelement ein
            if (!this.tlp_hostInfo.Controls.Contains(this.btnEnabled))
            {
                // Re-adds the button into column 1, row 0, the cell it had in the designer layout,
                // so the method can be called again after DisableDeleteBtn.
                this.tlp_hostInfo.Controls.Add(this.btnEnabled,1,0);
                this.tlp_hostInfo.SetColumnSpan(this.btnEnabled,1);
            }
            // Returning the name box to one column keeps it out of the button's cell.
            this.tlp_hostInfo.SetColumnSpan(this.tb_sw_name,1);
        }
        #endregion
        #endregion

        #region Internal Methods
        #region Refresh_Equipment
        /// <summary>
        /// Stellt das aktuelle Equipment in dieser Nutzerkontrolle
        /// manuell ein.
        /// </summary>
        /// <param name="reqControl"></param>
        internal void Refresh_Equipment(Control reqControl)
        {
            // Entferne erst alles Kontrollen
            this.pan_inputTypes.Controls.Clear();

            // The panel is emptied first in every case, so passing null leaves the input area
            // blank. The old controls are removed from the panel but not disposed here.
            if (reqControl != null)
            {
                // Fügt das neue Kontrolle ein,
                this.pan_inputTypes.Controls.Add(reqControl);
                // Prüft wie das neue Element angezeigt werden muss
                reqControl.Dock = System.Windows.Forms.DockStyle.Top;
            }
        }
        #endregion

        #region GetName
        /// <summary>
        /// Holt den Namen aus dem Textfeld tb_sw_name.
        /// </summary>
        /// <returns></returns>
        internal string GetName()
        {
            // Returns trimmed text and is never null, because TextBox.Text returns an empty string
            // rather than null.
            return this.tb_sw_name.Text.Trim();
        }
        #endregion
        #endregion

        #region Public
        #region SelectFstTxtBox
        /// <summary>
        /// Selektiert die erste aufsteigende Textbox in der Control.
        /// </summary>
        public void SelectFstTxtBox()
        {
            // Focus goes to the measurement name box, since the host name box is read-only.
            Control entry;

            // 1: Control Initiierien
            entry = this.tb_mst_name;
            // 2: Versuche zu selectieren
            GlobalControlFunctions.SelectTextBox(entry);

        }
        #endregion
        #endregion

    }
}
