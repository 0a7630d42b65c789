// Stand-in of the SolidWorks API for running the add-in here, not SolidWorks: the application object the
// example host creates and hands to the add-in's ConnectToSW. It keeps the open documents in memory,
// records the command groups and menu items an add-in adds, and raises the application events.
// No windows, no rendering, no COM.
using System;
using System.Collections.Generic;
using System.IO;

namespace SldWorks
{
    public class SldWorksClass : SldWorks
    {
        private readonly List<DrawingDocClass> documents = new List<DrawingDocClass>();
        private DrawingDocClass activeDoc;
        private CommandManagerClass commandManager;

        /// <summary>Menu items added by AddMenuItem3 and not removed by RemoveMenu.</summary>
        public readonly List<MenuItem> MenuItems = new List<MenuItem>();

        public SldWorksClass()
        {
            Revision = "21.0.0";
            Language = "english";
            ExecutablePath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }

        public event DSldWorksEvents_DocumentLoadNotify2EventHandler DocumentLoadNotify2;

        public event DSldWorksEvents_DestroyNotifyEventHandler DestroyNotify;

        /// <summary>The revision string RevisionNumber answers ("major.service.build").</summary>
        public string Revision { get; set; }

        public string Language { get; set; }

        public string ExecutablePath { get; set; }

        /// <summary>What the add-in registered with SetAddinCallbackInfo.</summary>
        public object AddinCallbacks { get; private set; }

        public int AddinCookie { get; private set; }

        /// <summary>The last message shown by ShowBubbleTooltipAt.</summary>
        public string LastTooltip { get; private set; }

        /// <summary>The open documents, in the order they were opened.</summary>
        public IList<DrawingDocClass> Documents
        {
            get { return documents.AsReadOnly(); }
        }

        public object ActiveDoc
        {
            get { return activeDoc; }
        }

        public string RevisionNumber()
        {
            return Revision;
        }

        public bool SetAddinCallbackInfo(int ModuleHandle, object AddinCallbacks, int Cookie)
        {
            this.AddinCallbacks = AddinCallbacks;
            AddinCookie = Cookie;
            return true;
        }

        public ICommandManager GetCommandManager(int Cookie)
        {
            if (commandManager == null)
            {
                commandManager = new CommandManagerClass();
            }
            return commandManager;
        }

        public string GetCurrentLanguage()
        {
            return Language;
        }

        public string GetExecutablePath()
        {
            return ExecutablePath;
        }

        /// <summary>The stand-in has no menu bar: a menu's name is "Menu" followed by its id.</summary>
        public string GetLocalizedMenuName(int MenuId)
        {
            return "Menu" + MenuId;
        }

        public int AddMenuItem3(int DocumentType, int Cookie, string MenuItem, int Position, string MenuCallback, string MenuEnableMethod, string HintString, string BitmapFilePath)
        {
            MenuItems.Add(new MenuItem(DocumentType, MenuItem, MenuCallback, MenuEnableMethod, HintString));
            return MenuItems.Count;
        }

        public bool RemoveMenu(int DocType, string MenuItemString, string CallbackFcnAndModule)
        {
            return MenuItems.RemoveAll(m => m.DocumentType == DocType && m.Path == MenuItemString && m.Callback == CallbackFcnAndModule) > 0;
        }

        public object OpenDoc(string FileName, int Type)
        {
            int errors = 0;
            int warnings = 0;
            return OpenDoc6(FileName, Type, 0, string.Empty, ref errors, ref warnings);
        }

        /// <summary>
        /// A document already open is activated again. Otherwise the file must exist: it is opened in
        /// memory (its content is not read), becomes the active document and DocumentLoadNotify2 is
        /// raised. A missing file gives null and Errors = 2 (file not found).
        /// </summary>
        public ModelDoc2 OpenDoc6(string FileName, int Type, int Options, string Configuration, ref int Errors, ref int Warnings)
        {
            Errors = 0;
            Warnings = 0;
            DrawingDocClass doc = Find(FileName);
            if (doc == null)
            {
                if (!File.Exists(FileName))
                {
                    Errors = 2;
                    return null;
                }
                doc = new DrawingDocClass(this, FileName, Type);
                documents.Add(doc);
                activeDoc = doc;
                if (DocumentLoadNotify2 != null)
                {
                    DocumentLoadNotify2(doc.GetTitle(), doc.GetPathName());
                }
            }
            activeDoc = doc;
            return doc;
        }

        public ModelDoc2 IActivateDoc3(string Name, bool UseUserPreferences, ref int Errors)
        {
            DrawingDocClass doc = Find(Name);
            Errors = doc == null ? 1 : 0;
            if (doc != null)
            {
                activeDoc = doc;
            }
            return doc;
        }

        /// <summary>Closes the document named by path or title; the document raises its destroy events.</summary>
        public void CloseDoc(string Name)
        {
            DrawingDocClass doc = Find(Name);
            if (doc != null)
            {
                Close(doc);
            }
        }

