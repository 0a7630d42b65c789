using SldWorks;

namespace DrawingScan
{
    public partial class Scanner
    {
        /// <summary>
        /// Reads the datum references that close a tolerance frame: up to three display texts from
        /// userTextIndex on that start with a letter (a datum label such as "A" or "A-B"). A symbol
        /// ("&lt;...&gt;") or a number is the start of the next frame and ends the list.
        /// userTextIndex moves past each label read. Unused slots stay empty.
        /// </summary>
        private string[] Scan_Gtol_GetCircleValues(Gtol gTol, ref int userTextIndex)
        {
            string[] datums = new string[] { string.Empty, string.Empty, string.Empty };
            int textCount = gTol.GetTextCount();
            for (int i = 0; i < datums.Length && userTextIndex < textCount; i++)
            {
                string text = gTol.GetTextAtIndex(userTextIndex).Trim();
                if (text.Length == 0 || !char.IsLetter(text[0]))
                {
                    break;
                }
                datums[i] = text;
                userTextIndex++;
            }
            return datums;
        }
    }
}
