using System;
using System.Collections;
using System.Reflection;
using System.IO;
using System.Drawing;

namespace SolidWorksTools.File
{
    /// <summary>
    /// Writes embedded bitmap resources to temp files so they can be passed by path, and deletes
    /// every file it wrote on Dispose or CleanFiles.
    /// </summary>
    public class BitmapHandler : IDisposable
    {
        // member variable to hold the temp file names
        private ArrayList mFiles;

        // constructor initializes the temp name holder
        public BitmapHandler()
        {
            mFiles = new ArrayList();
        }

        // implement IDisposable
        public void Dispose()
        {
            // clean up our files
            CleanFiles();
        }

        /// <summary>
        /// Returns the temp file path, or an empty string if the resource cannot be read or saved;
        /// callers must check for empty before using it.
        /// </summary>
        public string CreateFileFromResourceBitmap(string bitmapName, Assembly callingAssy)
        {
            // get a temp file to store bitmap
            string fName = Path.GetTempFileName();

            Stream s;
            Bitmap b;

            // A missing resource name makes the stream null, so the Bitmap constructor throws and
            // the empty-string path is returned.
            try
            {
                // create a bitmap from resource
                s = callingAssy.GetManifestResourceStream(bitmapName);
                b = new Bitmap(s);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return string.Empty;
            }

            try
            {
                // save as temp file..
                b.Save(fName);
                // append in list of temp files
                mFiles.Add(fName);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return string.Empty;
            }
            finally
            {
                // clean up streams
                b.Dispose();
                s.Close();
                s = null;
            }

            // return temp file name..
            return fName;
        }

        // utility function to clean the temp files created
        public bool CleanFiles()
        {
            // remove all the temp files and dispose our member variable
            foreach (string file in mFiles)
            {
                try
                {
                    System.IO.File.Delete(file);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            // After this the list is null, so a second CleanFiles or a later
            // CreateFileFromResourceBitmap call throws; one handler serves one batch of files.
            mFiles.Clear();
            mFiles = null;
            return true;
        }

    }
}
