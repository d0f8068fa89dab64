using System.Collections.Generic;

namespace PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects
{
    /// <summary>
    /// Zuordnung der Auftragsarten/Leistungsarten <-> Dokumentenart
    /// </summary>
    public class AssignmentMapping
    {
        /// <summary>
        /// Liste der zugeordneten Auftragsarten/Leistungsarten
        /// </summary>
        public Dictionary<int, Assignment> Assignments;

        /// <summary>
        /// Dokumentenart 'Beschreibung'
        /// </summary>
        public string DocTypeDescription { get; set; }
        
        /// <summary>
        /// Id der Gruppe der Dokumentenart
        /// </summary>
        public int DocTypeGroupId { get; set; }
    }
}
