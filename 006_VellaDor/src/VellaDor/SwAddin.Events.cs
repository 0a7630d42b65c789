using SldWorks;

namespace VellaDor
{
    /// <summary>
    /// The application-level events of the add-in and the enable methods its menus name.
    /// </summary>
    public partial class SwAddin
    {
        private bool AttachSwEvents()
        {
            swApp.DocumentLoadNotify2 += new DSldWorksEvents_DocumentLoadNotify2EventHandler(OnDocLoad);
            swApp.DestroyNotify += new DSldWorksEvents_DestroyNotifyEventHandler(OnDestroyNotify);
            return true;
        }

        private bool DetachSwEvents()
        {
            swApp.DocumentLoadNotify2 -= new DSldWorksEvents_DocumentLoadNotify2EventHandler(OnDocLoad);
            swApp.DestroyNotify -= new DSldWorksEvents_DestroyNotifyEventHandler(OnDestroyNotify);
            return true;
        }

        /// <summary>
        /// Enable method of the menu item stored in viewMenuName: 1 = enabled.
        /// </summary>
        public int EnableViewMenu()
        {
            return 1;
        }

        /// <summary>
        /// Enable method of the menu item stored in viewMenuMessage: 1 = enabled.
        /// </summary>
        public int EnableMessageMenu()
        {
            return 1;
        }
    }
}
