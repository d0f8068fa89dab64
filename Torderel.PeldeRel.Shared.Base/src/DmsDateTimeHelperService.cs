/*
 * Date formats of the DMS database as the legacy adapter asks for them (TorriRio.CGlobalVars.GiveDateFormatForSYSTIMESTAMP):
 * the current time in the form the DMS tables' SYSTIMESTAMP column (datetime) is written in, "yyyy-MM-dd HH:mm:ss";
 * local time, or UTC where the marker file utctime.flg sits beside the assembly, as 005's data managers stamp it.
 */
using System;
using System.Globalization;
using System.IO;
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.Shared.Base
{
    [DmsService(typeof(IDateTimeHelperService))]
    public class DmsDateTimeHelperService : IDateTimeHelperService
    {
        public string GiveDateFormatForSysTimeStamp()
        {
            string folder = Path.GetDirectoryName(typeof(DmsDateTimeHelperService).Assembly.Location) ?? string.Empty;
            DateTime now = File.Exists(Path.Combine(folder, "utctime.flg")) ? DateTime.UtcNow : DateTime.Now;
            return now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
