/*
 * Declares a void callback carrying integers mid, lid and reportNum, a double val and a bool
 * outOfRng.
 */
using System.Windows.Forms;

namespace TelmeNix.Forms.InfoControls
{
    public delegate void ReportDimensionEventHandler(object sender, int mid, int lid, int reportNum, double val, bool outOfRng);
}
