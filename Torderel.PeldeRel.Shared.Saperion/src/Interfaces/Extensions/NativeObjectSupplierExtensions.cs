/*
 * Views the Saperion application wrapper as the supplier of its native COM object.
 */
using Torderel.PeldeRel.Shared.Saperion.Interfaces.Infrastructure;

namespace Torderel.PeldeRel.Shared.Saperion.Interfaces.Extensions
{
    public static class NativeObjectSupplierExtensions
    {
        public static INativeObjectSupplier AsNativeObjectSupplier(this ISaperionApplication application)
        {
            return (INativeObjectSupplier)application;
        }
    }
}
