/*
 * Date formats of the DMS database (TorriRio.CGlobalVars.GiveDateFormatForSYSTIMESTAMP).
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public interface IDateTimeHelperService
    {
        string GiveDateFormatForSysTimeStamp();
    }
}
