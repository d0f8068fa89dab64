using System.Collections.Generic;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.ServiceContracts.BusinessObjects.DmsClassicQueries;
using XmlDocument = PeldeRel.Business.XmlDocument;

namespace PeldeRel.Migration.Interface.Workflow
{
    /// <summary>
    /// Workitem for finishing predecessor steps and fixing disruptions.
    /// </summary>
    public interface IPostWorkWorkItem
    {
        /// <summary>
        /// Gets list of document indexing data from documents which have notes with more than 200 characters. <br/>
        /// The document is checked if it has annotations. <br/> The longest annotation is the the first entry in the migration log.
        /// </summary>
        /// <param name="isDmsActivated">The information if the DMS is activated or not.</param>
        IList<XmlDocument> GetDocumentsWithShortenNotes(bool isDmsActivated);

        /// <summary>
        /// Gets list of <see cref="PeldeRel.Business.MigrationLog"/> of documents which <see cref="PeldeRel.Business.Indexing.Document.Bemerkung"/> is greater than 200.
        /// Length >= 200. Characters &lt; 200 in text seems to be allowed.
        /// </summary>
        /// <param name="isDmsActivated">The information if the DMS is activated or not.</param>
        IList<PeldeRel.Business.MigrationLog> GetDocumentsWithShortenBemerkung(bool isDmsActivated);

        /// <summary>
        /// Gets list of document acl rules for all documents which have user permissions or mixed user and group permission
        /// </summary>
        /// <returns></returns>
        IList<AclRuleEntry> GetDocumentAclEntries(bool isDmsActivated);

        /// <summary>
        /// Gets a list of all the DMS Classic queries.
        /// </summary>
        /// <returns><see cref="IList{DmsClassicQuery}"/> of all DMS-Classic queries.</returns>
        IList<DmsClassicQuery> GetDmsClassicQueries();

        /// <summary>
        /// Gets the DMS documents that have annotations with the text "Frist".
        /// </summary>
        /// <returns><see cref="IList{FristDocumentsDms}"/>.</returns>
        IList<FristDocumentsDms> GetFristDocumentsDms();
    }
}
