/*
 * Strips the visual-style theme from a Windows control by calling SetWindowTheme in uxtheme.dll
 * with empty strings for both theme names, so the control draws without visual styles. A null
 * control is ignored, and any exception from the call is swallowed, which leaves the control
 * themed.
 */
namespace Torderel.PeldeRel.AppComponents.Presentation
{
    #region UsingDirectives

    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    #endregion

    #region Win32ApiHelper

    public static class Win32ApiHelper
    {
        #region UxTheme

        [DllImport("uxtheme.dll", EntryPoint = "SetWindowTheme")]
        private static extern int SetWindowTheme(System.IntPtr hwnd, string subAppName, string subIdList);

        /// <summary>
        /// This method removes the visual styles for the given control. This avoids the animated
        /// status bar and the blocks status bar on systems with Windows XP and higher.
        /// </summary>
        /// <param name="control"></param>
        public static void RemoveTheme(Control control)
        {
            if (control != null)
            {
                try
                {
                    // Reading Handle creates the control's window handle if it doesn't exist yet.
                    SetWindowTheme(control.Handle, string.Empty, string.Empty);
                }
                catch (System.Exception)

                {
                    // If the API is not supported, then we just do not remodve the theme.
                }
            }
        }

        #endregion
    }
    #endregion
}
