/*
 * The legacy COM interface LogAccess (type library not in the repo, and no class of the repo implements it): objects of it
 * are only handed on to the legacy server, so it declares no members and carries no [Guid].
 */
using System.Runtime.InteropServices;

namespace TorriRio
{
    [ComVisible(true)]
    public interface LogAccess
    {
    }
}
