/*
 * Passes clipboard reads and writes through to WPF's Clipboard class. Before each call it opens
 * and closes the Win32 clipboard through user32.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Torderel.DocumentViewer.Controls.Utils
{
    class ClipboardWrapper
    {
        /// <summary> 
        ///  This method will check with the win32 layer to ensure the component 
        ///  successfully can acquire a lock on the clipboard. This is necessary to ensure 
        ///  the clipboard can be opened. 
        /// </summary> 
        [DllImport("user32.DLL", SetLastError = true)]
        static extern bool OpenClipboard(IntPtr hWndNewOwner);

        [DllImport("user32.dll", SetLastError = true)]
        static extern bool CloseClipboard();

        /// <summary>
        /// Opens the clipboard with no owner window and closes it at once. Neither return value is
        /// checked, so the Clipboard call that follows always runs.
        /// </summary>
        static void EnsureLockForClipboard()
        {
            OpenClipboard(IntPtr.Zero);
            CloseClipboard();
        }

        /// <summary> 
        /// Retrieves the data object for the current contents of the clipboard. 
        /// </summary> 
        /// <returns>A data object for the current contents of the clipboard or null if 
        /// the contents of the clipboard do not represent a data object or the clipboard is empty. 
        /// </returns> 
        public static IDataObject GetDataObject()
        {
            EnsureLockForClipboard();
            return Clipboard.GetDataObject();
        }

        /// <summary>
        /// Like every public method here, it runs EnsureLockForClipboard first and then makes one
        /// Clipboard call with the same arguments.
        /// </summary>
        public static object GetData(string format)
        {
            EnsureLockForClipboard();
            return Clipboard.GetData(format);
        }

        public static void SetDataObject(object o)
        {
            EnsureLockForClipboard();
            Clipboard.SetDataObject(o);
        }

        public static void SetImage(BitmapSource image)
        {
            EnsureLockForClipboard();
            Clipboard.SetImage(image);
        }

        public static void SetText(string text)
        {
            EnsureLockForClipboard();
            Clipboard.SetText(text);
        }
    }
}
