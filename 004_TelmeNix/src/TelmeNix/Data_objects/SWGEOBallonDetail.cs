/*
 * Balloon detail for a geometric tolerance that keeps, besides the shared fields, a position, a
 * frame number parsed from the name, two tolerance values as text and three datum strings. The
 * type is always passed to the base as "Geometric".
 */
using System;
using System.Collections.Generic;
using TelmeNix;
using System.Windows.Forms;
using TelmeNix.Forms.InfoControls;
using TelmeNix.Forms;
using TelmeNix.Settings.Data_objects;

namespace TelmeNix.Data_objects
{
    public class SWGEOBallonDetail : SWBallonDetails
    {
        public double[] xy;
        public int frame;
        public string tol1Val;
        public string tol2Val;
        public string dat1;
        public string dat2;
        public string dat3;
        public SWGEOBallonDetail()
            :base()
        {
            xy              = new double[2];
            frame           = 0;
            tol1Val         = string.Empty;
            tol2Val         = string.Empty;
            dat1            = string.Empty;
            dat2            = string.Empty;
            dat3            = string.Empty;
        }     

        /// <summary>
        /// tol needs at least two entries and datums at least three, or the indexing below throws.
        /// </summary>
        public SWGEOBallonDetail(string name, string sheetName, string viewName, double[] pos, double[] tol, string[] datums, int ball)
            : base(name, sheetName, viewName, "Geometric", string.Empty, string.Empty, string.Empty, string.Empty, ball)
        {
            xy = pos;
            frame = 0;
            if (name.Contains("("))
            {
                // Strips everything up to and including the last "(" and any trailing ")";
                // frame is parsed from what is left, or 0.
                string temp = name.Remove(0, name.LastIndexOf("(") + 1).TrimEnd(')');
                // For example, a name ending in "(3)" gives 3, while "(A)" fails to parse and
                // leaves frame at 0.
                frame = (int.TryParse(temp, out frame)) ? frame : 0;
            }
            // double.Equals treats NaN as equal to NaN, so a NaN tolerance becomes an empty string
            // and any other value becomes its default ToString text.
            tol1Val = (tol[0].Equals(double.NaN)) ? string.Empty : tol[0] + string.Empty;
            tol2Val = (tol[1].Equals(double.NaN)) ? string.Empty : tol[1] + string.Empty;
            dat1 = datums[0];
            dat2 = datums[1];
            // The third datum is joined with the inherited balloon number and the word Geometric;
            // for example, "C" with balloon 5 gives "C5Geometric".
            dat3 = datums[2] + string.Empty + balloon + "Geometric";
        }
    }
}
