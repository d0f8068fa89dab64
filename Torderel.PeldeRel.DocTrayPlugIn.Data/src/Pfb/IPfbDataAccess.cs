// The document tray plug-in's data contract (project's own), written from its caller (002's PresentationBase).
using System.Collections.Generic;

namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Pfb
{
    /// <summary>The data access the filing mask reads its months of assessment from.</summary>
    public interface IPfbDataAccess
    {
        IList<IMonthOfAssessment> ReadMonthOfAssessment();
    }
}
