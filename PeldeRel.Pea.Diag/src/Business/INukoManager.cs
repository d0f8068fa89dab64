/*
 * Role check that reports whether access is allowed at the given minimum built-in role.
 */
using Torderel.Framework.Security;

namespace PeldeRel.Pea.Diag.Business
{
    public interface INukoManager
    {
        bool IsUserAllowed(NukoBuiltInRole minRole);
    }
}
