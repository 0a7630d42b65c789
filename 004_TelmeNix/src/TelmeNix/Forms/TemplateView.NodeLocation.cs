namespace TelmeNix.Forms
{
    public partial class TemplateView
    {
        private partial struct NodeLocation
        {
            /// <summary>
            /// Points at no node: not versioned, and every id and index -1.
            /// </summary>
            public void Reset()
            {
                isVersioned = false;
                measurementId = -1;
                index = -1;
                parentId = -1;
            }
        }
    }
}
