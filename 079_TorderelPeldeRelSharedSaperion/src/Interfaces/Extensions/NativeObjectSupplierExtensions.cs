/*
 * Views a Saperion wrapper object (e.g. ISaperionApplication) as the supplier of its native COM object.
 */
using Torderel.PeldeRel.Shared.Saperion.Interfaces.Infrastructure;

namespace Torderel.PeldeRel.Shared.Saperion.Interfaces.Extensions
{
    public static class NativeObjectSupplierExtensions
    {
        public static INativeObjectSupplier AsNativeObjectSupplier(this object wrapper)
        {
            return (INativeObjectSupplier)wrapper;
        }
    }
}
