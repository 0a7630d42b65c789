using System;

using System.IO;
using Microsoft.Win32;
using System.Globalization;
using System.Windows.Forms;




namespace TelmeNix.Tools
{
    public class GlobalFunctions
    {
        /// <summary>
        /// Standardsonstuktor
        /// </summary>
        public GlobalFunctions()
        {
        }


        /// <summary>
        /// Calculates the precision of an number, f.e. 1.12 -> 2, 10.1 - > 1, 10 -> 0
        /// </summary>
        /// <param name="num">The Number to calulate the precision</param>
        /// <returns>The precision of an number</returns>
        internal static int GetDecimalPlaces(double num)
        {
            // Invariant culture makes the output use the same decimal separator whatever the
            // user's culture.
            string d = num.ToString(CultureInfo.InvariantCulture);
            return GetPrecision(d);

        }

        /// <summary>
        /// Calculates the precision of an number W/O using the ToString() methode,
        /// instead counts the numbers after the decimal point.
        /// </summary>
        /// <param name="str">The string of the number</param>
        /// <returns>Precision of the number</returns>
        public static int GetPrecision(string str)
        {
            //If number has no decimal p.
            if (!str.Contains(StringResolver.DecodeString(-1831824349)))
                return 0;

            // Counts the characters after the last separator, e.g. "10.125" has length 6 and the
            // separator at index 2, giving 6 - 3 = 3. A string in exponent form would also count
            // the exponent characters.
            return (str.Length - (str.LastIndexOf(StringResolver.DecodeString(-1831824349)) + 1));
        }
        
