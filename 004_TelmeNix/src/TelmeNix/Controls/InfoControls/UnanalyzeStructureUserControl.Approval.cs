using System.Windows.Forms;

namespace TelmeNix.Forms.InfoControls
{
    public partial class UnanalyzeStructureUserControl
    {
        private PendingApprovalPanel approvalPanel;

        /// <summary>
        /// Raised by "Approve" on a changed structure.
        /// </summary>
        public event MeasurementUserControlEventHandler ApprovedButton_Clicked;

        /// <summary>
        /// Raised by "Previous"; the handler returns the panel of the structure before the change.
        /// </summary>
        public event MeasurementUserControlEventHandler ViewPrevInfo_Clicked;

        /// <summary>
        /// isValid false (the structure changed and is not approved yet) adds the Approve/Previous
        /// strip.
        /// </summary>
        public UnanalyzeStructureUserControl(int sid, string userName, string swName, string text, bool isValid)
            : this(sid, userName, swName, text)
        {
            if (!isValid)
            {
                approvalPanel = new PendingApprovalPanel(
                    () => ApprovedButton_Clicked != null ? ApprovedButton_Clicked(this, id, null) : null,
                    () => ViewPrevInfo_Clicked != null ? ViewPrevInfo_Clicked(this, id, null) : null);
                Controls.Add(approvalPanel);
            }
        }

        /// <summary>
        /// Read-only panel: the user name cannot be edited, nothing analysed or approved.
        /// </summary>
        public void disableInputs()
        {
            userNameTextBox.ReadOnly = true;
            analyzeBtn.Enabled = false;
            if (approvalPanel != null)
            {
                approvalPanel.Visible = false;
            }
        }
    }
}
