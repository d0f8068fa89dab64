using System;

namespace PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects
{
    /// <summary>
    /// Zuordnung der 'an Kanz.DB-Vorsysteme gelieferten Daten' und der Datenarten
    /// </summary>
    public class Assignment
    {
        /// <summary>
        /// Id der Datenart
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Typ der Daten
        /// </summary>
        public AssignmentMappingType Type { get; set; }

        /// <summary>
        /// Guid der Zuordnung
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// DokTypId
        /// </summary>
        public int DokTypeId { get; set; }

        /// <summary>
        /// Name and short name of the entry, the columns the assignment mapping control (053) shows and searches
        /// </summary>
        public string Name { get; set; }

        public string ShortName { get; set; }
    }
}
