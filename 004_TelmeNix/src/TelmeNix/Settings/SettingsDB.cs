/*
 * Holds the program's user settings as public fields, fills them with defaults, and writes them to
 * or reads them from an XML file. Writing goes through XmlIO for scalar values and the measurement
 * list, and through a DOM pass for the nested lists. The constructor sets the shared resource
 * manager before calling SetDefaults, which reads a resource string, so that order matters.
 * SaveSettingToFile writes the scalar entries first, then reopens the file as an XmlDocument to
 * append the equipment, tolerance, company and text format elements before saving.
 * UploadProgramSettingFromFile reads the same entries back, keeping or defaulting fields whose
 * keys are absent, and may save again when default measurement types had to be added.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TelmeNix.Settings.Data_objects;
using System.Xml;
using System.Reflection.Emit;
using AlbIO;
using System.Windows.Forms;
using ExcelEntriesDefinitionSetting;
using ExcelEntriesDefinitionSetting.DataObjects;
using System.Linq;

namespace TelmeNix.Settings
{
    /// <summary>
    /// Callers read and assign the public fields directly. A new field needs a starting value in
    /// SetDefaults and matching write and read steps in SaveSettingToFile and
    /// UploadProgramSettingFromFile to persist.
    /// </summary>
    public class SettingsDB
    {
        /// <summary>
        /// Static, so all instances share it, and it is replaced each time a SettingsDB is
        /// constructed. SetDefaults and the rest of the class read strings through it.
        /// </summary>
        static internal System.Resources.ResourceManager Resources;

        public SettingsDB()
        {
            // Resources are looked up in the assembly that declares this object's runtime type.
            System.Reflection.Assembly currentAssembly = System.Reflection.Assembly.GetAssembly(this.GetType());

            Resources = new System.Resources.ResourceManager(StringResolver.DecodeString(-1831821751), currentAssembly);

            // Must follow the Resources assignment, since SetDefaults reads the default tolerance
            // configuration name from it.
            SetDefaults();
        }

        /// <summary>
        /// Sets every instance field to its starting value and is also used by
        /// UploadProgramSettingFromFile when the file is missing. Collections are replaced by new
        /// empty instances, so references handed out earlier keep their old contents.
        /// </summary>
        private void SetDefaults()
        {
            autoAnalyze = true;
            autoInsert = true;
            showDimToolTip = true;
            zoom2Select = true;
            showLimitMsgs = true;
            allowReselectTreeView = true;
            balloonDatumTag = false;
            balloonType = BalloonType.Bracket;

            this.docTemplatePath = string.Empty;
            this.projectHomeDirectory = string.Empty;
            this.xlsTemplatesDefaultDir = string.Empty;

            eqList = new List<Equipment>();
            measlist = new List<MeasurmentDefinitionObject>();
            // The default configuration starts with an empty tolerance list and a name taken from
            // the resources in IGManager.Culture. The loader later adds tolerance types into this
            // same object rather than creating a new one.
            defaultToleraceDefaultConfig = new DefaultToleranceConfiguration(SettingsDB.Resources.GetString(StringResolver.DecodeString(-1831823211), IGManager.Culture), true, new List<DefaultToleranceType>());
            otherDefaultTolConfigs = new SortedList<string, DefaultToleranceConfiguration>();

            companysList = new List<CompanySetting>();
            this.balloonTextFormat = new TxtFormat();
            useDefultNameForFstTemplate = true;
            customNameFstTemplate = string.Empty;

            createOutputInExternalFileDir = true;
            createOutputInDirAtOriginalLoc = false;
            outputDirName = StringResolver.DecodeString(-1831831818);
            balloonedDrwPrefix = String.Empty;
            // 3500 milliseconds, that is 3.5 seconds. The loader restores the same value when the
            // key is absent.
            timeWaitingBetweenRevisions = 3500;
            useLocations = false;
        }

        public bool autoAnalyze;
        public bool autoInsert;
        public bool showDimToolTip;
        public bool zoom2Select;
        public bool showLimitMsgs;
        public bool allowReselectTreeView;
        public bool useDefultNameForFstTemplate;
        public string customNameFstTemplate;
        public bool balloonDatumTag;
        public BalloonType balloonType;

        /// <summary>
        /// The loader compares stored text against these names: Bracket and Balloon map back by
        /// name, and any other text maps to NoteBalloon.
        /// </summary>
        public enum BalloonType { Balloon, Bracket, NoteBalloon }

        public string docTemplatePath;
        public string projectHomeDirectory;
        public string xlsTemplatesDefaultDir;

        public List<Equipment> eqList;
        public List<MeasurmentDefinitionObject> measlist;

        public DefaultToleranceConfiguration defaultToleraceDefaultConfig;

        public SortedList<string, DefaultToleranceConfiguration> otherDefaultTolConfigs;


        public List<CompanySetting> companysList;
        public TxtFormat balloonTextFormat;

        public bool createOutputInExternalFileDir;
        public bool createOutputInDirAtOriginalLoc;
        public string outputDirName;
        public string balloonedDrwPrefix;
        public int timeWaitingBetweenRevisions;//in miliseconds
        public bool useLocations;
        

        /// <summary>
        /// Writes all settings to file. If the file is missing, it is first created with the root
        /// element; if creation fails, the error text is shown in a message box and nothing is
        /// written.
        /// </summary>
        public void SaveSettingToFile(string file)
        {
            string topElementName = StringResolver.DecodeString(-1831821037);
            string errorString = string.Empty;
            if (!System.IO.File.Exists(file))
            {
                if (!XmlIO.CreateXmlDoc(file, topElementName, ref errorString))
                {
                    MessageBox.Show(errorString);
                    return;
                }
            }

            XmlIO.ClearXmlFile(file);
            // Each key written here is read back under the same resolved name in
            // UploadProgramSettingFromFile. Renaming it on only one side makes the loader fall
            // back to its default for that value.
            XmlIO.InsertObject(file, topElementName, StringResolver.DecodeString(-1831831837), this.projectHomeDirectory);
            XmlIO.InsertObject(file, topElementName, StringResolver.DecodeString(-1831831923), this.docTemplatePath);
            XmlIO.InsertObject(file, topElementName, StringResolver.DecodeString(-1831831873), this.autoInsert);
            XmlIO.InsertObject(file, topElementName, StringResolver.DecodeString(-1831831890), this.autoAnalyze);
            XmlIO.InsertObject(file, topElementName, StringResolver.DecodeString(-1831833256), this.showDimToolTip);
            XmlIO.InsertObject(file, topElementName, StringResolver.DecodeString(-1831833273), this.zoom2Select);
            XmlIO.InsertObject(file, topElementName, StringResolver.DecodeString(-1831833232), this.useLocations);
            XmlIO.InsertObject(file, topElementName, StringResolver.DecodeString(-1831833315), this.showLimitMsgs);
            XmlIO.InsertObject(file, topElementName, StringResolver.DecodeString(-1831833335), this.balloonType);
            XmlIO.InsertObject(file, topElementName, StringResolver.DecodeString(-1831833285), this.xlsTemplatesDefaultDir);
            XmlIO.InsertObject(file, topElementName, StringResolver.DecodeString(-1831833122), this.allowReselectTreeView);
            XmlIO.InsertObject(file, topElementName, StringResolver.DecodeString(-1831833145), this.useDefultNameForFstTemplate);
            XmlIO.InsertObject(file, topElementName, StringResolver.DecodeString(-1831833118), this.customNameFstTemplate);
            XmlIO.InsertObject(file, topElementName, StringResolver.DecodeString(-1831833155), this.createOutputInExternalFileDir);
            XmlIO.InsertObject(file, topElementName, StringResolver.DecodeString(-1831833511), this.createOutputInDirAtOriginalLoc);
            XmlIO.InsertObject(file, topElementName, StringResolver.DecodeString(-1831833487), this.outputDirName);
            XmlIO.InsertObject(file, topElementName, StringResolver.DecodeString(-1831833571), this.balloonedDrwPrefix);
            XmlIO.InsertObject(file, topElementName, StringResolver.DecodeString(-1831833600), this.balloonDatumTag);
            XmlIO.InsertObject(file, topElementName, StringResolver.DecodeString(-1831833554), this.timeWaitingBetweenRevisions);
            //save list of dimansions to the xml
            List<object> rs = this.measlist.ConvertAll(new Converter<Data_objects.MeasurmentDefinitionObject, object>(MeasurmentDefinitionObject.MeasToObject));
            // Each measurement object is converted by MeasurmentDefinitionObject.MeasToObject, and
            // the results are inserted as one list. The loader reads this entry as a list of
            // strings and parses each one through LoadMeasurmentSetting.
            XmlIO.InsertObject(file, topElementName, StringResolver.DecodeString(-1831833400), rs);

            // The file is reopened only after all XmlIO inserts so that the document contains
            // them. The elements appended below exist only in memory until doc.Save at the end.
            XmlDocument doc = XmlIO.LoadXmlDoc(file, ref errorString);

            //save list of equipments
            XmlElement eqListxmlElement = doc.CreateElement(StringResolver.DecodeString(-1831833355));
            // Each equipment item builds its own node through CreateXmlNode, using the same
            // element name as the wrapper element.
            foreach (Equipment equip in this.eqList)
            {
                eqListxmlElement.AppendChild(equip.CreateXmlNode(doc, StringResolver.DecodeString(-1831833355)));
            }
            doc.DocumentElement.AppendChild(eqListxmlElement);

            //save list of default tolerances
            XmlElement defElement = doc.CreateElement(StringResolver.DecodeString(-1831833372));
            // Only the tolerance types of the default configuration are written here, under a
            // wrapper element. The loader adds them back into the configuration SetDefaults
            // created.
            foreach (DefaultToleranceType defTol in this.defaultToleraceDefaultConfig.DefaultToleranceList)
            {
                defElement.AppendChild(defTol.GetXml(doc));
            }
            doc.DocumentElement.AppendChild(defElement);
            //save other default tolerance configurations
            XmlElement defTolElements = doc.CreateElement(StringResolver.DecodeString(-1831833467));
            // Values of a SortedList come out ordered by key, so configurations are saved sorted
            // by name regardless of the order they were added.
            foreach (DefaultToleranceConfiguration defTol in this.otherDefaultTolConfigs.Values)
            {
                defTolElements.AppendChild(defTol.GetXml(doc));
            }
            doc.DocumentElement.AppendChild(defTolElements);
            //save list of companys
            XmlElement companiesXmlElements = doc.CreateElement(StringResolver.DecodeString(-1831832737));
            foreach (CompanySetting comp in this.companysList)
            {
                companiesXmlElements.AppendChild(comp.GetXml(doc));
            }
            doc.DocumentElement.AppendChild(companiesXmlElements);

            //save balloon txt format
            doc.DocumentElement.AppendChild(this.balloonTextFormat.GetXml(doc));

            // Writes the in-memory document back over the file, including the balloon text format
            // element appended straight under the root without a wrapper.
            doc.Save(file);
        }

        /// <summary>
        /// Reads settings from file into this object, and a missing file resets everything to
        /// defaults. Otherwise each value is read separately. An absent key either keeps the
        /// field's current value (the flags) or sets a fixed fallback (paths, names, delay, balloon
        /// type).
        /// </summary>
        public void UploadProgramSettingFromFile(string file)
        {
            if (!System.IO.File.Exists(file))
            {
                SetDefaults();
                return;
            }

            string topElementName = StringResolver.DecodeString(-1831821037);
            object tempObj;

            // A null from GetObject means the key is absent; the three path strings then become
            // empty rather than null.
            this.projectHomeDirectory = (string)XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831831837), typeof(string));
            if (this.projectHomeDirectory == null)
            {
                this.projectHomeDirectory = string.Empty;
            }

            this.docTemplatePath = (string)XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831831923), typeof(string));
            if (this.docTemplatePath == null)
            {
                this.docTemplatePath = string.Empty;
            }

            this.xlsTemplatesDefaultDir = (string)XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831833285), typeof(string));
            if (this.xlsTemplatesDefaultDir == null)
            {
                this.xlsTemplatesDefaultDir = string.Empty;
            }


            // For the flags below, a null result leaves the value already in the field, normally
            // the one SetDefaults put there in the constructor.
            tempObj = XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831831873), typeof(bool));
            if (tempObj != null)
            {
                this.autoInsert = (bool)tempObj;
            }



            tempObj = XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831831890), typeof(bool));
            if (tempObj != null)
            {
                this.autoAnalyze = (bool)tempObj;
            }

            tempObj = XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831833256), typeof(bool));
            if (tempObj != null)
            {
                this.showDimToolTip = (bool)tempObj;
            }

            tempObj = XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831833273), typeof(bool));
            if (tempObj != null)
            {
                this.zoom2Select = (bool)tempObj;
            }

            tempObj = XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831833232), typeof(bool));
            if (tempObj != null)
            {
                this.useLocations = (bool)tempObj;
            }

            tempObj = XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831833315), typeof(bool));
            if (tempObj != null)
            {
                this.showLimitMsgs = (bool)tempObj;
            }


            // Convert.ToInt32 turns the returned object into an int. A missing key restores 3500
            // ms instead of keeping the current value.
            tempObj = XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831833554), typeof(int));
            if (tempObj == null)
            {
                this.timeWaitingBetweenRevisions = 3500;
            }
            else
            {
                this.timeWaitingBetweenRevisions = Convert.ToInt32(tempObj);
            }

            tempObj = XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831833122), typeof(bool));
            if (tempObj != null)
            {
                this.allowReselectTreeView = (bool)tempObj;
            }


            tempObj = XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831833155), typeof(bool));
            if (tempObj != null)
            {
                this.createOutputInExternalFileDir = (bool)tempObj;
            }


            tempObj = XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831833511), typeof(bool));
            if (tempObj != null)
            {
                this.createOutputInDirAtOriginalLoc = (bool)tempObj;
            }

            tempObj = XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831833487), typeof(string));
            // When absent, the output directory name returns to the same resolved default used in
            // SetDefaults, while the prefix and the custom template name fall back to empty.
            this.outputDirName = tempObj == null ? StringResolver.DecodeString(-1831831818) : tempObj.ToString();

            tempObj = XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831833571), typeof(string));
            this.balloonedDrwPrefix = tempObj == null ? string.Empty : tempObj.ToString();

            tempObj = XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831833145), typeof(bool));
            if (tempObj != null)
            {
                this.useDefultNameForFstTemplate = (bool)tempObj;
            }
            tempObj = XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831833118), typeof(string));
            this.customNameFstTemplate = tempObj == null ? string.Empty : tempObj.ToString();

            tempObj = XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831833600), typeof(bool));
            if (tempObj != null)
            {
                this.balloonDatumTag = (bool)tempObj;
            }




            // Example: stored text equal to "Balloon" selects Balloon, and a missing key selects
            // Bracket. Any other text, including "NoteBalloon", selects NoteBalloon.
            tempObj = XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831833335), typeof(string));
            if (tempObj == null)
            {
                this.balloonType = BalloonType.Bracket;
            }
            else
                if (((string)tempObj).Equals(BalloonType.Bracket.ToString()))
                {
                    this.balloonType = BalloonType.Bracket;
                }
                else
                    if (((string)tempObj).Equals(BalloonType.Balloon.ToString()))
                    {
                        this.balloonType = BalloonType.Balloon;
                    }
                    else
                    {
                        this.balloonType = BalloonType.NoteBalloon;
                    }


            //Load the list of equipments from the xml and update the data object
            eqList = new List<Equipment>();
            List<string> xmlFileseqList;
            // The equipment list was just replaced, so loading drops any equipment held before.
            // Each stored string becomes one Equipment.
            xmlFileseqList = (List<string>)XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831833355), typeof(List<string>));
            if (xmlFileseqList != null)
                foreach (string eq in xmlFileseqList)
                {
                    this.eqList.Add(new Equipment(eq));
                }

            //Load default tolerance
            XmlNode tempXml = ((XmlNode)(XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831833372), typeof(XmlNode))));
            // The selected child nodes are passed to AddToleranceType on the configuration already
            // held, which is not recreated by this method.
            if (tempXml != null)
            {
                XmlNodeList nodeList = tempXml.SelectNodes(StringResolver.DecodeString(-1831849812));
                foreach (XmlNode node in nodeList)
                {
                    this.defaultToleraceDefaultConfig.AddToleranceType(new DefaultToleranceType(node));
                }
            }
            //load other default tolerances
            XmlNode otherDefaultTols = (XmlNode)XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831833467), typeof(XmlNode));
            if(otherDefaultTols!=null)
            {
                XmlNodeList allNodeList = otherDefaultTols.SelectNodes(StringResolver.DecodeString(-1831832760));
            foreach(XmlNode defToleranceXml in allNodeList)
            {
                DefaultToleranceConfiguration defToleranceTemp = new DefaultToleranceConfiguration(defToleranceXml);
                // SortedList.Add throws ArgumentException when a configuration name is already
                // present, whether it came from this file or was held before loading.
                this.otherDefaultTolConfigs.Add(defToleranceTemp.Name, defToleranceTemp);
            }
            }
            //load list of companies
            XmlNode CompanysParentNode = (XmlNode)XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831832737), typeof(XmlNode));
            if (CompanysParentNode != null)
            {
                XmlNodeList nodeList = CompanysParentNode.SelectNodes(StringResolver.DecodeString(-1831853089));
                foreach (XmlNode node in nodeList)
                {
                    // Companies read from the file are added to companysList, which this method
                    // does not clear.
                    this.companysList.Add(new Data_objects.CompanySetting(node));
                }
            }
            //load txt format
            XmlNode txtFormatParentNode = (XmlNode)XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831861609), typeof(XmlNode));
            if (txtFormatParentNode != null)
            {
                // Without this node, the text format already held from SetDefaults or an earlier
                // load stays in place.
                this.balloonTextFormat = new TxtFormat(txtFormatParentNode);
            }

            // When the key is missing, measlist keeps its prior contents; otherwise
            // LoadMeasurmentSetting clears and refills it.
            List<string> dimlist = (List<string>)XmlIO.GetObject(file, topElementName, StringResolver.DecodeString(-1831833400), typeof(List<string>));
            if (dimlist != null)
            {
                LoadMeasurmentSetting(ref this.measlist, dimlist);
                // Example: a file whose list lacks two of the seven default types gets both
                // appended. The settings are then saved to the path built from
                // IGManager.ProgramLocation and the SetFile setting, which need not be the file
                // just read.
                bool updateXml = CheckAndUpdateDefaultMeasurmentSettingExists(ref this.measlist);
                if (updateXml)
                {
                    // Old settings file. Update new measurment settings
                    SaveSettingToFile(IGManager.ProgramLocation + TelmeNix.Properties.Settings.Default.SetFile);
                }
            }
        }

        /// <summary>
        /// Checks if default measurement setting exist in the loaded list.
        /// If inseted default value to list.
        /// </summary>
        /// <param name="dimlist">Settings loaded</param>
        /// <returns>Returns true if added new types</returns>
        public static bool CheckAndUpdateDefaultMeasurmentSettingExists(ref List<MeasurmentDefinitionObject> dimlist)
        {
            bool returnTrue = false;
            // The seven built-in definitions. Each passes the same resolved string twice, except
            // the sixth, which passes two different ones.
            MeasurmentTypeDefintion[] Defalutlist = new[]
                                                        {
                                                            new MeasurmentTypeDefintion(StringResolver.DecodeString(-1831816210),
                                                                                        StringResolver.DecodeString(-1831816210)),
                                                            new MeasurmentTypeDefintion(StringResolver.DecodeString(-1831816222),
                                                                                        StringResolver.DecodeString(-1831816222)),
                                                            new MeasurmentTypeDefintion(StringResolver.DecodeString(-1831815782),
                                                                                        StringResolver.DecodeString(-1831815782)),
                                                            new MeasurmentTypeDefintion(StringResolver.DecodeString(-1831815800),
                                                                                        StringResolver.DecodeString(-1831815800)),
                                                            new MeasurmentTypeDefintion(StringResolver.DecodeString(-1831816237),
                                                                                        StringResolver.DecodeString(-1831816237)),
                                                            new MeasurmentTypeDefintion(StringResolver.DecodeString(-1831805937),
                                                                                        StringResolver.DecodeString(-1831816253)),
                                                            new MeasurmentTypeDefintion(StringResolver.DecodeString(-1831816297),
                                                                                        StringResolver.DecodeString(-1831816297))
                                                        };
            foreach (MeasurmentTypeDefintion mtype in Defalutlist)
            {
                // Contains relies on the element type's equality, so that comparison decides
                // whether a loaded entry counts as a match. Missing definitions are appended, in
                // array order, to the end of the caller's list.
                if (!dimlist.Contains(mtype))
                {
                    returnTrue = true;
                    dimlist.Add(mtype);
                }
            }
            return returnTrue;
        }

        /// <summary>
        /// Replaces the contents of dimlist with one object per string in sc, in the same order.
        /// Each string is split on a resolved delimiter, and its second part decides between a type
        /// definition and a local structure definition, so each string needs at least two parts.
        /// </summary>
        public static void LoadMeasurmentSetting(ref List<MeasurmentDefinitionObject> dimlist, IList<string> sc)
        {
            dimlist.Clear();

            foreach (string str in sc)
            {
                MeasurmentDefinitionObject mo;
                string[] s;
                s = str.Split(new[] { StringResolver.DecodeString(-1831804988) }, StringSplitOptions.None);
                // Any second part other than the resolved marker yields a type definition built
                // from all the parts.
                if (!s[1].Equals(StringResolver.DecodeString(-1831799249)))
                {
                    //dimension type definition
                    mo = new MeasurmentTypeDefintion(s);
                }
                else
                {
                    //Loacl database, skip escape characters
                    if (RtfHelpers.IsRtfText(s[0]))
                    {
                        //rich text format
                        RichTextBox rtTemp = new RichTextBox
                        {
                            Rtf =
                                s[0]
                        };
                        // Rich text in the name part is turned into plain text through a temporary
                        // RichTextBox, which is disposed right after.
                        s[0] = rtTemp.Text;
                        rtTemp.Dispose();
                    }
                    // A location definition results when there are fewer than four parts or the
                    // fourth part equals a second resolved marker. Otherwise a shape definition
                    // results, and it takes its location type from the fifth part when that part
                    // is not empty.
                    if (s.Length < 4 || s[3].Equals(StringResolver.DecodeString(-1831832732)))
                    {
                        //location definition
                        mo = new LocationStructureDefinition(s[0], true);
                    }
                    else
                    {
                        //shape definition
                        mo = new ShapeStructureDefinition(s[0], true);
                        if (s[4] != null && !s[4].Equals(String.Empty))
                        {
                            ((ShapeStructureDefinition)mo).LocationType = s[4];
                        }
                    }
                    //Added measurment structures
                    if (s.Length >= 3)
                    {
                        // Example: the parts [name, marker, "a,b"] give a location definition,
                        // since there are only three parts. It then receives the pieces
                        // RtfHelpers.SplitRtfByChar returns for "a,b" split on commas.
                        foreach (string astr in RtfHelpers.SplitRtfByChar(',', s[2]))
                        {
                            ((StructureTypeDefintion)mo).add(astr);
                        }
                    }
                }
                dimlist.Add(mo);
            }
        }

        /// <summary>
        /// Returns the first company whose Name equals companyName. When none matches, it returns a
        /// new CompanySetting for that name that is not added to companysList, so changes to it are
        /// not saved.
        /// </summary>
        public CompanySetting GetCompany(string companyName)
        {
            IEnumerable<CompanySetting> companys = from rw in this.companysList
                                                   where rw.Name.Equals(companyName)
                                                   select rw;

            if (companys.Count() == 0)
            {
                return new CompanySetting(companyName);
            }
            else
            {
                return companys.First();
            }
        }

        public bool ContainsCompany(string companyName)
        {
            IEnumerable<CompanySetting> companys = from rw in this.companysList
                                                   where rw.Name.Equals(companyName)
                                                   select rw;
            // True when at least one company in companysList has an equal Name; Count() walks the
            // whole list.
            return companys.Count() > 0;
        }

        /// <summary>
        /// Gets entries definition setting from companies data
        /// Key of returned dictionary is company name, value is list of unrequired custom entries
        /// </summary>
        /// <returns></returns>
        internal SortedList<string, SortedList<string, Field>> BuildExcelFieldMap()
        {
            // The outer keys are company names, so two companies with the same Name make
            // retList.Add throw ArgumentException. A company whose properties are all default
            // still gets an entry, with an empty inner list.
            SortedList<string, SortedList<string, Field>> retList = new SortedList<string, SortedList<string, Field>>();
            foreach (CompanySetting comp in this.companysList)
            {
                SortedList<string, Field> setting = new SortedList<string, Field>();
                SortedList<string, CompanyCustomProperty> customProperty = comp.GetPropertyMap();
                foreach (CompanyCustomProperty cp in customProperty.Values)
                {
                    // Only non-default properties become text fields, each keyed by property name
                    // with the property's Text as its value. Two such properties with the same
                    // Name make setting.Add throw.
                    if (!cp.IsDefault)
                    {
                        setting.Add(cp.Name, new Field(cp.Name, Field.FieldTypes.Text, cp.Text));
                    }
                }
                retList.Add(comp.Name, setting);
            }
            return retList;
        }


        /// <summary>
        /// Does nothing for an unknown name. For a known name, the listed company is reset to its
        /// defaults and then merged with compCustomProp, so the result builds on defaults rather
        /// than on the earlier values.
        /// </summary>
        internal void UpdateCompanyProperties(string compName, SortedList<string, CompanyCustomProperty> compCustomProp)
        {
            // Checked first because GetCompany would otherwise return a new, unlisted company, and
            // the update would not reach companysList.
            if (!ContainsCompany(compName))
            {
                return;
            }
            CompanySetting comp = GetCompany(compName);
            comp.ResetToDefaults();
            comp.MergeProperties(compCustomProp);
        }


        /// <summary>
        /// Adds without checking ContainsCompany. A name already in the list then appears twice,
        /// and BuildExcelFieldMap throws on that duplicate key.
        /// </summary>
        internal void AddCompanyWithProperties(string compName, SortedList<string, CompanyCustomProperty> compCustomProp)
        {
            CompanySetting comp = new CompanySetting(compName);
            comp.MergeProperties(compCustomProp);
            companysList.Add(comp);
        }

        /// <summary>
        /// Uses the default configuration when configName is null, equals its name, or is not a key
        /// of otherDefaultTolConfigs, so an unknown name "X" yields the default list. Each item
        /// passes through Clone into a new list, so adding or removing entries in the result leaves
        /// the stored list unchanged.
        /// </summary>
        internal List<DefaultToleranceType> GetToleranceTypes(string configName)
        {
            List<DefaultToleranceType> returnConfig = new List<DefaultToleranceType>();
            List<DefaultToleranceType> tolListTemp;
            if (configName == null || configName.Equals(this.defaultToleraceDefaultConfig.Name)
                || !this.otherDefaultTolConfigs.ContainsKey(configName))
            {
                tolListTemp = this.defaultToleraceDefaultConfig.DefaultToleranceList;
            }
            else
            {
                tolListTemp = this.otherDefaultTolConfigs[configName].DefaultToleranceList;
            }
            foreach (DefaultToleranceType dt in tolListTemp)
            {
                returnConfig.Add((DefaultToleranceType)dt.Clone());
            }
            return returnConfig;
        }
    }
}
