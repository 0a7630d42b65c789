namespace TelmeNix.Forms
{
    public partial class IGMainMenu
    {
        private sealed partial class RevisionDataCapture
        {
            /// <summary>
            /// Orders the filter tree's measurements by their name (index 3 of the entry).
            /// </summary>
            public object GetOrderKey(string key)
            {
                return Data[key][3].ToString();
            }
        }
    }
}
