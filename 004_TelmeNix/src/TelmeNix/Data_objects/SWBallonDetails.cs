/*
 * Plain data holder for one balloon: the dimension name, sheet, view and type, four free text
 * strings (above, prefix, postfix, under) and the balloon number. Subclasses build on it through
 * either constructor.
 */
using TelmeNix.Forms.InfoControls;
using System.Windows.Forms;
using TelmeNix.Forms;
using TelmeNix.Settings.Data_objects;

namespace TelmeNix.Data_objects
{
    public class SWBallonDetails
    {
        public string swDimensionName;
        public string swType;
		public string sheet;
        public string view;
        public string above;
        public string postfix;
        public string prefix;
        public string under;
        public int balloon;

        /// <summary>
        /// Every string starts empty rather than null and balloon starts at 0, so no field is null
        /// after default construction.
        /// </summary>
        public SWBallonDetails()
        {
            swDimensionName         = string.Empty;
            sheet                   = string.Empty;
            view                    = string.Empty;
            swType                  = string.Empty;
            above                   = string.Empty;
            prefix                  = string.Empty;
            postfix                 = string.Empty;
            under                   = string.Empty;
            balloon                 = 0;
        }

        /// <summary>
        /// Parameters bind in this order: name, sheet, view and type, then above, prefix, postfix
        /// and under, with balloon last. Derived classes rely on this order when they pass the type
        /// fourth followed by four empty texts.
        /// </summary>
        public SWBallonDetails(string fullname, string sheetName, string viewName, string type, string abv, string pre, string post, string und, int bal)
        {
            swDimensionName         = fullname;
            sheet                   = sheetName;
            view                    = viewName;
            swType                  = type;
            above                   = abv;
            prefix                  = pre;
            postfix                 = post;
            under                   = und;
            balloon                 = bal;
        }
    }

}
