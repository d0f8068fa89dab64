/*
 * Prepares a native Saperion input mask when one of its controls reports in: initializes it (subclassing, modality,
 * value initialization), finds its top-level window from a control and tells whether it is initialized.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.Presentation
{
    public interface IDmsMaskHandler
    {
        void Init(object saperionMask, int hwndChildControl, string windowTitle);

        IntPtr GetViaChildControl(int hwndChildControl, string windowTitle);

        bool IsMaskInitialized(int hwndChildControl);
    }
}
