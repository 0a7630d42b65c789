using Microsoft.Win32;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace IGSymbolsAdder_SW
{
    
    public class IGSymbolsAdder_SW
    {        
        public IGSymbolsAdder_SW()
        {
        }
        
        //This is the Gtol sym file in the SolidWorks lang folder. Each folder of SolidWorks version contain a sub folder of language.
        //The lang sub folder cantain the Gtol.sym file.
        private static string GTOL_SYM_FILE = "Gtol.sym";
        private static string LANG_FOLDER = "lang";

        /// <summary>
        /// Append the Inspection-Gen Symbol table to all installed SolidWorks.
        /// This function scans the registry under the HKLM "software" node, gathers each SolidWorks version
        /// that is installed in the computer together with its setup folder.
        /// For every version it looks for the Gtol.sym files in the language folders and
        /// streamwrites in append mode the Symbol table to all those versions.
        /// </summary>
        public static void AppendIGSymbolTableToAllSWVersions()
        {
            SortedList<string, string> SWVersions = new SortedList<string, string>();
            List<string> errFiles = new List<string>();
            try
            {
                SWVersions = GetAllSWVersionsAndSetupPath();
            }
            catch (System.Security.SecurityException)
            {
                MessageBox.Show("User security level does not allowed to read from the registry.");
                return;
            }
            // A null result means no matching key was found under software, and in that case
            // nothing is reported to the user.
            if (SWVersions == null)
            {
                return;
            }
            foreach (string key in SWVersions.Keys)
            {
                // Errors from every version and every language folder are gathered into one list
                // so the user sees a single message at the end.
                AppendIGSymbolTableToSWGtolSymFile(SWVersions[key], ref errFiles);
            }
            if (errFiles.Count > 0)
            {
                string prompt = "The program could not appen the Inspection Geni Symbol table to the following files :\n";
                for (int i=0; i<errFiles.Count;i++)
                {
                    // Entries are joined with no separator between them, and only the last one
                    // gets a trailing newline.
                    prompt = prompt + errFiles[i] + ( i == errFiles.Count-1 ? "\n" : "");
                }
                MessageBox.Show(prompt);
            }
        
        }
        
        /// <summary>
        /// This function recieve a SolidWorks folder path and search in all numbered language folders for the Gtol.sym file. When it finds one,
        /// it performs a validation that this file has the Symbol table before and if the Gtol.sym file doesn't have the symbol
        /// the function add the Inspection Gen symbol table to the Gtol.sym file and that way to all SolidWorks version.
        /// 
        /// The function uses List&lt;string&gt; and pass by reference to gather errors if occures while appending the SI Symbol table
        /// to the Gtol.sym file.
        /// </summary>
        /// <param name="swFolderPath">Path of a Specific SolidWorks version.</param>
        /// <param name="errFiles">A list to gather errors while appending the SI Symbol table</param>
        private static void AppendIGSymbolTableToSWGtolSymFile(string swFolderPath, ref List<string> errFiles)
        {
            // The registry folder value is joined without a separator, so it must already end in a
            // backslash; without one the lang folder path will not exist and the version is
            // skipped silently.
            string dirPath = swFolderPath + LANG_FOLDER;
            if (!Directory.Exists(dirPath))
            {
                return;
            }
            string[] langfolders = Directory.GetDirectories(dirPath);
            foreach (string langFolder in langfolders)
            {
                //Combine SolidWorks versionrer/lang/numbered folder/gtol.sym
                string gtolsymPath = langFolder + "\\" + GTOL_SYM_FILE;
                //Validate existance
                if (File.Exists(gtolsymPath))
                {
                    bool isIGTableInstalled;
                    try
                    {
                        isIGTableInstalled = IsIgSymTabInstalledInFile(gtolsymPath);
                    }
                    catch (System.Exception ex)
                    {
                        string err = gtolsymPath + " couldn't open for read " +ex.Message;
                        errFiles.Add(err);
                        // A file that cannot be read is never written to, so a lost check cannot
                        // lead to a duplicate table.
                        continue;
                    }
                    if (!isIGTableInstalled)
                    {
                        try
                        {
                            // Appending only happens when the table is absent, so running again
                            // does not add a second copy of an unchanged table.
                            StreamWriter sw = File.AppendText(gtolsymPath);
                            sw.WriteLine(Properties.Resources.IGSymbolTable);
                            // If WriteLine throws, Close is skipped and the file handle stays open
                            // until the writer is finalized.
                            sw.Close();
                        }
                        catch (System.Exception ex)
                        {
                            string err = gtolsymPath + " couldn't open for append text " + ex.Message;
                            errFiles.Add(err);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// This function gets the Gtol.sym file path of specific SolidWorks version and read the text file to check if
        /// the IG sym table exists or not before hand.
        /// If the text stream reader read all the text in the file it stores it in a string and compare it to the IG symbol table is Resources
        /// and if exists return true else return false.
        /// </summary>
        /// <param name="gtolPath">Gtol.sym path of a specific SolidWorks version.</param>
        /// <returns>Boolean</returns>
        public static bool IsIgSymTabInstalledInFile(string gtolPath)
        {
            bool isIGSymTabInstalled;
            // If reading throws, the reader is not closed here; the caller records the file as an
            // error and moves on.
            StreamReader sr = File.OpenText(gtolPath);
            string control = sr.ReadToEnd();
            // The check is an exact substring match on the whole resource text, so a table that
            // was edited or saved with other line endings counts as missing and is appended again.
            isIGSymTabInstalled = control.Contains(Properties.Resources.IGSymbolTable);
            sr.Close();
            return isIGSymTabInstalled;
        }
        
        /// <summary>
        ///Gets all the SolidWorks version keys and values.
        /// </summary>
        /// <returns>SortedList</returns>
        private static SortedList<string, string> GetAllSWVersionsAndSetupPath()
        {
            RegistryKey software;
            SortedList<string, string>  SWVersions;
            
            //Use the HKLM node "software" the only metioned node.
            software = Registry.LocalMachine.OpenSubKey("software");
            // OpenSubKey returns null when the key is missing, and GetSWKeys does not check for
            // null before reading subkey names.
            SWVersions = GetSWKeys(software, false);
            if (SWVersions.Count > 0)
            {
                // The first matching name under software is treated as the parent node whose
                // children are the installed versions.
                software = software.OpenSubKey(SWVersions.Keys[0]);
                return GetSWKeys(software, true);
            }
            return null;
        }

        /// <summary>
        /// Gets SolidWorks keys from registry into sorted list names and for versions also pathes
        /// </summary>
        /// <param name="rkey">The registry key</param>
        /// <param name="flag">flag to get also pathes for versions</param>
        /// <returns>SortedList</returns>
        private static SortedList<string,string> GetSWKeys(RegistryKey rkey, bool flag)
        {
            SortedList<string, string> list = new SortedList<string, string>();
            string[] swKeys = rkey.GetSubKeyNames();
            foreach (string s in swKeys)
            {
                // The match is case-sensitive and by substring, so any subkey name containing
                // "SolidWorks" counts, not only exact names.
                if(s.IndexOf("SolidWorks") != -1)
                {
                    if (!flag)
                    {
                        // Only the first matching subkey is kept and the scan stops, so the list
                        // passed back never holds more than one entry in this mode.
                        list.Add(s, "");
                        return list;
                    }
                    else
                    {
                    // Version subkeys without a Setup key or without a "SolidWorks Folder" value
                    // are left out instead of failing the whole scan.
                    RegistryKey skey = rkey.OpenSubKey(s + "\\Setup");
                    if (skey == null)
                    {
                        continue;
                    }
                    string swPath = (string)skey.GetValue("SolidWorks Folder");
                    if (swPath != null)
                    {
                        list.Add(s, swPath);
                    }
                    }
                }
            }

            return list;
        }
    }
}
