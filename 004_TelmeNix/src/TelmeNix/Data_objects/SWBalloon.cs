/*
 * Builds a quoted tag string for one balloon number, or for a pair of numbers, by putting
 * per-digit tokens between a fixed head and tail.
 */
namespace TelmeNix.Data_objects
{
    public class SWBalloon
    {
        public SWBalloon() { }
        #region Static Methods

        public static string getSWIGBalloonStr(int balloon)
        {
            string swIGBall = "\"IGCC@@";
            string ballValue = IntToColorString(balloon, false);
            swIGBall += ballValue;
            swIGBall += "$PRPBALLOON\"";
            return swIGBall;
        }

        public static string getSWIGBalloonStr(int prBalloon, int chBalloon)
        {
            string swIGBall = "\"IGCC@@";
            string prValue = IntToColorString(prBalloon, false);
            string chValue = IntToColorString(chBalloon, true);
            swIGBall = swIGBall + prValue + chValue;
            swIGBall += "$PRPBALLOON\"";
            return swIGBall;
        }

        /// <summary>
        /// For each character of the decimal text it emits @@, the character and $, and it inserts
        /// A$ once before the first character when isNegative is set. For a negative number, the
        /// minus sign is emitted as a character like any digit.
        /// </summary>
        private static string IntToColorString(int ball, bool isNegative)
        {
            string ballColor = string.Empty;
            string strBall = ball.ToString();
            for (int i = 0; i < strBall.Length; i++)
            {
                ballColor += "@@";
                if (isNegative && i == 0)
                    ballColor += "A$";
                ballColor += strBall[i] + "$";
            }
            return ballColor;
        }
 
        #endregion Static Methods
    }
}
