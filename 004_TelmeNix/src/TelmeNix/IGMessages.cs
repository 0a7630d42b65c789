using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TelmeNix
{
    /// <summary>
    /// Window messages IGManager posts to the add-in's message window when it needs the CAD host
    /// to do something (the handle is the one given to the IGManager constructor). wParam and
    /// lParam carry the numbers named on each code.
    /// </summary>
    public static class IGMessages
    {
        private const int WM_APP = 0x8000;

        /// <summary>Select the pane's dimension in the drawing. wParam: source (0/3/5 list, 1/2 disconnected, 4 history).</summary>
        public const int SelectDimension = WM_APP + 1;
        /// <summary>Show the tooltip of the pane's dimension. wParam: source as for SelectDimension.</summary>
        public const int ShowDimensionTooltip = WM_APP + 2;
        /// <summary>Open the drawing of a revision. wParam: revision; lParam: 1 to force reopening.</summary>
        public const int OpenRevisionDrawing = WM_APP + 3;
        /// <summary>Export the ballooned drawing. wParam: revision; lParam: (int)IGMainMenu.FileFormat.</summary>
        public const int ExportRevisionFiles = WM_APP + 4;
        /// <summary>Add a new drawing revision (IGManager.AddNewDrwRev gives its drawing).</summary>
        public const int AddNewRevision = WM_APP + 5;
        /// <summary>Read custom property names from IGManager.GetDrwFilePathToImportFrom.</summary>
        public const int ImportPropertyNames = WM_APP + 6;
        /// <summary>Read the revision property of IGManager.GetFutureNewDrwRevPath.</summary>
        public const int ReadFutureRevisionProperties = WM_APP + 7;
        /// <summary>The next drawing selection rewires the pane's dimension. wParam: 1 for a GD&amp;T frame.</summary>
        public const int ArmRewire = WM_APP + 8;

        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Posts msg to the window. Under Mono (no user32) the message is queued on the window's
        /// own thread with BeginInvoke and handed to its WndProc there.
        /// </summary>
        public static bool Post(IntPtr window, int msg, int wParam, int lParam)
        {
            if (window == IntPtr.Zero)
                return false;
            if (Type.GetType("Mono.Runtime") == null)
                return PostMessage(window, msg, (IntPtr)wParam, (IntPtr)lParam);

            Control target = Control.FromHandle(window);
            if (target == null || target.IsDisposed)
                return false;
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic,
                null, new Type[] { typeof(Message).MakeByRefType() }, null);
            Message message = Message.Create(window, msg, (IntPtr)wParam, (IntPtr)lParam);
            target.BeginInvoke((MethodInvoker)delegate
            {
                wndProc.Invoke(target, new object[] { message });
            });
            return true;
        }
    }
}
