using System.Drawing;
using System.Windows.Forms;

namespace TelmeNix.Forms.InfoControls
{
    /// <summary>
    /// Tool tip for the description cells of the report panels, whose values may be RTF: it draws
    /// the plain text of the value instead of the RTF source.
    /// </summary>
    public class OwnerDrawToolTip : ToolTip
    {
        public OwnerDrawToolTip()
        {
            OwnerDraw = true;
            Draw += new DrawToolTipEventHandler(OnDraw);
        }

        private static string PlainText(string text)
        {
            if (text == null || !text.StartsWith(@"{\rtf"))
                return text ?? string.Empty;
            using (RichTextBox box = new RichTextBox())
            {
                box.Rtf = text;
                return box.Text;
            }
        }

        private void OnDraw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            e.DrawBorder();
            TextRenderer.DrawText(e.Graphics, PlainText(e.ToolTipText), SystemFonts.StatusFont,
                new Point(e.Bounds.X + 3, e.Bounds.Y + 2), SystemColors.InfoText);
        }
    }
}
