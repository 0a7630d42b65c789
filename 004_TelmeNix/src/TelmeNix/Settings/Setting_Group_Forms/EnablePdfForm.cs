using System.Windows.Forms;

namespace TelmeNix.Settings.Setting_Group_Forms
{
    /// <summary>
    /// Settings page of the PDF output: reports are printed to PDF through XSL-FO; the page holds
    /// no setting of its own.
    /// </summary>
    public class EnablePdfForm : Form
    {
        public EnablePdfForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            Controls.Add(new Label { Text = "PDF reports are enabled.", Dock = DockStyle.Top });
        }
    }
}
