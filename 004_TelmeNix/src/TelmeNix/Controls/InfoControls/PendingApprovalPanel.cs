using System;
using System.Windows.Forms;

namespace TelmeNix.Forms.InfoControls
{
    /// <summary>
    /// Bottom strip of an info panel whose item changed and waits for approval: "Approve" hands
    /// the approval to the host, "Previous" shows the host's panel of the item before the change
    /// in a window of its own.
    /// </summary>
    internal sealed class PendingApprovalPanel : FlowLayoutPanel
    {
        internal PendingApprovalPanel(Func<object> approve, Func<object> previous)
        {
            Dock = DockStyle.Bottom;
            AutoSize = true;
            BackColor = GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
            Button approveButton = new Button();
            approveButton.Name = "approveButton";
            approveButton.Text = "Approve";
            approveButton.AutoSize = true;
            approveButton.Click += (s, e) =>
            {
                approve();
                Visible = false;
            };
            Button previousButton = new Button();
            previousButton.Name = "previousButton";
            previousButton.Text = "Previous";
            previousButton.AutoSize = true;
            previousButton.Click += (s, e) =>
            {
                Control previousInfo = previous() as Control;
                if (previousInfo != null)
                {
                    new ContainerForm(previousInfo).Show();
                }
            };
            Controls.Add(approveButton);
            Controls.Add(previousButton);
        }
    }
}