        public bool CloseAllDocuments(bool IncludeUnsaved)
        {
            foreach (DrawingDocClass doc in documents.ToArray())
            {
                Close(doc);
            }
            return true;
        }

        public object GetFirstDocument()
        {
            return documents.Count == 0 ? null : documents[0];
        }

        public object GetMathUtility()
        {
            return new MathUtilityClass();
        }

        /// <summary>Gives PDF export data for file type 1 (PDF); other types have none here.</summary>
        public object GetExportFileData(int FileType)
        {
            return FileType == 1 ? new ExportPdfDataClass() : null;
        }

        public void ShowBubbleTooltipAt(int PointX, int PointY, int ArrowPos, string TitleString, string MessageString, string BitmapFile)
        {
            LastTooltip = MessageString;
        }

        /// <summary>Ends the application: closes every document, then raises DestroyNotify.</summary>
        public void ExitApp()
        {
            CloseAllDocuments(true);
            if (DestroyNotify != null)
            {
                DestroyNotify();
            }
        }

        internal object NextDocument(DrawingDocClass doc)
        {
            int index = documents.IndexOf(doc);
            return index < 0 || index + 1 >= documents.Count ? null : documents[index + 1];
        }

        private DrawingDocClass Find(string name)
        {
            return documents.Find(d => string.Equals(d.GetPathName(), name, StringComparison.OrdinalIgnoreCase)
                || string.Equals(d.GetTitle(), name, StringComparison.OrdinalIgnoreCase));
        }

        private void Close(DrawingDocClass doc)
        {
            documents.Remove(doc);
            if (activeDoc == doc)
            {
                activeDoc = documents.Count == 0 ? null : documents[documents.Count - 1];
            }
            doc.RaiseDestroy();
        }
    }

    /// <summary>A menu item added by AddMenuItem3.</summary>
    public class MenuItem
    {
        public MenuItem(int documentType, string path, string callback, string enableMethod, string hint)
        {
            DocumentType = documentType;
            Path = path;
            Callback = callback;
            EnableMethod = enableMethod;
            Hint = hint;
        }

        public int DocumentType { get; private set; }

        public string Path { get; private set; }

        public string Callback { get; private set; }

        public string EnableMethod { get; private set; }

        public string Hint { get; private set; }
    }

    /// <summary>Keeps the command groups an add-in creates, by user id.</summary>
    public class CommandManagerClass : ICommandManager
    {
        public readonly Dictionary<int, CommandGroupClass> Groups = new Dictionary<int, CommandGroupClass>();

        public ICommandGroup CreateCommandGroup(int UserID, string Title, string ToolTip, string Hint, int Position)
        {
            CommandGroupClass group = new CommandGroupClass(Title, ToolTip, Hint);
            Groups[UserID] = group;
            return group;
        }

        public bool RemoveCommandGroup(int UserID)
        {
            return Groups.Remove(UserID);
        }
    }

    /// <summary>Records what an add-in puts into a command group; a spacer is recorded as a null item.</summary>
    public class CommandGroupClass : ICommandGroup
    {
        public readonly List<CommandItem> Items = new List<CommandItem>();
        public readonly Dictionary<int, int> MenuPositions = new Dictionary<int, int>();

        public CommandGroupClass(string title, string toolTip, string hint)
        {
            Title = title;
            ToolTip = toolTip;
            Hint = hint;
        }

        public string Title { get; private set; }

        public string ToolTip { get; private set; }

        public string Hint { get; private set; }

        public bool IsActive { get; private set; }

        public string LargeIconList { get; set; }

        public string SmallIconList { get; set; }

        public string LargeMainIcon { get; set; }

        public string SmallMainIcon { get; set; }

        public int ShowInDocumentType { get; set; }

        public bool HasMenu { get; set; }

        public bool HasToolbar { get; set; }

        public int AddCommandItem2(string Name, int Position, string HintString, string ToolTip, int ImageListIndex, string CallbackFunction, string EnableMethod, int UserID, int MenuTBOption)
        {
            Items.Add(new CommandItem(Name, HintString, ToolTip, CallbackFunction, EnableMethod, UserID));
            return Items.Count - 1;
        }

        public bool AddSpacer(int Position)
        {
            Items.Add(null);
            return true;
        }

        public void set_MenuPosition(int DocumentType, int Position)
        {
            MenuPositions[DocumentType] = Position;
        }

        public bool Activate()
        {
            IsActive = true;
            return true;
        }
    }

    /// <summary>A command added by AddCommandItem2.</summary>
    public class CommandItem
    {
        public CommandItem(string name, string hint, string toolTip, string callback, string enableMethod, int userId)
        {
            Name = name;
            Hint = hint;
            ToolTip = toolTip;
            Callback = callback;
            EnableMethod = enableMethod;
            UserId = userId;
        }

        public string Name { get; private set; }

        public string Hint { get; private set; }

        public string ToolTip { get; private set; }

        public string Callback { get; private set; }

        public string EnableMethod { get; private set; }

        public int UserId { get; private set; }
    }
}
