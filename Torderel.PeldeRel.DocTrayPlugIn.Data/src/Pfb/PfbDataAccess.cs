/*
 * The months of assessment the filing masks offer (written for the tray from its caller, 002's PresentationBase): an
 * empty entry (number 0, no month) and the twelve months by their German names.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Torderel.Framework.PlugInModel;

namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Pfb
{
    [Service(typeof(IPfbDataAccess))]
    public sealed class PfbDataAccess : IPfbDataAccess
    {
        public IList<IMonthOfAssessment> ReadMonthOfAssessment()
        {
            var names = CultureInfo.GetCultureInfo("de-DE").DateTimeFormat.MonthNames;
            return new[] { new MonthOfAssessment { Name = string.Empty } }
                .Concat(Enumerable.Range(1, 12).Select(m => new MonthOfAssessment { Number = (short)m, Name = names[m - 1] }))
                .ToList<IMonthOfAssessment>();
        }
    }
}
