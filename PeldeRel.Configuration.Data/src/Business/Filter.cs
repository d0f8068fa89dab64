using PeldeRel.Configuration.Interface.Business;

namespace PeldeRel.Configuration.Data.Business
{
    /// <summary>
    /// Klasse zur Repräsentation einer Struktur in der Tabelle DA_FILTER
    /// </summary>
    public sealed class Filter : IFilter
    {
        #region IFilter Members

        /// <summary>
        /// ERSTELLER
        /// </summary>
        public string Ersteller { get; set; }

        /// <summary>
        /// FILTERNAME
        /// </summary>
        public string Filtername { get; set; }

        #endregion
    }
}
