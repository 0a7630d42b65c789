/*
 * Connects a document-inspection tool to a SolidWorks host and sends most user commands on to one
 * IGManager instance. The constructor gathers WMI property values into two strings, machineKey and
 * secureCode, which Register later hands to IGManager. ConnectToSW must succeed before any
 * callback runs, because it creates igManager, uiCulture, cmdMgr, the menus and the openDocs map.
 * The navigation methods find a named dimension or annotation on its stored sheet and view, then
 * select it, zoom to it or show a tooltip there. When the drawing yields no match, they use a
 * position stored by IGManager. Exporting a revision opens a companion drawing, writes balloons or
 * dimension text into it, saves one or two outputs and records them in the project.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Management;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;

using SldWorks;
using TextFormat = SldWorks.TextFormat;
using SwConst;
using SolidWorksTools;
using SolidWorksTools.File;

using TelmeNix;
using TelmeNix.Data_objects;
using TelmeNix.Forms;

using Microsoft.Win32;

namespace VellaDor
{
    [SwAddinAttribute(Description = "Managing the drawing's inspection reports", LoadAtStartup = true, Title = "Inspection Geni")]
    [Guid("C1CA2266-18E1-45BC-A0C1-3906EB8613B7")]
    [ComVisible(true)]
    public partial class SwAddin : SWPublished.ISwAddin
    {
        #region Local Variables
        /// <summary>
        /// AddCommandMgr creates the only command group under this ID, and RemoveCommandMgr removes
        /// it by the same value, so the two must stay in step.
        /// </summary>
        private const int mainCmdGroupID = 10;

        /// <summary>
        /// Set in ConnectToSW and set back to null in DisconnectFromSW, or when the host version is
        /// rejected. Almost every other method dereferences it without a check, so they work only
        /// while the add-in is connected.
        /// </summary>
        private ISldWorks iSwApp;
        private ICommandManager cmdMgr;

        /// <summary>
        /// The main and secondary feature-manager panes are created as a pair in ShowFeatureViews
        /// and deleted as a pair in CloseProject. A null in either one makes ShowFeatureViews
        /// rebuild both.
        /// </summary>
        internal FeatMgrView mainFeatureView;
        internal FeatMgrView secondaryFeatureView;

        /// <summary>
        /// The cookie the host passes to ConnectToSW. The callback registration and every
        /// AddMenuItem3 call use it.
        /// </summary>
        private int addinID;

        /// <summary>
        /// Full menu paths are built once in AddMenus and stored here. RemoveMenus then removes
        /// items under exactly the same names.
        /// </summary>
        private string viewMenuName;
        private string viewMenuMessage;

        /// <summary>
        /// Maps each tracked ModelDoc2 to its DocumentEventHandler. AttachModelDocEventHandler adds
        /// only drawing documents to it. It is created in ConnectToSW, before AttachEventHandlers
        /// first reads it.
        /// </summary>
        private Hashtable openDocs;
        /// <summary>
        /// The same host object as iSwApp, cast to the concrete SldWorks class in ConnectToSW.
        /// </summary>
        private SldWorks.SldWorks swApp;
        /// <summary>
        /// Created in ConnectToSW with the message form's window handle and the host's major
        /// version. Almost every command and navigation method delegates to it.
        /// </summary>
        internal IGManager igManager;
        /// <summary>
        /// Created in the constructor so that its Handle exists by the time ConnectToSW builds
        /// igManager.
        /// </summary>
        private MsgReciveForm msgRcvFrm;

        //language resource handler
        internal static CultureInfo uiCulture;
        /// <summary>
        /// Static and loaded in the constructor from this assembly. Lookups pass uiCulture, which
        /// ConnectToSW sets from IGManager.Culture, so UI text resolves only after connection.
        /// </summary>
        internal static ResourceManager resourceManager;

        /// <summary>
        /// True only while CloseAllDocuments runs. It is internal so that code outside this class
        /// can read it.
        /// </summary>
        internal bool closingDocuments;
        /// <summary>
        /// Set to true just before the add-in clears the selection and makes its own selection.
        /// </summary>
        internal bool selectingInternally;
        internal bool isInitialized;
        internal bool isDirty;
        /// <summary>
        /// Set to true whenever the add-in opens a drawing itself. ShowFeatureViews then recreates
        /// both panes and sets it back to false.
        /// </summary>
        internal bool needsFeatureViewRefresh;

        /// <summary>
        /// Holds a string from StringPool until the constructor replaces it with its decoded form.
        /// The decoded text is used only as a source of slices for WMI class and property names.
        /// </summary>
        private string siteCode = StringPool.GetString(1108735932);
        /// <summary>
        /// The first collected WMI value, with the board and processor values appended and rgx
        /// matches removed. It stays empty if no instance supplied a usable value. Register passes
        /// it to IGManager together with secureCode.
        /// </summary>
        private string machineKey = string.Empty;
        private string secureCode = string.Empty;
        #endregion

        /// <summary>
        /// Win32 ClientToScreen converts a point from a window's client coordinates into screen
        /// coordinates, changing the passed POINT in place. ShowTooltipAtDimension relies on this.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ClientToScreen")]
        private static extern bool ClientToScreen(IntPtr hWnd, ref POINT point);

        /// <summary>
        /// Constructor
        /// </summary>
        public SwAddin()
        {
            // CatchException mode sends unhandled Windows Forms UI-thread exceptions to the
            // ThreadException handler. SetUnhandledExceptionMode throws if a window already exists
            // on the thread, so this must come before MsgReciveForm is created below.
            System.Windows.Forms.Application.ThreadException += new ThreadExceptionEventHandler(Current_ThreadException);
            System.Windows.Forms.Application.SetUnhandledExceptionMode(System.Windows.Forms.UnhandledExceptionMode.CatchException);

            // Add the handler for UI thread exceptions.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            needsFeatureViewRefresh = false;

            // Gets one entry for each instance of the first queried class that has a non-blank
            // value. Every entry later has the board and processor values appended. The Regex rgx
            // built next uses a StringPool pattern, and all of its matches are removed from these
            // entries and from hardwareCode at the end.
            List<string> macIDs = new List<string>();

            //get system hardware info
            Regex rgx = new Regex(StringPool.GetString(1108734780));

            // Seeded with today's day of the month as text, for example "7" on the seventh. The
            // month is appended later, so secureCode changes with the date.
            string hardwareCode = DateTime.Today.Day.ToString();
            closingDocuments = false;
            selectingInternally = false;

            // Decoding subtracts from each siteCode character the key character at the matching
            // position, and the key index wraps to 0 after the last key character. With a
            // 3-character key, siteCode characters 0, 1, 2 and 3 use key characters 0, 1, 2 and 0.
            string key = StringPool.GetString(1108735571);
            string decoded = string.Empty;
            int keyIndex = 0;
            for (int i = 0; i < siteCode.Length; i++)
            {
                // Each difference must fall in the char range. A negative difference makes
                // Convert.ToChar throw, and so does an empty key, through the index.
                decoded += Convert.ToChar(siteCode[i] - key[keyIndex]);
                keyIndex = keyIndex + 1 < key.Length ? keyIndex + 1 : 0;
            }
            // The decoded text must be at least 104 characters long. The widest slice used below
            // is Substring(98, 6), and any shorter text makes Substring throw from the
            // constructor.
            siteCode = decoded;

            // Six single characters, taken at positions 2, 10, 16, 7, 35 and 13, form the prefix
            // shared by all three WMI class names built in this constructor.
            string wmiPrefix = siteCode.Substring(2, 1) + siteCode.Substring(10, 1) + siteCode.Substring(16, 1)
                + siteCode.Substring(7, 1) + siteCode.Substring(35, 1) + siteCode.Substring(13, 1);

            //get MAC address
            string adapterClass = wmiPrefix + siteCode.Substring(39, 9).Insert(1, siteCode.Substring(0, 2)).Insert(3, siteCode.Substring(3, 4))
                .Insert(7, siteCode.Substring(24, 2)).Insert(9, siteCode.Substring(30, 5)).Insert(16, siteCode.Substring(16, 5));
            // Each Insert position in the class-name chain above refers to the string as it stands
            // after the previous Insert, so the order of the calls matters. The 9-character slice
            // grows to 11, 15, 17, 22 and then 27 characters, and the prefix brings the name to
            // 33. GetInstances then retrieves every instance of that WMI class.
            ManagementObjectCollection instances = new ManagementClass(adapterClass).GetInstances();

            msgRcvFrm = new MsgReciveForm(this);
            isInitialized = false;
            isDirty = false;

            // An instance whose first property is null or blank adds nothing, but every instance
            // is disposed. For a usable one, its value goes into macIDs and two further property
            // values are appended to hardwareCode.
            foreach (ManagementObject adapter in instances)
            {
                object macAddress = adapter[siteCode.Substring(48, 7).Insert(3, siteCode.Substring(24, 2)).Insert(5, siteCode.Substring(25, 1))];
                if (macAddress != null && !macAddress.ToString().Trim().Equals(string.Empty))
                {
                    macIDs.Add(macAddress.ToString());
                    // Indexing a ManagementObject returns an object. String concatenation turns a
                    // null into nothing and anything else into its ToString text.
                    hardwareCode += adapter[siteCode.Substring(78, 7)];
                    hardwareCode += adapter[siteCode.Substring(8, 1) + siteCode.Substring(14, 1) + siteCode.Substring(24, 2) + siteCode.Substring(55, 5)];
                }
                adapter.Dispose();
            }

            // This assembly supplies the embedded resources for the ResourceManager below.
            System.Reflection.Assembly thisAssembly = System.Reflection.Assembly.GetAssembly(GetType());

            // The board class name is the shared prefix followed by one character and an
            // 8-character slice.
            string boardClass = wmiPrefix + siteCode.Substring(14, 1) + siteCode.Substring(70, 8);
            instances = new ManagementClass(boardClass).GetInstances();
            string serial = string.Empty;
            hardwareCode += DateTime.Today.Month;
            // serial is taken from the first instance that yields non-empty text, because
            // string.Concat of a null gives an empty string and lets the next instance try.
            // hardwareCode receives a value from each instance visited while serial is still
            // empty.
            foreach (ManagementObject board in instances)
            {
                if (serial == string.Empty)
                {
                    serial = string.Concat(board[siteCode.Substring(14, 1) + siteCode.Substring(70, 8) + siteCode.Substring(8, 1) + siteCode.Substring(25, 1)]);
                    hardwareCode += board[siteCode.Substring(92, 6) + siteCode.Substring(8, 1) + siteCode.Substring(92, 1)];
                }
                board.Dispose();
            }
            // Appends the same board value to every collected entry.
            for (int i = 0; i < macIDs.Count; i++)
            {
                macIDs[i] = macIDs[i] + serial;
            }

            // The static field is replaced every time a SwAddin is constructed. The base name
            // comes from StringPool.
            resourceManager = new ResourceManager(StringPool.GetString(1108736443), thisAssembly);

            // This name starts as a 6-character slice with 3 characters inserted at index 2, then
            // gets the shared prefix in front.
            string processorClass = wmiPrefix + siteCode.Substring(98, 6).Insert(2, siteCode.Substring(26, 3));
            instances = new ManagementClass(processorClass).GetInstances();
            serial = string.Empty;
            foreach (ManagementObject processor in instances)
            {
                if (serial == string.Empty)
                {
                    // The inserts again apply to the growing string. A 4-character slice gains 1
                    // character at index 2, then 4 characters at index 2, then 3 characters at
                    // index 8, which gives a 12-character property name.
                    serial = string.Concat(processor[siteCode.Substring(88, 4).Insert(2, siteCode.Substring(39, 1)).Insert(2, siteCode.Substring(9, 4)).Insert(8, siteCode.Substring(36, 3))]);
                    hardwareCode += processor[siteCode.Substring(39, 1) + siteCode.Substring(85, 3)];
                }
                processor.Dispose();
            }
            // The processor value is appended only after the board value. rgx is applied only
            // after both, so characters the pattern matches in either value are stripped too.
            for (int i = 0; i < macIDs.Count; i++)
            {
                macIDs[i] = macIDs[i] + serial;
                macIDs[i] = rgx.Replace(macIDs[i], string.Empty);
            }
            hardwareCode = rgx.Replace(hardwareCode, string.Empty);
            // Only the first entry is used, and its order follows the WMI enumeration of the first
            // class.
            machineKey = macIDs.Count == 0 ? string.Empty : macIDs[0];
            secureCode = hardwareCode;
        }

        #region Properties
        public ISldWorks SwApp
        {
            get { return iSwApp; }
        }

        public ICommandManager CmdMgr
        {
            get { return cmdMgr; }
        }
        #endregion

        #region SolidWorks Registration
        /// <summary>
        /// Runs when the assembly is registered for COM. It reads SwAddinAttribute from SwAddin
        /// itself, not from t, and writes two registry keys named with t's GUID. The HKCU default
        /// value is Convert.ToInt32 of LoadAtStartup, so true, as declared on this class, stores 1.
        /// </summary>
        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            SwAddinAttribute addinAttribute = null;
            // The class carries SwAddinAttribute, so this loop finds it and stops at the first
            // match.
            foreach (System.Attribute attribute in typeof(SwAddin).GetCustomAttributes(false))
            {
                if (attribute is SwAddinAttribute)
                {
                    addinAttribute = attribute as SwAddinAttribute;
                    break;
                }
            }

            RegistryKey hklm = Registry.LocalMachine;
            RegistryKey hkcu = Registry.CurrentUser;

            // The key path is a StringPool prefix, then the GUID, then a StringPool suffix.
            // UnregisterFunction builds the same pieces so that it addresses the same key.
            string keyname = StringPool.GetString(1108735793) + t.GUID.ToString() + StringPool.GetString(1108735756);
            RegistryKey addinkey = hklm.CreateSubKey(keyname);
            // A null name sets the key's default value. It is 0 here, and the description and
            // title are stored as named values.
            addinkey.SetValue(null, 0);
            addinkey.SetValue(StringPool.GetString(1108735748), addinAttribute.Description);
            addinkey.SetValue(StringPool.GetString(1108735990), addinAttribute.Title);

            keyname = StringPool.GetString(1108735978) + t.GUID.ToString() + StringPool.GetString(1108735756);
            addinkey = hkcu.CreateSubKey(keyname);
            addinkey.SetValue(null, Convert.ToInt32(addinAttribute.LoadAtStartup));
        }

        /// <summary>
        /// Deletes both keys that RegisterFunction created. DeleteSubKey throws if a key is already
        /// absent, so a second unregistration fails at the first missing key.
        /// </summary>
        [ComUnregisterFunction]
        public static void UnregisterFunction(Type t)
        {
            RegistryKey hklm = Registry.LocalMachine;
            RegistryKey hkcu = Registry.CurrentUser;

            string keyname = StringPool.GetString(1108735793) + t.GUID.ToString() + StringPool.GetString(1108735756);
            hklm.DeleteSubKey(keyname);

            keyname = StringPool.GetString(1108735978) + t.GUID.ToString() + StringPool.GetString(1108735756);
            hkcu.DeleteSubKey(keyname);
        }
        #endregion

        #region Exception Handling
        /// <summary>
        /// Both the AppDomain handler and the Windows Forms thread handler pass their exception on
        /// to HandleException.
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            HandleException(e.ExceptionObject);
        }

        private void Current_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            HandleException(e.Exception);
        }

        /// <summary>
        /// ExceptionObject is typed as object. The as cast yields null when the object is not an
        /// Exception.
        /// </summary>
        private static void HandleException(object exceptionObject)
        {
            Exception exception = exceptionObject as Exception;
        }
        #endregion

        #region ISwAddin Implementation
        /// <summary>
        /// Only major versions from 16 to 21 inclusive are accepted. A rejected host leaves iSwApp
        /// null and gets false, so none of the menus or handlers are installed. The order matters
        /// here: igManager must exist before uiCulture is read from IGManager.Culture, and openDocs
        /// before AttachEventHandlers.
        /// </summary>
        public bool ConnectToSW(object ThisSW, int cookie)
        {
            iSwApp = (ISldWorks)ThisSW;
            int swVersion = GetMajorVersion();
            // A major version of 20 passes, while 15 or 22 fails. An unparsable revision string
            // makes GetMajorVersion return int.MaxValue, which also fails.
            if (16 > swVersion || swVersion > 21)
            {
                iSwApp = null;
                return false;
            }

            igManager = new IGManager(msgRcvFrm.Handle, swVersion);
            uiCulture = new CultureInfo(IGManager.Culture.Name);

            addinID = cookie;
            // Registers this object as the target of callbacks, so the method names given to
            // AddCommandItem2 and AddMenuItem3 resolve to public methods of this class.
            iSwApp.SetAddinCallbackInfo(0, this, addinID);

            cmdMgr = iSwApp.GetCommandManager(cookie);
            // Needs cmdMgr, set on the line above, and resourceManager and uiCulture for the
            // localized names.
            AddCommandMgr();
            AddMenus();

            swApp = (SldWorks.SldWorks)iSwApp;
            openDocs = new Hashtable();
            AttachEventHandlers();

            string language = iSwApp.GetCurrentLanguage();
            string exePath = iSwApp.GetExecutablePath();
            // The balloon-table file path is the host executable path, a StringPool piece, the
            // current host language and another StringPool piece.
            string balloonFile = exePath + StringPool.GetString(1108735553) + language + StringPool.GetString(1108735542);
            bool tableExists = false;
            if (System.IO.File.Exists(balloonFile))
            {
                try
                {
                    System.IO.StreamReader reader = System.IO.File.OpenText(balloonFile);
                    string content = reader.ReadToEnd();
                    reader.Close();

                    // The table counts as present only if the file exists, can be read, contains
                    // three fixed StringPool markers and passes the ten-step check below. Any
                    // exception while reading sets it to false.
                    tableExists = content.Contains(StringPool.GetString(1108735526))
                        && content.Contains(StringPool.GetString(1108735503))
                        && content.Contains(StringPool.GetString(1108735724));
                    for (int i = 0; i < 10; i++)
                    {
                        // For each i from 0 to 9, the content must contain two texts of the form
                        // marker, digit, marker, digit. For i = 3, both texts carry the digit 3
                        // twice. One miss turns tableExists false for good, because of the && with
                        // its previous value.
                        tableExists = tableExists
                            && content.Contains(StringPool.GetString(1108735699) + i + StringPool.GetString(1108735691) + i)
                            && content.Contains(StringPool.GetString(1108735671) + i + StringPool.GetString(1108735656) + i);
                    }
                }
                catch (Exception)
                {
                    tableExists = false;
                }
            }
            if (!tableExists)
            {
                // IGManager is told when the file is missing, unreadable or incomplete. The
                // connection still succeeds.
                igManager.BalloonTableDoesNotExist();
            }

            GC.Collect();
            return true;
        }

        /// <summary>
        /// Undoes ConnectToSW: it removes the command group by ID, removes the two menu items per
        /// document type and detaches all event handlers. It assumes cmdMgr, openDocs and the
        /// stored menu names exist, which holds only after a successful ConnectToSW.
        /// </summary>
        public bool DisconnectFromSW()
        {
            RemoveCommandMgr();
            RemoveMenus();
            DetachEventHandlers();

            iSwApp = null;
            GC.Collect();
            return true;
        }
        #endregion

        #region UI Methods
        public void AddCommandMgr()
        {
            // BitmapHandler turns embedded bitmaps into the file paths that the icon properties
            // take, and it is disposed when the method ends.
            BitmapHandler iBmp = new BitmapHandler();
            System.Reflection.Assembly thisAssembly = System.Reflection.Assembly.GetAssembly(GetType());

            string title = StringPool.GetString(1108735637);
            // The same StringPool title serves as the group's title, tooltip and hint.
            ICommandGroup cmdGroup = cmdMgr.CreateCommandGroup(mainCmdGroupID, title, title, title, 3);
            if (cmdGroup != null)
            {
                cmdGroup.LargeIconList = iBmp.CreateFileFromResourceBitmap(StringPool.GetString(1108735356), thisAssembly);
                cmdGroup.SmallIconList = iBmp.CreateFileFromResourceBitmap(StringPool.GetString(1108735325), thisAssembly);
                cmdGroup.LargeMainIcon = iBmp.CreateFileFromResourceBitmap(StringPool.GetString(1108735294), thisAssembly);
                cmdGroup.SmallMainIcon = iBmp.CreateFileFromResourceBitmap(StringPool.GetString(1108735256), thisAssembly);
                cmdGroup.ShowInDocumentType = 15;

                // All names and hints come from resourceManager in uiCulture. name4 and hint4 are
                // read out of order but still belong to the fourth item.
                string name1 = resourceManager.GetString(StringPool.GetString(1108737816), uiCulture);
                string name2 = resourceManager.GetString(StringPool.GetString(1108738024), uiCulture);
                string name3 = resourceManager.GetString(StringPool.GetString(1108736130), uiCulture);
                string name5 = resourceManager.GetString(StringPool.GetString(1108737660), uiCulture);
                string name6 = resourceManager.GetString(StringPool.GetString(1108737606), uiCulture);
                string name7 = resourceManager.GetString(StringPool.GetString(1108737978), uiCulture);
                string name4 = resourceManager.GetString(StringPool.GetString(1108737870), uiCulture);
                string hint1 = resourceManager.GetString(StringPool.GetString(1108737796), uiCulture);
                string hint2 = resourceManager.GetString(StringPool.GetString(1108738005), uiCulture);
                string hint3 = resourceManager.GetString(StringPool.GetString(1108737896), uiCulture);
                string hint5 = resourceManager.GetString(StringPool.GetString(1108737637), uiCulture);
                string hint6 = resourceManager.GetString(StringPool.GetString(1108737579), uiCulture);
                string hint7 = resourceManager.GetString(StringPool.GetString(1108737955), uiCulture);
                string hint4 = resourceManager.GetString(StringPool.GetString(1108737851), uiCulture);

                // Each item gets a StringPool callback method name on this class, no enable-state
                // method and user IDs from 1 to 7. The spacers split the items into three runs: 1
                // to 3, 4, and 5 to 7.
                cmdGroup.AddCommandItem2(name1, -1, hint1, hint1, -1, StringPool.GetString(1108735482), string.Empty, 1, 1);
                cmdGroup.AddCommandItem2(name2, -1, hint2, hint2, -1, StringPool.GetString(1108735467), string.Empty, 2, 1);
                cmdGroup.AddCommandItem2(name3, -1, hint3, hint3, -1, StringPool.GetString(1108735445), string.Empty, 3, 1);
                cmdGroup.AddSpacer(-1);
                cmdGroup.AddCommandItem2(name4, -1, hint4, hint4, -1, StringPool.GetString(1108735424), string.Empty, 4, 1);
                cmdGroup.AddSpacer(-1);
                cmdGroup.AddCommandItem2(name5, -1, hint5, hint5, -1, StringPool.GetString(1108735405), string.Empty, 5, 1);
                cmdGroup.AddCommandItem2(name6, -1, hint6, hint6, -1, StringPool.GetString(1108735384), string.Empty, 6, 1);
                cmdGroup.AddCommandItem2(name7, -1, hint7, hint7, -1, StringPool.GetString(1108735366), string.Empty, 7, 1);

                cmdGroup.HasMenu = true;
                cmdGroup.HasToolbar = true;
                cmdGroup.set_MenuPosition(1, 3);
                cmdGroup.set_MenuPosition(8, 5);
                cmdGroup.set_MenuPosition(4, 5);
                cmdGroup.set_MenuPosition(2, 5);
                // Activate comes after every item and property is set, so the group appears with
                // its full contents.
                cmdGroup.Activate();
            }

            iBmp.Dispose();
        }

        public void RemoveCommandMgr()
        {
            // Uses the same ID as AddCommandMgr, so this is valid only after that group was
            // created.
            cmdMgr.RemoveCommandGroup(mainCmdGroupID);
        }

        private static swDocumentTypes_e[] GetMenuDocumentTypes()
        {
            // AddMenus and RemoveMenus both loop over this list, so every menu item added for a
            // document type has a matching removal.
            return new swDocumentTypes_e[]
            {
                swDocumentTypes_e.swDocNONE,
                swDocumentTypes_e.swDocASSEMBLY,
                swDocumentTypes_e.swDocPART,
                swDocumentTypes_e.swDocDRAWING
            };
        }

        private void AddMenus()
        {
            // The localized menu name is stored inside viewMenuName and viewMenuMessage for later
            // removal.
            string menuName = iSwApp.GetLocalizedMenuName(6);
            viewMenuName = StringPool.GetString(1108735093) + menuName;
            viewMenuMessage = StringPool.GetString(1108735065) + menuName;
            string viewMenuHint = resourceManager.GetString(StringPool.GetString(1108736144), uiCulture);
            string messageMenuHint = resourceManager.GetString(StringPool.GetString(1108736423), uiCulture);

            foreach (swDocumentTypes_e docType in GetMenuDocumentTypes())
            {
                // The first call adds a menu whose path is a StringPool prefix plus the localized
                // name and that has no callback. The next two add items under it, each with a
                // callback and a hint. RemoveMenus removes only those two items.
                iSwApp.AddMenuItem3((int)docType, addinID, StringPool.GetString(1108734807) + menuName, -1, StringPool.GetString(1108735038), string.Empty, string.Empty, string.Empty);
                iSwApp.AddMenuItem3((int)docType, addinID, viewMenuName, -1, StringPool.GetString(1108735009), StringPool.GetString(1108734988), viewMenuHint, string.Empty);
                iSwApp.AddMenuItem3((int)docType, addinID, viewMenuMessage, -1, StringPool.GetString(1108735231), StringPool.GetString(1108735211), messageMenuHint, string.Empty);
            }
        }

        private void RemoveMenus()
        {
            // The localized name is fetched again but its value is not used. Removal relies on the
            // names stored by AddMenus.
            iSwApp.GetLocalizedMenuName(6);
            foreach (swDocumentTypes_e docType in GetMenuDocumentTypes())
            {
                iSwApp.RemoveMenu((int)docType, viewMenuName, StringPool.GetString(1108735009));
                iSwApp.RemoveMenu((int)docType, viewMenuMessage, StringPool.GetString(1108735231));
            }
        }
        #endregion

        #region UI Callbacks
        public void SetXlsTemplates()
        {
            igManager.SetXlsTemplates();
        }

        /// <summary>
        /// Closes the project in IGManager first, then deletes both panes and sets them to null so
        /// that ShowFeatureViews builds fresh ones. Both panes must exist when this is called.
        /// </summary>
        public void CloseProject()
        {
            igManager.CloseProject();
            mainFeatureView.DeleteView();
            mainFeatureView = null;
            secondaryFeatureView.DeleteView();
            secondaryFeatureView = null;
        }

        public void EditSettings()
        {
            igManager.EditSetting();
        }

        /// <summary>
        /// The user picks the project before anything changes, so cancelling leaves the current
        /// project open. A null result from OpenProject means failure and produces a localized
        /// message box.
        /// </summary>
        public void OpenProject()
        {
            bool projectOpen = igManager.IsProjectOpen();
            int swVersion = GetMajorVersion();

            string projectPath;
            if (!igManager.SelectOpenProject(out projectPath, swVersion))
            {
                return;
            }
            if (projectOpen)
            {
                CloseProject();
            }

            string result = igManager.OpenProject(projectOpen, projectPath, swVersion);
            if (result != null)
            {
                System.Windows.Forms.Control projectMenu = igManager.GetProjectMenu(false, -1, false);
                System.Windows.Forms.Control userControl = igManager.GetProjectMenu(false, -1, false);
                ShowFeatureViews(projectMenu, userControl, false);
                return;
            }
            System.Windows.Forms.MessageBox.Show(resourceManager.GetString(StringPool.GetString(1108736176), uiCulture));
        }

        /// <summary>
        /// Works only when the active document is a drawing. IModelDoc2.GetType here is the host's
        /// document-type method, not object.GetType. The drawing must also exist on disk, so an
        /// unsaved drawing only writes a trace line.
        /// </summary>
        public void NewProject()
        {
            IModelDoc2 model = (IModelDoc2)iSwApp.ActiveDoc;
            if (model != null && model.GetType() == (int)swDocumentTypes_e.swDocDRAWING)
            {
                bool projectOpen = igManager.IsProjectOpen();
                if (projectOpen)
                {
                    CloseProject();
                }

                string drawingPath = model.GetPathName();
                if (!System.IO.File.Exists(drawingPath))
                {
                    Trace.WriteLine(StringPool.GetString(1108735191));
                    return;
                }

                string projectPath = string.Empty;
                // The empty configuration name selects the document-level custom properties. A
                // missing value comes back as null and becomes an empty string.
                CustomPropertyManager propertyManager = model.Extension.get_CustomPropertyManager(string.Empty);
                string rawValue, resolvedValue;
                propertyManager.Get2(StringPool.GetString(1108735144), out rawValue, out resolvedValue);
                string revision = resolvedValue != null ? resolvedValue : string.Empty;
                propertyManager.Get2(StringPool.GetString(1108735135), out rawValue, out resolvedValue);
                string drawingNumber = resolvedValue != null ? resolvedValue : string.Empty;
                string templatePath = string.Empty;

                // The dialog may change drawingNumber and revision through ref, and the project is
                // created with the changed values.
                if (!igManager.NewProjectDialog(drawingPath, out projectPath, ref drawingNumber, ref revision, out templatePath))
                {
                    return;
                }

                string drawingFolder = System.IO.Path.GetDirectoryName(drawingPath);
                CreateNewProjectForm createForm = new CreateNewProjectForm(projectPath, drawingNumber, revision, model, igManager, iSwApp, drawingFolder, templatePath);
                createForm.ShowDialog();
                // On success the order is fixed: record the revision, save the project, load the
                // created drawing, add custom properties, move all dimensions to the template,
                // refresh the main menu, then show the panes.
                if (!createForm.HasError())
                {
                    igManager.AddDrwRev(revision);
                    igManager.SaveProject();
                    LoadDrawing(createForm.GetResultPath());
                    igManager.AddCustomProperties();
                    igManager.AllDimToTemplate(true);

                    igManager.RefreshMainMenu(projectOpen, GetMajorVersion());
                    System.Windows.Forms.Control projectMenu = igManager.GetProjectMenu(false, -1, false);
                    System.Windows.Forms.Control userControl = igManager.GetProjectMenu(false, -1, false);
                    ShowFeatureViews(projectMenu, userControl, false);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(createForm.GetErrorMessage(), StringPool.GetString(1108735113), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
                createForm.Dispose();
            }
            else
            {
                string message = resourceManager.GetString(StringPool.GetString(1108736202), uiCulture);
                System.Windows.Forms.MessageBox.Show(message, StringPool.GetString(1108735113), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            GC.Collect();
        }

        /// <summary>
        /// Passes the two strings the constructor built from WMI.
        /// </summary>
        public void Register()
        {
            igManager.Register(machineKey, secureCode);
        }

        public void ChangeLanguage()
        {
            igManager.ChangeLanguage();
        }

        public void ExcuteIGHelp()
        {
            igManager.ShowHelp();
        }

        public void ExcuteAboutIG()
        {
            igManager.ShowAboutMenu();
        }
        #endregion

        #region Drawing Handling
        /// <summary>
        /// Parses the text before the first StringPool separator in RevisionNumber, so a major part
        /// of "18" yields 18. If the separator is absent, IndexOf returns -1 and Substring throws.
        /// That exception, like a parse failure, is caught and returns int.MaxValue.
        /// </summary>
        private int GetMajorVersion()
        {
            try
            {
                string revision = iSwApp.RevisionNumber();
                revision = revision.Substring(0, revision.IndexOf(StringPool.GetString(1108736527)));
                return int.Parse(revision);
            }
            catch (Exception)
            {
                return int.MaxValue;
            }
        }

        /// <summary>
        /// If the project was not just opened and the active document's path equals drawingPath
        /// exactly, with case counting, only the database reloads. Otherwise it clears IsJustOpen,
        /// shows the wait dialog, closes every document, opens the drawing, marks the panes for
        /// rebuilding and then loads the database.
        /// </summary>
        private void LoadDrawing(string drawingPath)
        {
            ModelDoc2 activeDoc = (ModelDoc2)SwApp.ActiveDoc;
            if (!igManager.IsJustOpen && activeDoc != null && activeDoc.GetPathName().Equals(drawingPath))
            {
                igManager.LoadDrawingDB(drawingPath);
            }
            else
            {
                igManager.IsJustOpen = false;
                WaitForRevisionChange();
                CloseAllDocuments();
                iSwApp.OpenDoc(drawingPath, (int)swDocumentTypes_e.swDocDRAWING);
                needsFeatureViewRefresh = true;
                igManager.LoadDrawingDB(drawingPath);
            }
        }

        /// <summary>
        /// closingDocuments is true only for the duration of the host's CloseAllDocuments call.
        /// </summary>
        internal void CloseAllDocuments()
        {
            closingDocuments = true;
            iSwApp.CloseAllDocuments(true);
            closingDocuments = false;
        }

        /// <summary>
        /// Does nothing when projectMenu is null. The panes are rebuilt when either is missing,
        /// when forceCreate is set or when needsFeatureViewRefresh is set, and the flag is cleared
        /// after rebuilding. userControl is attached, and the main pane activated, only when that
        /// pane's control is an AddinControlContainer.
        /// </summary>
        private void ShowFeatureViews(System.Windows.Forms.Control projectMenu, System.Windows.Forms.Control userControl, bool forceCreate)
        {
            if (projectMenu == null)
            {
                return;
            }

            IModelDoc2 model = (IModelDoc2)iSwApp.ActiveDoc;
            if (mainFeatureView == null || secondaryFeatureView == null || forceCreate || needsFeatureViewRefresh)
            {
                // Both panes load the same control, found at IGManager.ProgramLocation plus a
                // StringPool path, and differ only in their last argument.
                mainFeatureView = model.ModelViewManager.CreateFeatureMgrControl2(IGManager.ProgramLocation + StringPool.GetString(1108732797), StringPool.GetString(1108732764), string.Empty, string.Empty, 1);
                secondaryFeatureView = model.ModelViewManager.CreateFeatureMgrControl2(IGManager.ProgramLocation + StringPool.GetString(1108732797), StringPool.GetString(1108732764), string.Empty, string.Empty, 0);
                needsFeatureViewRefresh = false;
            }

            // The width comes from a new AddinControlContainer's default width, so the pane fits
            // the hosted control.
            model.SetFeatureManagerWidth(new AddinControlContainer().Width);
            model.ViewZoomtofit();

            System.Windows.Forms.Control control = (System.Windows.Forms.Control)mainFeatureView.GetControl();
            if (control != null && control.GetType().Equals(typeof(AddinControlContainer)))
            {
                ((AddinControlContainer)control).User_Control = userControl;
                mainFeatureView.ActivateView();
                igManager.ExpandTemplate();
            }
        }

        /// <summary>
        /// Maps selectionSource to a name: 0, 3 and 5 use the selected dimension, 1 and 2 the
        /// disconnected one, and 4 the history one. Any other value leaves the name empty for
        /// ContainSWDim to judge. Sources 2 and 3 are treated as geometric tolerances.
        /// </summary>
        internal void SelectDimension(int selectionSource)
        {
            string swName = string.Empty;
            switch (selectionSource)
            {
                case 0:
                case 3:
                case 5:
                    swName = igManager.GetSelectedDimentionSWName();
                    break;
                case 1:
                case 2:
                    swName = igManager.GetDisconnectDimensionSWName();
                    break;
                case 4:
                    swName = igManager.GetSelectedHistoryDimSWName();
                    break;
            }
            if (!igManager.ContainSWDim(swName))
            {
                return;
            }

            string sheetName = igManager.GetSheet(swName);
            string viewName = igManager.GetView(swName);
            ModelDoc2 model = (ModelDoc2)SwApp.ActiveDoc;
            ((ModelView)model.ActiveView).FrameState = 1;

            DrawingDoc drawing = (DrawingDoc)model;
            Sheet sheet = (Sheet)drawing.GetCurrentSheet();
            // Zoom-to-fit runs only after an actual sheet change, so staying on the same sheet
            // keeps the current zoom.
            if (!sheet.GetName().Equals(sheetName))
            {
                drawing.ActivateSheet(sheetName);
                model.ViewZoomtofit();
            }
            drawing.ActivateView(viewName);

            selectingInternally = true;
            model.ClearSelection2(true);
            bool isGtol = selectionSource == 2 || selectionSource == 3;

            bool showTooltip, zoomTo, suppressTooltip;
            // The three flags are IGManager settings for what a selection should do: show a
            // tooltip, zoom, or suppress the tooltip.
            igManager.getSelectionProperties(out showTooltip, out zoomTo, out suppressTooltip);
            if (zoomTo)
            {
                ZoomToDimension(swName, isGtol);
            }
            if (showTooltip)
            {
                // The suppress flag applies only to sources 0 and 3. With showTooltip and
                // suppressTooltip both true, source 3 shows no tooltip while source 1 still does.
                if (selectionSource == 0 || selectionSource == 3)
                {
                    if (!suppressTooltip)
                    {
                        ShowTooltipAtDimension(swName, isGtol);
                    }
                }
                else
                {
                    ShowTooltipAtDimension(swName, isGtol);
                }
            }

            // A plain selection happens only when neither zooming nor a tooltip is requested.
            if (!zoomTo && !showTooltip)
            {
                if (isGtol)
                {
                    // A geometric tolerance is selected by its location, either found in the
                    // drawing or stored by IGManager, with its StringPool type name.
                    double[] position = GetAnnotationPosition(swName, model, isGtol);
                    if (position == null)
                    {
                        position = igManager.GetPosition(swName);
                    }
                    model.Extension.SelectByID2(string.Empty, StringPool.GetString(1108732730), position[0], position[1], 0d, false, 0, null, 0);
                }
                else
                {
                    // A dimension is selected by name first. If that leaves nothing selected, it
                    // is selected at its drawing or stored position instead.
                    model.Extension.SelectByID2(swName, StringPool.GetString(1108732717), 0d, 0d, 0d, false, 0, null, 0);
                    SelectionMgr selectionMgr = (SelectionMgr)model.SelectionManager;
                    DisplayDimension displayDimension = (DisplayDimension)selectionMgr.GetSelectedObject6(1, 0);
                    if (displayDimension == null)
                    {
                        double[] position = GetAnnotationPosition(swName, model, isGtol);
                        if (position == null)
                        {
                            position = igManager.GetPosition(swName);
                        }
                        model.Extension.SelectByID2(string.Empty, StringPool.GetString(1108732717), position[0], position[1], 0d, false, 0, null, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Maps selectionSource the same way as SelectDimension, except that source 5 is not
        /// mapped. The zoom and suppress flags are ignored, so only showTooltip decides.
        /// </summary>
        internal void ShowSelectedDimensionTooltip(int selectionSource)
        {
            string swName = string.Empty;
            switch (selectionSource)
            {
                case 0:
                case 3:
                    swName = igManager.GetSelectedDimentionSWName();
                    break;
                case 1:
                case 2:
                    swName = igManager.GetDisconnectDimensionSWName();
                    break;
                case 4:
                    swName = igManager.GetSelectedHistoryDimSWName();
                    break;
            }

            bool showTooltip, zoomTo, suppressTooltip;
            igManager.getSelectionProperties(out showTooltip, out zoomTo, out suppressTooltip);
            if (igManager.ContainSWDim(swName) && showTooltip)
            {
                bool isGtol = selectionSource == 2 || selectionSource == 3;
                ShowTooltipAtDimension(swName, isGtol);
            }
        }

        /// <summary>
        /// Zooms to a square box 0.05 wide on each side of the annotation, in model units, which
        /// the host API gives in meters. A position of (0.2, 0.1) gives corners (0.15, 0.05) and
        /// (0.25, 0.15). Both corners go through the view's Orientation3 transform before
        /// ViewZoomTo2.
        /// </summary>
        internal void ZoomToDimension(string swName, bool isGtol)
        {
            ModelDoc2 model = (ModelDoc2)SwApp.ActiveDoc;
            ModelView modelView = (ModelView)model.ActiveView;
            MathTransform orientation = modelView.Orientation3;

            double[] position = GetAnnotationPosition(swName, model, isGtol);
            if (position == null)
            {
                position = igManager.GetPosition(swName);
            }

            double margin = 0.05;
            double[] lowerCorner = new double[] { position[0] - margin, position[1] - margin, 0d };
            double[] upperCorner = new double[] { position[0] + margin, position[1] + margin, 0d };

            MathUtility mathUtility = (MathUtility)iSwApp.GetMathUtility();
            MathPoint lowerPoint = (MathPoint)mathUtility.CreatePoint(lowerCorner);
            MathPoint upperPoint = (MathPoint)mathUtility.CreatePoint(upperCorner);
            lowerPoint = (MathPoint)lowerPoint.MultiplyTransform(orientation);
            upperPoint = (MathPoint)upperPoint.MultiplyTransform(orientation);

            double[] lower = (double[])lowerPoint.ArrayData;
            double[] upper = (double[])upperPoint.ArrayData;
            model.ViewZoomTo2(lower[0], lower[1], lower[2], upper[0], upper[1], upper[2]);

            GC.Collect();
        }

        /// <summary>
        /// The annotation's sheet position goes through the view's Transform into window
        /// coordinates. Convert.ToInt32 rounds these half-to-even, and ClientToScreen then turns
        /// them into screen pixels for the bubble tooltip.
        /// </summary>
        internal void ShowTooltipAtDimension(string swName, bool isGtol)
        {
            ModelDoc2 model = (ModelDoc2)SwApp.ActiveDoc;
            ModelView modelView = (ModelView)model.ActiveView;

            double[] position = GetAnnotationPosition(swName, model, isGtol);
            if (position == null)
            {
                position = igManager.GetPosition(swName);
            }

            double[] viewPosition = new double[] { position[0], position[1], 0d };
            MathUtility mathUtility = (MathUtility)iSwApp.GetMathUtility();
            MathPoint modelPoint = (MathPoint)mathUtility.CreatePoint(viewPosition);
            MathTransform viewTransform = modelView.Transform;
            MathPoint windowPoint = (MathPoint)modelPoint.MultiplyTransform(viewTransform);

            double[] windowCoordinates = (double[])windowPoint.ArrayData;
            POINT screenPoint = new POINT(Convert.ToInt32(windowCoordinates[0]), Convert.ToInt32(windowCoordinates[1]));
            IntPtr viewHandle = new IntPtr(modelView.GetViewHWnd());
            ClientToScreen(viewHandle, ref screenPoint);

            iSwApp.ShowBubbleTooltipAt(screenPoint.X, screenPoint.Y, 2, string.Empty, StringPool.GetString(1108732701), string.Empty);

            GC.Collect();
        }

        private static double[] GetPlanePosition(Annotation annotation)
        {
            // Keeps the x and y of the annotation position and sets z to 0.
            Array position = (Array)annotation.GetPosition();
            return new double[] { Convert.ToDouble(position.GetValue(0)), Convert.ToDouble(position.GetValue(1)), 0d };
        }

        /// <summary>
        /// Activates the stored sheet if it is not current, then looks only inside the view whose
        /// name matches the stored one. It returns null if nothing matches, and every caller then
        /// uses IGManager.GetPosition.
        /// </summary>
        private double[] GetAnnotationPosition(string swName, ModelDoc2 model, bool isGtol)
        {
            string sheetName = igManager.GetSheet(swName);
            DrawingDoc drawing = (DrawingDoc)model;
            Sheet sheet = (Sheet)drawing.GetCurrentSheet();
            if (!sheet.GetName().Equals(sheetName))
            {
                drawing.ActivateSheet(sheetName);
            }

            string viewName = igManager.GetView(swName);
            double[] position = null;
            // All the loops stop as soon as position is set, so the first match in view order
            // wins.
            for (View view = (View)drawing.GetFirstView(); view != null && position == null; view = (View)view.GetNextView())
            {
                if (viewName.Equals(view.Name))
                {
                    // Geometric tolerances are searched only when isGtol is true. Datum tags,
                    // surface-finish symbols and display dimensions are searched only when it is
                    // false, in that order.
                    for (Gtol gtol = (Gtol)view.GetFirstGTOL(); gtol != null && isGtol && position == null; gtol = (Gtol)gtol.GetNextGTOL())
                    {
                        Annotation annotation = (Annotation)gtol.GetAnnotation();
                        // Annotations match by prefix: swName must begin with the annotation's
                        // name. Display dimensions, further down, must equal the dimension's
                        // FullName exactly.
                        if (swName.StartsWith(annotation.GetName()))
                        {
                            position = GetPlanePosition(annotation);
                        }
                    }

                    for (DatumTag datumTag = (DatumTag)view.GetFirstDatumTag(); datumTag != null && !isGtol && position == null; datumTag = (DatumTag)datumTag.GetNext())
                    {
                        Annotation annotation = (Annotation)datumTag.GetAnnotation();
                        if (swName.StartsWith(annotation.GetName()))
                        {
                            position = GetPlanePosition(annotation);
                        }
                    }

                    for (SFSymbol symbol = (SFSymbol)view.GetFirstSFSymbol(); symbol != null && !isGtol && position == null; symbol = (SFSymbol)symbol.GetNext())
                    {
                        Annotation annotation = (Annotation)symbol.GetAnnotation();
                        if (swName.StartsWith(annotation.GetName()))
                        {
                            position = GetPlanePosition(annotation);
                        }
                    }

                    for (DisplayDimension displayDimension = view.GetFirstDisplayDimension5(); displayDimension != null && !isGtol && position == null; displayDimension = (DisplayDimension)displayDimension.GetNext3())
                    {
                        Dimension dimension = (Dimension)displayDimension.GetDimension();
                        if (swName.Equals(dimension.FullName))
                        {
                            position = GetPlanePosition((Annotation)displayDimension.GetAnnotation());
                        }
                    }
                }
            }

            GC.Collect();
            return position;
        }

        internal void OpenRevisionDrawing(int revision, bool forceCreate)
        {
            // The revision's drawing is loaded before the menus are built for that revision index.
            // forceCreate reaches both GetProjectMenu and ShowFeatureViews.
            string drawingPath = igManager.GetRevDrawingFile(revision);
            LoadDrawing(drawingPath);
            System.Windows.Forms.Control projectMenu = igManager.GetProjectMenu(forceCreate, revision, false);
            System.Windows.Forms.Control userControl = igManager.GetProjectMenu(forceCreate, revision, false);
            ShowFeatureViews(projectMenu, userControl, forceCreate);
        }

        internal void ExportRevisionFiles(int revision, IGMainMenu.FileFormat format)
        {
            string drawingPath = igManager.GetRevDrawingFile(revision);
            string extension = System.IO.Path.GetExtension(drawingPath);
            string folder = System.IO.Path.GetDirectoryName(drawingPath);
            string fileName = System.IO.Path.GetFileNameWithoutExtension(drawingPath);
            string separator = StringPool.GetString(1108736527);
            // With S standing for the StringPool separator, a file name aSbSc gives revisionSuffix
            // c. The two Remove calls then cut it to aSb and then to a. The name needs at least
            // two separators, or LastIndexOf returns -1 and Remove throws.
            string revisionSuffix = fileName.Substring(fileName.LastIndexOf(separator) + 1);
            fileName = fileName.Remove(fileName.LastIndexOf(separator));
            fileName = fileName.Remove(fileName.LastIndexOf(separator));

            // The companion drawing sits in the same folder under a StringPool piece plus the base
            // name, another piece, the suffix and the original extension.
            string balloonedPath = folder + StringPool.GetString(1108737216) + fileName + StringPool.GetString(1108732678) + revisionSuffix + extension;
            int errors = 0;
            int warnings = 0;
            // The companion drawing opens silently, and then the revision drawing is made active
            // again. ProduceBalloons still receives the companion document as its model.
            ModelDoc2 balloonedDoc = iSwApp.OpenDoc6(balloonedPath, (int)swDocumentTypes_e.swDocDRAWING, (int)swOpenDocOptions_e.swOpenDocOptions_Silent, string.Empty, ref errors, ref warnings);
            iSwApp.IActivateDoc3(drawingPath, true, ref errors);
            ProduceBalloons(balloonedDoc);
            GC.Collect();

            bool exportFirst, exportSecond;
            string firstPath, secondPath;
            // IGManager decides whether each of the two outputs is wanted and gives their target
            // paths for this revision and format.
            igManager.GetProduceBalloonedDrawingInformation(revision, format, out exportFirst, out firstPath, out exportSecond, out secondPath);

            ModelDocExtension docExtension = balloonedDoc.Extension;
            if (format == IGMainMenu.FileFormat.Pdf)
            {
                // PDF export data is taken from the host, and its sheet list is set to every sheet
                // name of the companion drawing. If no export data is returned, nothing is saved.
                ExportPdfData pdfData = (ExportPdfData)iSwApp.GetExportFileData(1);
                if (pdfData != null)
                {
                    object sheetNames = ((DrawingDoc)balloonedDoc).GetSheetNames();
                    pdfData.SetSheets(3, sheetNames);
                    if (exportFirst)
                    {
                        docExtension.SaveAs(firstPath, (int)swSaveAsVersion_e.swSaveAsCurrentVersion, 0, pdfData, ref errors, ref warnings);
                    }
                    if (exportSecond)
                    {
                        docExtension.SaveAs(secondPath, (int)swSaveAsVersion_e.swSaveAsCurrentVersion, 0, pdfData, ref errors, ref warnings);
                    }
                }
            }
            else
            {
                if (exportFirst)
                {
                    // Formats other than PDF are saved with no export data.
                    docExtension.SaveAs(firstPath, 4, 0, null, ref errors, ref warnings);
                }
                if (exportSecond)
                {
                    docExtension.SaveAs(secondPath, 4, 0, null, ref errors, ref warnings);
                }
            }

            // Every requested output is recorded as an external file of the revision, with one
            // shared localized description.
            string fileDescription = resourceManager.GetString(StringPool.GetString(1108736048), uiCulture);
            if (exportFirst)
            {
                igManager.AddExternalFile(revision, firstPath, fileDescription);
            }
            if (exportSecond)
            {
                igManager.AddExternalFile(revision, secondPath, fileDescription);
            }
            // The companion drawing is closed before the outputs are opened.
            iSwApp.CloseDoc(balloonedPath);

            if (format == IGMainMenu.FileFormat.Pdf)
            {
                if (exportFirst)
                {
                    // PDFs are opened through the shell with a StringPool verb. Other formats are
                    // opened silently in the host and activated.
                    ProcessStartInfo firstInfo = new ProcessStartInfo(firstPath);
                    firstInfo.Verb = StringPool.GetString(1108732922);
                    Process.Start(firstInfo);
                }
                if (exportSecond)
                {
                    ProcessStartInfo secondInfo = new ProcessStartInfo(secondPath);
                    secondInfo.Verb = StringPool.GetString(1108732922);
                    Process.Start(secondInfo);
                }
            }
            else
            {
                if (exportFirst)
                {
                    iSwApp.OpenDoc6(firstPath, (int)swDocumentTypes_e.swDocDRAWING, (int)swOpenDocOptions_e.swOpenDocOptions_Silent, string.Empty, ref errors, ref warnings);
                    iSwApp.IActivateDoc3(firstPath, true, ref errors);
                }
                if (exportSecond)
                {
                    iSwApp.OpenDoc6(secondPath, (int)swDocumentTypes_e.swDocDRAWING, (int)swOpenDocOptions_e.swOpenDocOptions_Silent, string.Empty, ref errors, ref warnings);
                    iSwApp.IActivateDoc3(secondPath, true, ref errors);
                }
            }
        }
        #endregion

        #region Balloons
        private void ProduceBalloons(ModelDoc2 model)
        {
            // Makes two passes. The first pass handles annotation and dimension entries at once
            // and groups geometric-tolerance entries by view name. The second pass walks every
            // sheet and view, giving each tolerance in a grouped view to every entry whose
            // dimension name begins with that tolerance's annotation name.
            SortedList<string, SWBallonDetails> balloons = igManager.GetBaloonsInfo();
            bool balloonDatumTags = igManager.DoBalloonDatumTags();
            SelectionMgr selectionMgr = (SelectionMgr)model.SelectionManager;
            Hashtable gtolBalloonsByView = new Hashtable();

            foreach (string key in balloons.Keys)
            {
                SWBallonDetails balloon = balloons[key];
                // Geometric tolerances are recognized by their swType text and annotation entries
                // by their runtime class. Anything else is treated as a dimension.
                if (balloon.swType.Equals(StringPool.GetString(1108732730)))
                {
                    if (!gtolBalloonsByView.ContainsKey(balloon.view))
                    {
                        gtolBalloonsByView.Add(balloon.view, new SortedList<string, SWGEOBallonDetail>());
                    }
                    ((SortedList<string, SWGEOBallonDetail>)gtolBalloonsByView[balloon.view]).Add(key, (SWGEOBallonDetail)balloon);
                }
                else if (balloon.GetType().Equals(typeof(SWAnnonBalloonDetails)))
                {
                    // Entries of the datum-tag type are ballooned only when IGManager enables
                    // datum-tag balloons. Every other annotation entry is always ballooned.
                    if (!balloon.swType.Equals(StringPool.GetString(1108732909)) || balloonDatumTags)
                    {
                        BalloonAnnotation(model, selectionMgr, balloon);
                    }
                }
                else
                {
                    BalloonDimension(model, selectionMgr, key, balloon);
                }
            }

            DrawingDoc drawing = (DrawingDoc)model;
            // Activating each sheet in turn changes the document's current sheet, so the last
            // sheet stays active afterwards.
            string[] sheetNames = (string[])drawing.GetSheetNames();
            bool bracketType = igManager.IsBalloonTypeBracket();
            foreach (string sheetName in sheetNames)
            {
                drawing.ActivateSheet(sheetName);
                for (View view = (View)drawing.GetFirstView(); view != null; view = (View)view.GetNextView())
                {
                    if (gtolBalloonsByView.ContainsKey(view.Name))
                    {
                        SortedList<string, SWGEOBallonDetail> viewBalloons = (SortedList<string, SWGEOBallonDetail>)gtolBalloonsByView[view.Name];
                        if (viewBalloons.Count != 0)
                        {
                            for (Gtol gtol = (Gtol)view.GetFirstGTOL(); gtol != null; gtol = (Gtol)gtol.GetNextGTOL())
                            {
                                Annotation annotation = (Annotation)gtol.GetAnnotation();
                                string annotationName = annotation.GetName();
                                // Walks the group from the last key to the first. Several entries
                                // can match one tolerance, and each is ballooned.
                                for (int i = viewBalloons.Count - 1; i >= 0; i--)
                                {
                                    SWGEOBallonDetail geoBalloon = viewBalloons[viewBalloons.Keys[i]];
                                    if (geoBalloon.swDimensionName.StartsWith(annotationName))
                                    {
                                        BalloonGtol(model, selectionMgr, geoBalloon, gtol, bracketType);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Either inserts a multiline note balloon at the dimension's text position or writes the
        /// balloon into the dimension's own above, prefix, suffix and below texts with the
        /// configured font style. If the dimension is found neither by selection nor by search,
        /// nothing happens.
        /// </summary>
        private void BalloonDimension(ModelDoc2 model, SelectionMgr selectionMgr, string swName, SWBallonDetails balloon)
        {
            bool noteBalloon = igManager.IsNoteBalloonType();
            // Replaces one StringPool text with another before selecting by name.
            // FindDisplayDimension reverses the replacement for its IGManager lookups.
            swName = swName.Replace(StringPool.GetString(1108734214), StringPool.GetString(1108732678));

            selectingInternally = true;
            model.ClearSelection2(true);
            model.Extension.SelectByID2(swName, balloon.swType, 0d, 0d, 0d, false, 0, null, 0);
            DisplayDimension displayDimension = (DisplayDimension)selectionMgr.GetSelectedObject6(1, 0);
            if (displayDimension == null)
            {
                displayDimension = FindDisplayDimension(swName, model);
            }
            if (displayDimension == null)
            {
                return;
            }

            if (noteBalloon)
            {
                // The note is placed using the angle and height of the dimension's first text
                // line.
                Annotation annotation = (Annotation)displayDimension.GetAnnotation();
                DisplayData displayData = (DisplayData)annotation.GetDisplayData();
                double textHeight = displayData.GetTextHeightAtIndex(0);
                double textAngle = displayData.GetTextAngleAtIndex(0);
                Array position = (Array)annotation.GetPosition();
                double x = Convert.ToDouble(position.GetValue(0));
                double y = Convert.ToDouble(position.GetValue(1));
                InsertMultilineBalloon(model, balloon, x, y, textAngle, textHeight);
            }
            else
            {
                // Each text part is replaced outright with the balloon's value.
                displayDimension.SetText((int)swDimensionTextParts_e.swDimensionTextCalloutAbove, balloon.above);
                displayDimension.SetText((int)swDimensionTextParts_e.swDimensionTextPrefix, balloon.prefix);
                displayDimension.SetText((int)swDimensionTextParts_e.swDimensionTextSuffix, balloon.postfix);
                displayDimension.SetText((int)swDimensionTextParts_e.swDimensionTextCalloutBelow, balloon.under);

                bool bold, italic, underline, strikeout;
                igManager.GetBalloonStyle(out bold, out italic, out underline, out strikeout);
                TextFormat textFormat = displayDimension.IGetTextFormat();
                textFormat.Bold = bold;
                textFormat.Italic = italic;
                textFormat.Underline = underline;
                textFormat.Strikeout = strikeout;
                displayDimension.SetTextFormat(0, textFormat);
            }
        }

        private DisplayDimension FindDisplayDimension(string swName, ModelDoc2 model)
        {
            // IGManager's sheet and view lookups use the name in its original form, but matching
            // uses the replaced name against FullName.
            string lookupName = swName.Replace(StringPool.GetString(1108732678), StringPool.GetString(1108734214));
            string sheetName = igManager.GetSheet(lookupName);
            DrawingDoc drawing = (DrawingDoc)model;
            Sheet sheet = (Sheet)drawing.GetCurrentSheet();
            if (!sheet.GetName().Equals(sheetName))
            {
                drawing.ActivateSheet(sheetName);
            }

            string viewName = igManager.GetView(lookupName);
            DisplayDimension found = null;
            for (View view = (View)drawing.GetFirstView(); view != null && found == null; view = (View)view.GetNextView())
            {
                if (viewName.Equals(view.Name))
                {
                    // The inner loop does not stop at a match, so when several dimensions in the
                    // view share a FullName, the last one is returned.
                    for (DisplayDimension displayDimension = view.GetFirstDisplayDimension5(); displayDimension != null; displayDimension = (DisplayDimension)displayDimension.GetNext3())
                    {
                        Dimension dimension = (Dimension)displayDimension.GetDimension();
                        if (swName.Equals(dimension.FullName))
                        {
                            found = displayDimension;
                        }
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// found is true only when the annotation was located in the drawing. Otherwise the stored
        /// sheet is activated again and the stored position is used. In either case the method then
        /// selects whatever of balloon.swType lies at that point.
        /// </summary>
        private void SelectAnnotation(ModelDoc2 model, SelectionMgr selectionMgr, SWBallonDetails balloon, ref double x, ref double y, ref bool found)
        {
            selectingInternally = true;
            model.ClearSelection2(true);

            DrawingDoc drawing = (DrawingDoc)model;
            Sheet sheet = (Sheet)drawing.GetCurrentSheet();
            if (!sheet.GetName().Equals(balloon.sheet))
            {
                drawing.ActivateSheet(balloon.sheet);
            }

            bool isGtol = balloon.swType.Equals(StringPool.GetString(1108732730));
            double[] position = GetAnnotationPosition(balloon.swDimensionName, model, isGtol);
            found = position != null;
            if (position == null)
            {
                drawing.ActivateSheet(balloon.sheet);
                position = igManager.GetPosition(balloon.swDimensionName);
            }
            x = position[0];
            y = position[1];

            // Selecting by location with an empty name picks the item of this type under the
            // point, if there is one.
            model.Extension.SelectByID2(string.Empty, balloon.swType, x, y, 0d, false, 0, null, 0);
        }

        private void BalloonAnnotation(ModelDoc2 model, SelectionMgr selectionMgr, SWBallonDetails balloon)
        {
            bool found = false;
            double x = 0d;
            double y = 0d;
            SelectAnnotation(model, selectionMgr, balloon, ref x, ref y, ref found);

            // Only datum tags and surface-finish symbols supply an annotation and text height. For
            // any other selection the height stays 0 and the angle 0.
            object selected = selectionMgr.GetSelectedObject6(1, 0);
            int selectedType = selectionMgr.GetSelectedObjectType3(1, 0);
            Annotation annotation = null;
            double textHeight = 0d;
            if (selectedType == (int)swSelectType_e.swSelDATUMTAGS)
            {
                DatumTag datumTag = (DatumTag)selected;
                annotation = (Annotation)datumTag.GetAnnotation();
                textHeight = datumTag.GetTextHeightAtIndex(0);
            }
            else if (selectedType == (int)swSelectType_e.swSelSFSYMBOLS)
            {
                SFSymbol symbol = (SFSymbol)selected;
                annotation = (Annotation)symbol.GetAnnotation();
                textHeight = symbol.GetTextHeightAtIndex(0);
            }

            double textAngle = annotation != null ? ((DisplayData)annotation.GetDisplayData()).GetTextAngleAtIndex(0) : 0d;
            // Any selected object leads to a multiline balloon. A balloon with nothing selected
            // needs the location to have been found, and if neither holds, nothing is inserted.
            if (selected != null)
            {
                InsertMultilineBalloon(model, balloon, x, y, textAngle, textHeight);
            }
            else if (found)
            {
                InsertBalloon(model, balloon, x, y, textAngle, textHeight);
            }
        }

        private void InsertBalloon(ModelDoc2 model, SWBallonDetails balloon, double x, double y, double textAngle, double textHeight)
        {
            double height = textHeight;
            // A height of 0 means none was known, so the document's default text height from its
            // user preferences is used instead.
            if (height == 0d)
            {
                TextFormat textFormat = (TextFormat)model.GetUserPreferenceTextFormat(8);
                height = textFormat.CharHeight;
            }

            // string.Concat turns the balloon value into text, and a null gives an empty string.
            string text = string.Concat(balloon.balloon);
            Note note = (Note)model.InsertBOMBalloon2(1, 0, 0, text, 0, string.Empty);
            if (note != null)
            {
                double offsetX;
                double offsetY;
                // Horizontal text moves the balloon left by text length times height and down by
                // half the height. For "12" with height 0.0035, the offsets are -0.007 and
                // -0.00175. Rotated text takes the note's angle, shifts right by half the height
                // and down by length times height.
                if (textAngle == 0d)
                {
                    offsetX = -text.Length * height;
                    offsetY = -height / 2d;
                }
                else
                {
                    note.Angle = textAngle;
                    offsetX = height / 2d;
                    offsetY = -text.Length * height;
                }

                Annotation annotation = (Annotation)note.GetAnnotation();
                annotation.SetPosition(x + offsetX, y + offsetY, 0d);
                annotation.SetLeader3(0, 0, false, false, false, false);
            }
        }

        private void InsertMultilineBalloon(ModelDoc2 model, SWBallonDetails balloon, double x, double y, double textAngle, double textHeight)
        {
            double height = textHeight;
            if (height == 0d)
            {
                TextFormat textFormat = (TextFormat)model.GetUserPreferenceTextFormat(8);
                height = textFormat.CharHeight;
            }

            string text = string.Concat(balloon.balloon);
            double offsetX = 0d;
            double offsetY = 0d;
            double shiftX = 0d;
            double shiftY = 0d;
            Note note = (Note)model.InsertBOMBalloon2(1, 0, 0, text, 0, string.Empty);
            // The line count decides how far the balloon shifts for extra lines of dimension text.
            int lineCount = CountBalloonTextLines(balloon);
            if (note != null)
            {
                if (textAngle == 0d)
                {
                    offsetX = -text.Length * height;
                    offsetY = -height / 2d;
                    // For more than one line the extra shift is height times (lines - 1) plus half
                    // the height. Three lines at 0.004 give 0.010. It is subtracted from y for
                    // horizontal text and from x for rotated text.
                    if (lineCount > 1)
                    {
                        shiftY = height * (lineCount - 1) + height / 2d;
                    }
                }
                else
                {
                    note.Angle = textAngle;
                    offsetX = height / 2d;
                    offsetY = -text.Length * height;
                    if (lineCount > 1)
                    {
                        shiftX = height * (lineCount - 1) + height / 2d;
                    }
                }

                Annotation annotation = (Annotation)note.GetAnnotation();
                annotation.SetPosition(x + offsetX - shiftX, y + offsetY - shiftY, 0d);
                annotation.SetLeader3(0, 0, false, false, false, false);
            }
        }

        /// <summary>
        /// Joins the above text, the prefix and suffix together, and the under text with the
        /// StringPool newline, skipping empty parts. It then counts the non-empty lines. Above "A",
        /// an empty middle and under "B" give 2, parts that hold newlines of their own add more
        /// lines, and an all-empty balloon counts as 1.
        /// </summary>
        private int CountBalloonTextLines(SWBallonDetails balloon)
        {
            string newLine = StringPool.GetString(1108736780);
            string text = balloon.above;
            string middle = balloon.prefix + balloon.postfix;
            if (!middle.Equals(string.Empty))
            {
                if (!text.Equals(string.Empty))
                {
                    text += newLine;
                }
                text += middle;
            }
            if (!balloon.under.Equals(string.Empty))
            {
                if (!text.Equals(string.Empty))
                {
                    text += newLine;
                }
                text += balloon.under;
            }

            string[] lines = text.Split(new string[] { newLine }, StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length != 0)
            {
                return lines.Length;
            }
            return 1;
        }

        private void BalloonGtol(ModelDoc2 model, SelectionMgr selectionMgr, SWGEOBallonDetail balloon, Gtol gtol, bool bracketType)
        {
            bool found = false;
            double x = 0d;
            double y = 0d;
            SelectAnnotation(model, selectionMgr, balloon, ref x, ref y, ref found);

            // The passed tolerance is replaced by the selected one whenever a selection exists.
            Gtol selectedGtol = (Gtol)selectionMgr.GetSelectedObject6(1, 0);
            // Without bracket style, a balloon note is inserted using the selected tolerance's
            // text height, angle and frame height. With bracket style, the tolerance's frame
            // values are rewritten instead. With nothing selected but a found location, the passed
            // tolerance supplies the measurements for insertion at a point.
            if (selectedGtol != null && !bracketType)
            {
                gtol = selectedGtol;
                Annotation annotation = (Annotation)gtol.GetAnnotation();
                double textHeight = gtol.GetTextHeightAtIndex(0);
                double textAngle = ((DisplayData)annotation.GetDisplayData()).GetTextAngleAtIndex(0);
                InsertGtolBalloon(model, balloon, x, y, textAngle, textHeight, gtol.GetHeight());
            }
            else if (selectedGtol != null)
            {
                gtol = selectedGtol;
                short frame = (short)balloon.frame;
                // Matches of a StringPool pattern are stripped from the three datum texts before
                // they are written into the frame.
                Regex cleaner = new Regex(StringPool.GetString(1108732892));
                string datum1 = cleaner.Replace(balloon.dat1, string.Empty);
                string datum2 = cleaner.Replace(balloon.dat2, string.Empty);
                string datum3 = cleaner.Replace(balloon.dat3, string.Empty);
                gtol.SetFrameValues(frame, balloon.tol1Val, balloon.tol2Val, datum1, datum2, datum3);
            }
            else if (found)
            {
                Annotation annotation = (Annotation)gtol.GetAnnotation();
                double textAngle = ((DisplayData)annotation.GetDisplayData()).GetTextAngleAtIndex(0);
                double textHeight = gtol.GetTextHeightAtIndex(0);
                InsertGtolBalloonAtPoint(model, balloon, x, y, textAngle, textHeight, gtol.GetHeight());
            }
        }

        private void InsertGtolBalloonAtPoint(ModelDoc2 model, SWGEOBallonDetail balloon, double x, double y, double textAngle, double textHeight, double frameHeight)
        {
            SketchManager sketchManager = model.SketchManager;
            // A temporary sketch point is created and selected at the location so that the balloon
            // inserts there. It is selected again and deleted afterwards.
            SketchPoint anchorPoint = sketchManager.CreatePoint(x, y, 0d);
            model.ClearSelection2(true);
            model.Extension.SelectByID2(string.Empty, StringPool.GetString(1108732883), x, y, 0d, false, 0, null, 0);

            string text = string.Concat(balloon.balloon);
            Note note = (Note)model.InsertBOMBalloon2(1, 0, 0, text, 0, string.Empty);
            if (note != null)
            {
                note.SetHeight(textHeight);
                // Each frame after the first moves the balloon by two frame heights. Frame 1 gives
                // 0, and frame 3 with height 0.005 gives 0.02. This version has no half-height
                // term, unlike InsertGtolBalloon.
                double frameOffset = frameHeight * 2d * (balloon.frame - 1);
                double offsetX;
                double offsetY;
                if (textAngle == 0d)
                {
                    offsetX = -text.Length * textHeight;
                    offsetY = -frameOffset;
                }
                else
                {
                    note.Angle = textAngle;
                    offsetX = frameOffset;
                    offsetY = -text.Length * textHeight;
                }

                Annotation annotation = (Annotation)note.GetAnnotation();
                annotation.SetPosition(x + offsetX, y + offsetY, 0d);
                annotation.SetLeader3(0, 0, false, false, false, false);
            }

            if (anchorPoint != null)
            {
                model.ClearSelection2(true);
                model.Extension.SelectByID2(string.Empty, StringPool.GetString(1108732883), x, y, 0d, false, 0, null, 0);
                model.EditDelete();
            }
        }

        private void InsertGtolBalloon(ModelDoc2 model, SWGEOBallonDetail balloon, double x, double y, double textAngle, double textHeight, double frameHeight)
        {
            string text = string.Concat(balloon.balloon);
            Note note = (Note)model.InsertBOMBalloon2(1, 0, 0, text, 0, string.Empty);
            if (note != null)
            {
                note.SetHeight(textHeight);
                // Uses the same frame offset as InsertGtolBalloonAtPoint, plus half the text
                // height, applied downward for horizontal text and rightward for rotated text.
                double frameOffset = frameHeight * 2d * (balloon.frame - 1);
                double offsetX;
                double offsetY;
                if (textAngle == 0d)
                {
                    offsetX = -text.Length * textHeight;
                    offsetY = -textHeight / 2d - frameOffset;
                }
                else
                {
                    note.Angle = textAngle;
                    offsetX = textHeight / 2d + frameOffset;
                    offsetY = -text.Length * textHeight;
                }

                Annotation annotation = (Annotation)note.GetAnnotation();
                annotation.SetPosition(x + offsetX, y + offsetY, 0d);
                annotation.SetLeader3(0, 0, false, false, false, false);
            }
        }
        #endregion

        /// <summary>
        /// Marks the panes for rebuilding, because the add-in itself opened the drawing.
        /// </summary>
        internal void OpenDrawingFile(string drawingPath)
        {
            iSwApp.OpenDoc(drawingPath, (int)swDocumentTypes_e.swDocDRAWING);
            needsFeatureViewRefresh = true;
        }

        #region Event Methods
        /// <summary>
        /// Attaches the application-level events first, then a handler for each open document not
        /// yet tracked. AttachModelDocEventHandler skips anything that is not a drawing.
        /// </summary>
        public bool AttachEventHandlers()
        {
            AttachSwEvents();
            for (ModelDoc2 modDoc = (ModelDoc2)iSwApp.GetFirstDocument(); modDoc != null; modDoc = (ModelDoc2)modDoc.GetNext())
            {
                if (!openDocs.Contains(modDoc))
                {
                    AttachModelDocEventHandler(modDoc);
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false for null or a non-drawing, and true when a handler was added or one
        /// already existed. The handler attaches its events before it is stored.
        /// </summary>
        public bool AttachModelDocEventHandler(ModelDoc2 modDoc)
        {
            if (modDoc == null)
            {
                return false;
            }

            DocumentEventHandler docHandler = null;
            if (!openDocs.Contains(modDoc))
            {
                if (modDoc.GetType() == (int)swDocumentTypes_e.swDocDRAWING)
                {
                    docHandler = new DrawingEventHandler(modDoc, this);
                }
                else
                {
                    return false;
                }
                docHandler.AttachEventHandlers();
                openDocs.Add(modDoc, docHandler);
            }
            return true;
        }

        /// <summary>
        /// Only removes the map entry. The handler's DetachEventHandlers is not called here.
        /// </summary>
        public bool DetachModelEventHandler(ModelDoc2 modDoc)
        {
            openDocs.Remove(modDoc);
            return true;
        }

        public bool DetachEventHandlers()
        {
            DetachSwEvents();

            // Copying the keys first keeps the loop valid even if openDocs changes during a
            // handler's detach. Entries are left in the map.
            object[] keys = new object[openDocs.Count];
            openDocs.Keys.CopyTo(keys, 0);
            foreach (ModelDoc2 key in keys)
            {
                DocumentEventHandler docHandler = (DocumentEventHandler)openDocs[key];
                docHandler.DetachEventHandlers();
            }
            return true;
        }

        public int OnDocLoad(string docTitle, string docPath)
        {
            for (ModelDoc2 modDoc = (ModelDoc2)iSwApp.GetFirstDocument(); modDoc != null; modDoc = (ModelDoc2)modDoc.GetNext())
            {
                // Matches documents by title and attaches handlers only to drawings not yet
                // tracked.
                if (modDoc.GetTitle() == docTitle && !openDocs.Contains(modDoc))
                {
                    AttachModelDocEventHandler(modDoc);
                }
            }
            return 0;
        }

        private int OnDestroyNotify()
        {
            igManager.CloseProject();
            return 0;
        }
        #endregion

        /// <summary>
        /// Needs IGManager to return a drawing path, a revision name and a non-null list of changed
        /// items. A refusal ends the method before any document is closed. After all documents are
        /// closed, the new drawing opens silently and the process form runs on it.
        /// </summary>
        internal void AddNewRevision()
        {
            string drawingPath = string.Empty;
            string revisionName = string.Empty;
            List<int> changedItems = null;
            if (!igManager.AddNewDrwRev(ref drawingPath, ref revisionName, ref changedItems))
            {
                return;
            }

            CloseAllDocuments();
            int errors = 0;
            int warnings = 0;
            ModelDoc2 model = iSwApp.OpenDoc6(drawingPath, (int)swDocumentTypes_e.swDocDRAWING, (int)swOpenDocOptions_e.swOpenDocOptions_Silent, string.Empty, ref errors, ref warnings);
            needsFeatureViewRefresh = true;

            AddDrawRevProcessForm processForm = new AddDrawRevProcessForm(model, igManager, revisionName, iSwApp);
            processForm.ShowDialog();
            if (!processForm.HasError())
            {
                int revisionIndex;
                bool firstRevision = false;
                bool scanSucceeded = false;
                // An empty change list is taken as the first revision. It adds the revision
                // without changes and later adds custom properties and moves dimensions to the
                // template. Otherwise the changes are recorded and the form's scan result reaches
                // the menus.
                if (changedItems.Count == 0)
                {
                    revisionIndex = igManager.AddDrwRev(revisionName);
                    firstRevision = true;
                }
                else
                {
                    revisionIndex = igManager.AddDrwRev(revisionName, ref changedItems);
                    scanSucceeded = processForm.GetScanSucceeded();
                }

                igManager.SaveProject();
                // forceCreate is true, so both panes are rebuilt for the new revision.
                OpenRevisionDrawing(revisionIndex, true);
                if (firstRevision)
                {
                    igManager.AddCustomProperties();
                    igManager.AllDimToTemplate(false);
                }

                igManager.RefreshMainMenu(false, GetMajorVersion());
                System.Windows.Forms.Control projectMenu = igManager.GetProjectMenu(false, -1, scanSucceeded);
                System.Windows.Forms.Control userControl = igManager.GetProjectMenu(false, -1, scanSucceeded);
                ShowFeatureViews(projectMenu, userControl, false);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(processForm.GetErrorMessage(), StringPool.GetString(1108735113), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            processForm.Dispose();
        }

        private void WaitForRevisionChange()
        {
            // IGManager supplies the wait time, and a modal form waits that long before
            // LoadDrawing closes documents.
            int waitingTime = igManager.GetWaitingTimeForGC();
            GC.Collect();
            FormCngRevision waitForm = new FormCngRevision(waitingTime);
            waitForm.ShowDialog();
            waitForm.Dispose();
        }

        internal void ImportPropertyNames()
        {
            string drawingPath = igManager.GetDrwFilePathToImportFrom();
            // An empty or missing path ends the method quietly, and so does a failed silent open.
            // Null property names are not passed on.
            if (drawingPath.Equals(string.Empty) || !System.IO.File.Exists(drawingPath))
            {
                return;
            }

            int errors = 0;
            int warnings = 0;
            ModelDoc2 model = iSwApp.OpenDoc6(drawingPath, (int)swDocumentTypes_e.swDocDRAWING, (int)swOpenDocOptions_e.swOpenDocOptions_Silent, string.Empty, ref errors, ref warnings);
            if (model == null)
            {
                return;
            }

            CustomPropertyManager propertyManager = model.Extension.get_CustomPropertyManager(string.Empty);
            string[] propertyNames = (string[])propertyManager.GetNames();
            if (propertyNames != null)
            {
                igManager.FinishImportOfPropertyNameList(propertyNames);
            }
        }

        internal void ReadFutureRevisionProperties()
        {
            string revision = string.Empty;
            // FinishGettingFutureNewDrwRev is called exactly once on every path. It receives an
            // empty string when the path is missing, the open fails or there is no property
            // manager, and otherwise the resolved revision property, read under the same
            // StringPool name as NewProject uses.
            string drawingPath = igManager.GetFutureNewDrwRevPath();
            if (drawingPath.Equals(string.Empty) || !System.IO.File.Exists(drawingPath))
            {
                igManager.FinishGettingFutureNewDrwRev(revision);
                return;
            }

            int errors = 0;
            int warnings = 0;
            ModelDoc2 model = iSwApp.OpenDoc6(drawingPath, (int)swDocumentTypes_e.swDocDRAWING, (int)swOpenDocOptions_e.swOpenDocOptions_Silent, string.Empty, ref errors, ref warnings);
            if (model == null)
            {
                igManager.FinishGettingFutureNewDrwRev(revision);
                return;
            }

            CustomPropertyManager propertyManager = model.Extension.get_CustomPropertyManager(string.Empty);
            if (propertyManager != null)
            {
                string rawValue, resolvedValue;
                propertyManager.Get2(StringPool.GetString(1108735144), out rawValue, out resolvedValue);
                revision = resolvedValue != null ? resolvedValue : string.Empty;
                igManager.FinishGettingFutureNewDrwRev(revision);
            }
            else
            {
                igManager.FinishGettingFutureNewDrwRev(revision);
            }
        }

        /// <summary>
        /// Two ints, X then Y, in a struct with default sequential layout, which matches the Win32
        /// POINT that ClientToScreen fills by reference.
        /// </summary>
        public struct POINT
        {
            public int X;
            public int Y;

            public POINT(int x, int y)
            {
                X = x;
                Y = y;
            }

            /// <summary>
            /// Both conversions copy X and Y directly, in either direction.
            /// </summary>
            public static implicit operator System.Drawing.Point(POINT p)
            {
                return new System.Drawing.Point(p.X, p.Y);
            }

            public static implicit operator POINT(System.Drawing.Point p)
            {
                return new POINT(p.X, p.Y);
            }
        }
    }
}
