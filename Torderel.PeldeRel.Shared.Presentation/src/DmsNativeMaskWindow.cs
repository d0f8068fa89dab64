/*
 * Subclasses the container window of a native mask for DmsMaskHandler: when the window is destroyed, the modality
 * set for the caller's dialog is reset and the handler forgets the window and its mask state.
 */
namespace Torderel.PeldeRel.Shared.Presentation
{
    using System;
    using System.Windows.Forms;

    internal sealed class DmsNativeMaskWindow : NativeWindow
    {
        private const int WmNcDestroy = 0x0082;

        private readonly DmsMaskHandler _maskHandler;

        public DmsNativeMaskWindow(DmsMaskHandler maskHandler)
        {
            if (maskHandler == null)
            {
                throw new ArgumentNullException("maskHandler");
            }

            _maskHandler = maskHandler;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WmNcDestroy)
            {
                IntPtr hwnd = Handle;
                _maskHandler.ResetModalityOfParentDialog(hwnd);
                _maskHandler.RemoveNativeMaskWindow(hwnd);
                base.WndProc(ref m);
                ReleaseHandle();
                return;
            }

            base.WndProc(ref m);
        }
    }
}
