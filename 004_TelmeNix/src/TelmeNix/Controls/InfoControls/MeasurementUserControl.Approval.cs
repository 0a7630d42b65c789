using System.Collections.Generic;
using System.Windows.Forms;
using TelmeNix.Settings.Data_objects;

namespace TelmeNix.Forms.InfoControls
{
    public partial class MeasurementUserControl
    {
        private static List<string> noEquipmentEntries = new List<string>();
        private PendingApprovalPanel approvalPanel;

        /// <summary>
        /// Raised by "Approve" on a changed measurement.
        /// </summary>
        public event MeasurementUserControlEventHandler ApprovedButton_Clicked;

        /// <summary>
        /// Raised by "Previous"; the handler returns the panel of the measurement before the change.
        /// </summary>
        public event MeasurementUserControlEventHandler ViewPrevInfo_Clicked;

        /// <summary>
        /// Panel of a measurement with the program's equipment list; isValid false (the measurement
        /// changed and is not approved yet) adds the Approve/Previous strip.
        /// </summary>
        public MeasurementUserControl(int measId, string locX, int locY, string equip,
                                      int appearance, string type, Control reqControl,
                                      ref List<Equipment> equipList,
                                      ref List<MeasurmentDefinitionObject> measDefList,
                                      string swName, string userName, bool isFstLvl,
                                      bool isPartOfLocation, bool isValid)
            : this(measId, locX, locY, equip, appearance, type, reqControl, ref noEquipmentEntries,
                   ref measDefList, swName, userName, isFstLvl, isPartOfLocation)
        {
            foreach (Equipment equipment in equipList)
            {
                this.cb_equip.Items.Add(equipment);
                if (equip != null && equip.Equals(equipment.EquipmentFullString))
                {
                    this.cb_equip.SelectedItem = equipment;
                }
            }
            if (!isValid)
            {
                approvalPanel = new PendingApprovalPanel(
                    () => ApprovedButton_Clicked != null ? ApprovedButton_Clicked(this, this.measId, null) : null,
                    () => ViewPrevInfo_Clicked != null ? ViewPrevInfo_Clicked(this, this.measId, null) : null);
                this.Controls.Add(approvalPanel);
            }
        }

        /// <summary>
        /// Read-only panel: every input is disabled and nothing can be approved.
        /// </summary>
        public void LockControls()
        {
            this.SetContentEnabled(false);
            if (approvalPanel != null)
            {
                approvalPanel.Visible = false;
            }
        }

        /// <summary>
        /// Shows the requirement panel of a new measurement type in place of the old one.
        /// </summary>
        public void SetPanelControl(Control reqControl)
        {
            this.Refresh_Equipment(reqControl);
        }
    }
}
