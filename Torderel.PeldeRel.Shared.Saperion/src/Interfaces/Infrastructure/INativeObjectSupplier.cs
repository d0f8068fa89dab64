/*
 * Declares access to a native object, with a guard call and a reset, both taking an optional
 * progId that defaults to null.
 */
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.Shared.Saperion.Interfaces.Infrastructure
{
    public interface INativeObjectSupplier
    {
        object NativeObject { get; }

        object GuardNativeObject(string progId = null);
        void ResetNativeObject(string progId = null);
    }
}
