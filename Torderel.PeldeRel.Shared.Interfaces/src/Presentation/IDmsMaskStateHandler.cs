/*
 * Keeps one state object per native mask window (by top-level window handle).
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.Presentation
{
    public interface IDmsMaskStateHandler
    {
        void CreateMaskState(IntPtr topLevelHwnd);

        void RemoveMaskState(IntPtr topLevelHwnd);
    }
}
