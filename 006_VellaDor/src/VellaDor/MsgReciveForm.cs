using System.Windows.Forms;

using TelmeNix;
using TelmeNix.Forms;

namespace VellaDor
{
    /// <summary>
    /// Hidden window whose handle IGManager is given. IGManager posts its requests to it as window
    /// messages (codes in TelmeNix.IGMessages), and each one runs the matching add-in method on
    /// the add-in's UI thread.
    /// </summary>
    public class MsgReciveForm : Form
    {
        private SwAddin userAddin;

        public MsgReciveForm(SwAddin addin)
        {
            userAddin = addin;
            this.ShowInTaskbar = false;
            this.Text = "MsgReciveForm";
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case IGMessages.SelectDimension:
                    userAddin.SelectDimension((int)m.WParam);
                    break;
                case IGMessages.ShowDimensionTooltip:
                    userAddin.ShowSelectedDimensionTooltip((int)m.WParam);
                    break;
                case IGMessages.OpenRevisionDrawing:
                    userAddin.OpenRevisionDrawing((int)m.WParam, (int)m.LParam != 0);
                    break;
                case IGMessages.ExportRevisionFiles:
                    userAddin.ExportRevisionFiles((int)m.WParam, (IGMainMenu.FileFormat)(int)m.LParam);
                    break;
                case IGMessages.AddNewRevision:
                    userAddin.AddNewRevision();
                    break;
                case IGMessages.ImportPropertyNames:
                    userAddin.ImportPropertyNames();
                    break;
                case IGMessages.ReadFutureRevisionProperties:
                    userAddin.ReadFutureRevisionProperties();
                    break;
                case IGMessages.ArmRewire:
                    // The next selection in the drawing rewires the item; wParam 1 limits it to a
                    // geometric tolerance.
                    userAddin.isDirty = (int)m.WParam == 1;
                    userAddin.isInitialized = true;
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
    }
}
