using System.ComponentModel;

namespace PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects
{
    /// <summary>
    /// Daten einer DokumentenartenGruppe
    /// </summary>
    public class DocumentTypeGroup
    {
        /// <summary>
        /// Id der Gruppe
        /// </summary>
        public int Id { get; set; }
        
        /// <summary>
        /// Beschreibende Informationen
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Sortierfolge
        /// </summary>
        public int SortOrder { get; set; }
    }
}
