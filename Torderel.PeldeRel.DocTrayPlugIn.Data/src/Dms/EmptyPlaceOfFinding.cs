using PeldeRel.Dokumentekorb.Public.Interface.Data.Dms;

namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Dms
{
    /// <summary>
    /// Leere Fundstelle.
    /// </summary>
    public class EmptyPlaceOfFinding : IFundstelle
    {
        /// <summary>
        /// Id.
        /// </summary>
        public string ID => string.Empty;

        /// <summary>
        /// Beschreibung.
        /// </summary>
        public string Description => string.Empty;
    }
}
