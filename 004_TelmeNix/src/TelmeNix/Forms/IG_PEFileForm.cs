/*
 * Declares a void callback taking a sender and an IGMainMenu.FileFormat value.
 */
using System.Windows.Forms;
namespace TelmeNix.Forms
{
    public delegate void ProduceDocumentEventArgs(object sender, IGMainMenu.FileFormat fFormat);
}
