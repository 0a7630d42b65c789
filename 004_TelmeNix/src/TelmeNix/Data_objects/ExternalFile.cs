using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TelmeNix.Data_objects
{
    /// <summary>
    /// a class representing an extarnal file to be added to a temp folder when a report is managed
    /// </summary>
    public class ExternalFile
    {
        ///<summary>
        ///file's name
        ///</summary>
        public string fileName;

        ///<summary>
        ///file's description
        ///</summary>
        public string description;

        ///<summary>
        ///constructor
        ///</summary>
        ///<param name="fName">file path</param>
        ///<param name="descript">file description</param>
        public ExternalFile(string fName, string descript)
        {
            string dir = Path.GetDirectoryName(fName);
            // Keeps only the part after the directory, e.g. "C:\\docs\\a.pdf" becomes "a.pdf"; a
            // bare name stays as it is. GetDirectoryName returns null for a root path, so Equals
            // would then throw.
            this.fileName = dir.Equals(string.Empty) ? fName : Path.GetFileName(fName);
            this.description = descript;
        }

        public override bool Equals(Object obj)
        {
            // Files are equal by name only, so two entries with the same name and different
            // descriptions count as equal; a null obj throws.
            return this.GetType().Equals(obj.GetType()) &&
                this.fileName.Equals(((ExternalFile)obj).fileName);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static string getExFilePath(string revDir)
        {
            return getExFilesFolderPath(revDir) + "\\ExternalFiles.xml";
        }

        public static string getExFilesFolderPath(string revDir)
        {
            return revDir + "\\ExternalFiles";
        }

        ///<summary>
        ///method for loading external files definitions from the external files xml file.
        ///</summary>
        ///<param name="file">xml file path</param>
        ///<param name="errStr"> error message if occured, to be set only from the ContentManaging</param>
        ///<returns>returns external files object list of the report</returns>
        public static List<ExternalFile> loadXml(string file, ref string errStr)
        {
            List<ExternalFile> exFileList = new List<ExternalFile>();
            if (File.Exists(file))
            {
                object[][] xmlObj = (object[][])AlbIO.XmlIO.GetObject(file, "externalFiles", "externalFile", typeof(object[][]));
                // Each entry is read as a name and description pair, in the order saveToXml writes
                // them.
                foreach (object[] oAr in xmlObj)
                {
                    exFileList.Add(new ExternalFile(oAr[0].ToString(), oAr[1].ToString()));
                }
                return exFileList;
            }
            // A missing file is reported through errStr and gives an empty list, not an exception.
            errStr = "File:" + file + " doesn't exist.";
            return exFileList;
        }

        ///<summary>
        ///a static method for inserting a list of external file objects to an xml file
        ///</summary>
        ///<param name="file">path to an xml file</param>
        ///<param name="exFileList"> a list of edited external file objects</param>
        ///<param name="errStr">error message if occured, to be set only from the ContentManaging</param>
        ///<returns>returns true if succsseded</returns>
        public static Boolean saveToXml(string file, List<ExternalFile> exFileList, ref string errStr)
        {

            object[][] xmlObjArr = new object[exFileList.Count][];
            int i = 0;
            foreach (ExternalFile extFile in exFileList)
            {
                string dir = System.IO.Path.GetDirectoryName(extFile.fileName);
                // Paths are cut to the file name again, so only names are saved even if fileName
                // holds a directory.
                string name = dir.Equals(string.Empty) ? extFile.fileName : extFile.fileName.Replace(dir + "\\", string.Empty);
                xmlObjArr[i] = new object[] { name, extFile.description };
                i++;
            }
            string[] subElemNames = new string[] { "filePath", "description" };

            // Creates the file with its root element if it cannot be loaded, then loads it again.
            if (AlbIO.XmlIO.LoadXmlDoc(file, ref errStr) == null)
            {
                if (!AlbIO.XmlIO.CreateXmlDoc(file, "externalFiles", ref errStr))
                { return false; }
                AlbIO.XmlIO.LoadXmlDoc(file, ref errStr);
            }
            // The file's contents are cleared and then rewritten in full from the list.
            AlbIO.XmlIO.ClearXmlFile(file);
            AlbIO.XmlIO.InsertObject(file, "externalFiles", "externalFile", ref xmlObjArr, ref subElemNames);
            return true;
        }

    }
}
