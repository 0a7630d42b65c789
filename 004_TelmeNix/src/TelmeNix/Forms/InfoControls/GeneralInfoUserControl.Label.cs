using System.Windows.Forms;

namespace TelmeNix.Forms.InfoControls
{
    public partial class GeneralInfoUserControl
    {
        /// <summary>
        /// Caption of the picture; the designer places no label for it, so it is kept off-screen.
        /// </summary>
        private Label lablePictureBox = new Label();
    }
}
