/*
 * Balloon detail that adds a two-element position array to SWBallonDetails. The parameterised
 * constructor leaves the four text fields empty and passes dimType through as the type.
 */
using TelmeNix;
using System.Windows.Forms;
using TelmeNix.Forms.InfoControls;
using TelmeNix.Forms;
using TelmeNix.Settings.Data_objects;

namespace TelmeNix.Data_objects
{
    public class SWAnnonBalloonDetails : SWBallonDetails
    {
        public double[] xy;

        public SWAnnonBalloonDetails()
            :base()
        {
            xy                  = new double[2];
        }     

        public SWAnnonBalloonDetails(string name, string sheetName, string viewName, double[] pos, int ball, string dimType)
            : base(name, sheetName, viewName, dimType, string.Empty, string.Empty, string.Empty, string.Empty, ball)
        {
            // Stores the caller's array reference, so later changes to pos show here.
            xy = pos;
        }
    }
}
