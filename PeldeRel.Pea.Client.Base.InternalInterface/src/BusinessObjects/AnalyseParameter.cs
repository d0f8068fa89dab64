using PeldeRel.Recognition.ServiceContracts.BusinessObjects;

namespace PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects
{
    /// <summary>
    /// Parameter des Analysevorgangs
    /// </summary>
    public class AnalyseParameter
    {
        /// <summary>
        /// Meta-Daten Dokument
        /// </summary>
        public DocumentMetaData DocumentMetaData {get; set;}

        /// <summary>
        /// Datenbankname
        /// </summary>
        public string DataBaseName { get; set; }

        /// <summary>
        /// ID der Komponente im Konfigurationssystem
        /// </summary>
        public string ComponentId { get; set; }
    }
}
