namespace PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects
{
    /// <summary>
    /// Daten einer Sachgebietszuordnung
    /// </summary>
    public class SubjectMapping
    {
        /// <summary>
        /// DocType-Id des Sachgebiets
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Beschreibung des Sachgebiets
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Anzeigename des Sachgebiets
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Id der Gruppe außerhalb der DocTypen
        /// </summary>
        public int GroupId { get; set; }

        /// <summary>
        /// Vergabetyp
        /// </summary>
        public MappingType Type { get; set; }

        /// <summary>
        /// Guid der Gruppe außerhalb der DocTypen.
        /// Wird benutzt, wenn Enums durchgereicht wird.
        /// </summary>
        public string Guid { get; set; }
    }
}
