// The export wizard's own copy of 028's PostMigrationReport (each wizard builds with its own business objects).
/*
 * Carries the results gathered after a migration: four flags and five result lists of
 * service-contract types. Each list property creates an empty list on first read, so callers can
 * enumerate or add items without a null check. Assigning null only resets the property, and the
 * next read yields a fresh empty list.
 */
using System.Collections.Generic;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.ServiceContracts.BusinessObjects.DmsClassicQueries;

namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    /// <summary>
    /// Summarizes the post migration report.
    /// </summary>
    public class PostMigrationReport
    {
        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether the application is running in read-only mode.
        /// </summary>
        public bool ReadOnlyMode { get; set; }

        /// <summary>
        /// Gets or sets IsEmaInstalled (check if EMA is installed).
        /// </summary>
        public bool IsEmaInstalled { get; set; }

        /// <summary>
        /// Gets or sets SecurityAreasForBoExists (check if SecurityAreas for BO exists).
        /// </summary>
        public bool SecurityAreasForBoExists { get; set; }

        /// <summary>
        /// Gets or sets IsEmaMailsArchived (check if mails in EMA are archived).
        /// </summary>
        public bool IsEmaMailsArchived { get; set; }

        /// <summary>
        /// Gets or sets DocumentAclEntries.
        /// </summary>
        public IList<AclEntry> DocumentAclEntries
        {
            // The first read stores a new empty List and later reads return that same instance, so
            // items added through the getter stay in the report.
            get { return _aclEntries ?? (_aclEntries = new List<AclEntry>()); }
            // The assigned list is stored directly, not copied, so later changes the caller makes
            // to it also appear in the report.
            set { _aclEntries = value; }
        }
        /// <summary>
        /// Backing field that stays null until the property is first read or assigned.
        /// </summary>
        private IList<AclEntry> _aclEntries;

        /// <summary>
        /// Gets or sets DocumentsWithNotesMoreThanMaxLenChars.
        /// </summary>
        public IList<DocumentWithShortenNote> DocumentsWithNotesMoreThanMaxLenChars
        {
            // Uses the same lazy creation and null reset as DocumentAclEntries.
            get { return _documentsWithNotesMoreThanMaxLenChars ?? (_documentsWithNotesMoreThanMaxLenChars = new List<DocumentWithShortenNote>()); }
            set { _documentsWithNotesMoreThanMaxLenChars = value; }
        }
        private IList<DocumentWithShortenNote> _documentsWithNotesMoreThanMaxLenChars;

        /// <summary>
        /// Gets or sets DocumentsWithBemerkungMoreThanMaxLenChars.
        /// </summary>
        public IList<DocumentWithShortenBemerkung> DocumentsWithBemerkungMoreThanMaxLenChars
        {
            get { return _documentsWithBemerkungMoreThanMaxLenChars ?? (_documentsWithBemerkungMoreThanMaxLenChars = new List<DocumentWithShortenBemerkung>()); }
            set { _documentsWithBemerkungMoreThanMaxLenChars = value; }
        }
        private IList<DocumentWithShortenBemerkung> _documentsWithBemerkungMoreThanMaxLenChars;

        /// <summary>
        /// Gets or sets FristDocumentsDms.
        /// </summary>
        public IList<FristDocumentsDms> FristDocumentsDms
        {
            get { return _fristDocumentsDms ?? (_fristDocumentsDms = new List<FristDocumentsDms>()); }
            set { _fristDocumentsDms = value; }
        }
        private IList<FristDocumentsDms> _fristDocumentsDms;

        /// <summary>
        /// Gets or sets DmsClassicQueries.
        /// </summary>
        public IList<DmsClassicQuery> DmsClassicQueries
        {
            // Uses the same pattern; the list is created empty on first read, so a report without
            // any queries enumerates as empty rather than failing.
            get { return _dmsClassicQueries ?? (_dmsClassicQueries = new List<DmsClassicQuery>()); }
            set { _dmsClassicQueries = value; }
        }
        private IList<DmsClassicQuery> _dmsClassicQueries;
        #endregion
    }
}
