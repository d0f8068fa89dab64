/*
 * The DMS back-end session: logs the current user on in a context (TorriRio.CGlobalVars.StartDMSSync).
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public interface IDmsBackendSessionManager
    {
        bool LoginCurrentUserWithContext(short context, string clientContext);
    }
}
