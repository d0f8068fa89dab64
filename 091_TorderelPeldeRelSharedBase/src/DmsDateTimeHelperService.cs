/*
 * Date formats of the DMS database as the legacy adapter asks for them (TorriRio.CGlobalVars.GiveDateFormatForSYSTIMESTAMP):
 * the current time in the form the DMS tables' SYSTIMESTAMP column (datetime) is written in, "yyyy-MM-dd HH:mm:ss".
 */
using System;
using System.Globalization;
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.Shared.Base
{
    [DmsService(typeof(IDateTimeHelperService))]
    public class DmsDateTimeHelperService : IDateTimeHelperService
    {
        public string GiveDateFormatForSysTimeStamp() => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
    }
}
