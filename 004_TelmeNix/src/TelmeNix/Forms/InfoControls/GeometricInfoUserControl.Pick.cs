using System.Windows.Forms;

namespace TelmeNix.Forms.InfoControls
{
    public partial class GeometricInfoUserControl
    {
        /// <summary>
        /// Takes the type row's text (index 0 measurement type, 1 body type) from the scheme again.
        /// </summary>
        private void PickClickHandlerMultiString(ref RichTextBox box, int index)
        {
            string rtf = geometricScheme.GetTypeRow(index);
            if (!rtf.Equals(string.Empty))
            {
                box.Rtf = rtf;
            }
        }

        /// <summary>
        /// Takes the axis row's text (index 0 centre, 1 semi-major, 2 semi-minor) from the scheme
        /// again.
        /// </summary>
        private void PickClickHandler(ref RichTextBox box, int index)
        {
            string rtf = geometricScheme.GetValueRow(index);
            if (!rtf.Equals(string.Empty))
            {
                box.Rtf = rtf;
            }
        }
    }
}
