// The export wizard's own copy of 028's RequiredPostMigrationWorkContent (each wizard builds with its own business objects).
/*
 * Root object into which TextsManager deserializes the required post-migration texts; the XML
 * needs a RequiredPostWorkTexts root holding a PostMigrationWorks element with one
 * PostMigrationWork element per item.
 */
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    /// <summary>
    /// Provides the texts representation for the tasks after a migration.
    /// </summary>
    [System.Serializable]
    [XmlRoot("RequiredPostWorkTexts")]
    [XmlSerializerAssembly]
    public class RequiredPostMigrationWorkContent
    {
        #region Properties

        /// <summary>
        /// Gets or sets a collection containing the texts for the tasks to be done after a migration.
        /// </summary>
        [XmlArray("PostMigrationWorks")]
        [XmlArrayItem("PostMigrationWork")]
        public Collection<RequiredPostMigrationItem> PostMigrationWorks
        {
            // Never returns null, so XML without a PostMigrationWorks element still yields an
            // empty collection.
            get { return _postMigrationWorks ?? (_postMigrationWorks = new Collection<RequiredPostMigrationItem>()); }
            set { _postMigrationWorks = value; }
        }
        private Collection<RequiredPostMigrationItem> _postMigrationWorks;
        #endregion
    }
}
