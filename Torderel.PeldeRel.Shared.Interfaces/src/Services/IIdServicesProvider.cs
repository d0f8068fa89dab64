/*
 * New row ids (SYSROWID) of the DMS database (TorriRio.CGlobalVars.GetNewSYSROWID/GetSYSROWID).
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public interface IIdServicesProvider
    {
        string GetNewSysRowId();
    }
}
