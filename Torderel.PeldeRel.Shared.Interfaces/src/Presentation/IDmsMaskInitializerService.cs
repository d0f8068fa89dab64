/*
 * Reads a native mask into the state object kept for its top-level window.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.Presentation
{
    public interface IDmsMaskInitializerService
    {
        void InitializeMaskStateObject(object saperionMask, IntPtr topLevelHwnd);
    }
}