		/// <summary>
        /// Creates the string respresentation of an number and sets the number of trailing zeros (precision)
        /// to prec.
        /// </summary>
        /// <param name="num">The number to create the string of</param>
        /// <param name="prec">the number of trailing zeros</param>
        /// <returns>the string representation of the number</returns>
        public static string GetIntString(double num, int prec)
        {
            int c = GetDecimalPlaces(num);
            // Formats with invariant culture, matching the precision calculation above; the
            // separator is turned into the current culture's at the end.
            string result = num.ToString(CultureInfo.InvariantCulture);
            // Padding only: a number with more decimals than prec is never rounded or cut.
            if (c < prec)
            {
                if (!result.Contains(StringResolver.DecodeString(-1831824349)))
                    result += StringResolver.DecodeString(-1831824349);

                // Appends one character per missing place, e.g. 1.5 with prec 3 gets two
                // characters added.
                for (int i = c; i < prec; i++)
                {
                    result += StringResolver.DecodeString(-1831824555);
                }
            }

            return result.Replace(StringResolver.DecodeString(-1831824349), CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        }


        /// <summary>
        /// Returns the installed version read from the registry
        /// </summary>
        /// <returns></returns>
        internal static string GetInstalledVersion()
        {
            // Any failure, including a missing key, which makes cukey null, returns an empty
            // string instead of throwing.
            try
            {
                RegistryKey key = Registry.LocalMachine;
                RegistryKey cukey = key.OpenSubKey(StringResolver.DecodeString(-1831806909));
                string version = cukey.GetValue(StringResolver.DecodeString(-1831806958)).ToString();
                return version;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Checks if version 1.4 or higher is installed
        /// </summary>
        /// <returns></returns>
        internal static bool IsMinimumVersionInstalled()
        {
            string d = GetInstalledVersion();
            if (d.Equals(string.Empty))
                return false;

            double res;
            // Parsing uses invariant culture, so a version like "1.10" becomes 1.1 and is compared
            // as a decimal number, not component by component.
            bool chk = Double.TryParse(d, NumberStyles.Any, CultureInfo.InvariantCulture, out res);
            if (!chk)
                return false;
            return res >= 1.4;
        }

        internal static bool IsInstallationComplete()
        {
            //Chekc if the necessary files are present
            string mypath = IGManager.ProgramLocation + StringResolver.DecodeString(-1831806919);
            // All three must be present: the folder and both files under it.
            return (Directory.Exists(mypath) && File.Exists(mypath + StringResolver.DecodeString(-1831806925)) && File.Exists(mypath + StringResolver.DecodeString(-1831806768)));
        }
        
        internal static string ApplyVigenereShift(string key, string str)
        {
            string newStr = String.Empty;
            int keyPos = 0;
            for (int i = 0; i < str.Length; i++)
            {
                // Each key character gives a shift by its distance from 'A'; the key must be
                // non-empty or this throws.
                int shift	= key[keyPos] - 'A';
                
				if ('0' <= str[i] && str[i] <= '9')
                {
                    // Adding 10 before the second modulo keeps the result in 0..9 when the
                    // subtraction goes negative, e.g. digit 2 with shift 5 gives (-3 % 10 + 10) %
                    // 10 = 7.
                    newStr = newStr + System.Convert.ToChar(((((str[i] - '0') - shift) % 10) + 10) % 10 + '0');
                }
                else if ('A' <= str[i] && str[i] <= 'Z')
                {
                    // Only characters 0-9 and A-Z reach the output; all others are dropped, yet
                    // the key position still advances for them.
                    newStr = newStr + System.Convert.ToChar(((((str[i] - 'A') - shift) % 26) + 26) % 26 + 'A');
                }

                if(keyPos + 1 < key.Length)
                    keyPos++;
                else
                    keyPos = 0;
            }
            
			return newStr;
        }
		
		     
        /// <summary>
        /// Maps 0-9 to 0..9 and A-Z to 10..35; any other character returns -1.
        /// </summary>
        internal static int GetDigitValue(char chr)
        {
            if ('0' <= chr && chr <= '9')
                return (chr - '0');
            else if ('A' <= chr && chr <= 'Z')
                return (chr - 'A' + 10);
            else
                return -1;
        }

        /// <summary>
        /// Checks if the given path exists, if not ask the user to create or select new one, in case of selection return the newpath, otherwise return input path
        /// </summary>
        /// <param name="path"></param>
        /// <param name="selectNewPath">If user selected new path</param>
        /// <param name="newPath">New path</param>
        /// <returns></returns>
        /// <remarks></remarks>
        internal static bool EnsureDirectoryExists(string path, out bool selectNewPath, ref string newPath)
        {
            selectNewPath = false;
            if (Directory.Exists(path))
                return true;

            // Keeps everything up to and including the last separator, e.g. "C:\out\new" gives
            // "C:\out\". With no separator it gives an empty string.
            string parentPath = path.Substring(0, path.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            // If the parent exists, only the final folder is created silently; otherwise the user
            // decides what to do.
            if (!Directory.Exists(parentPath))
            {
                var dialog = new TelmeNix.Custom_Form.OutputDirNotExistForm();
                dialog.ShowDialog();
                switch (dialog.CloseReason)
                {
                    case TelmeNix.Custom_Form.OutputDirNotExistForm.ClosingReason.CreatePath:
                        try
                        {
                            // Creates path together with any missing parent folders.
                            Directory.CreateDirectory(path);
                            return true;
                        }
                        catch (Exception)
                        {
                            return false;
                        }
                    case TelmeNix.Custom_Form.OutputDirNotExistForm.ClosingReason.SelectNewPath:
                        FolderBrowserDialog newDlg = new FolderBrowserDialog();
                        newDlg.ShowNewFolderButton = true;
                        if (newDlg.ShowDialog() == DialogResult.OK)
                        {
                            // newPath is only changed when the user confirms a folder; callers
                            // must check selectNewPath before using it.
                            selectNewPath = true;
                            newPath = newDlg.SelectedPath;
                            return true;
                        }
                        return false;
                    default:
                        return false;
                }
            }
            else
            {
                try
                {
                    Directory.CreateDirectory(path);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
