using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Provides persistence service methods for DMS documents.
    /// </summary>
    public interface IDmsDocumentPersistenceService
    {
        /// <summary>
        /// Gets a single readonly DMS document by xhDoc. If nothing was found the return value is <b>null</b>.
        /// </summary>
        /// <param name="xhDoc">The xhDoc to specify.</param>
        /// <param name="documentContext">The context the document was editited in. The value for <b>BAVORGDEF.CONTEXT</b> which depends on the number of the DMS client.</param>
        /// <returns>A readonly DMS document.</returns>
        IDmsDocument GetReadonlyDocumentByXhDoc(string xhDoc, string documentContext = null);

        /// <summary>
        /// Gets a single modifiable DMS document by xhDoc. If nothing was found the return value is <b>null</b>.
        /// </summary>
        /// <param name="xhDoc">The xhDoc to specify.</param>
        /// <param name="documentContext">The context the document was editited in. The value for <b>BAVORGDEF.CONTEXT</b> which depends on the number of the DMS client.</param>
        /// <returns>A modifiable DMS document.</returns>
        IDmsDocument GetModifiableDocumentByXhDoc(string xhDoc, string documentContext = null);

        /// <summary>
        /// Gets a single readonly DMS document by unique docId. If nothing was found the return value is <b>null</b>.
        /// </summary>
        /// <param name="uniqueDocId">The unique docId to specify (Format = {xcSys}/{xxSachgebiet}-{xxDokumentenart}/{xhDoc}).</param>
        /// <param name="documentContext">The context the document was editited in. The value for <b>BAVORGDEF.CONTEXT</b> which depends on the number of the DMS client.</param>
        /// <returns>A readonly DMS document.</returns>
        IDmsDocument GetReadonlyDocumentByUniqueDocId(string uniqueDocId, string documentContext = null);

        /// <summary>
        /// Gets a single modifiable DMS document by unique docId. If nothing was found the return value is <b>null</b>.
        /// </summary>
        /// <param name="uniqueDocId">The unique docId to specify (Format = {xcSys}/{xxSachgebiet}-{xxDokumentenart}/{xhDoc}).</param>
        /// <param name="documentContext">The context the document was editited in. The value for <b>BAVORGDEF.CONTEXT</b> which depends on the number of the DMS client.</param>
        /// <returns>A modifiable DMS document.</returns>
        IDmsDocument GetModifiableDocumentByUniqueDocId(string uniqueDocId, string documentContext = null);

        /// <summary>
        /// Gets a single readonly DMS document by xxSysId. If nothing was found the return value is <b>null</b>.
        /// </summary>
        /// <param name="xxSysId">The xxSysId to specify.</param>
        /// <param name="documentContext">The context the document was editited in. The value for <b>BAVORGDEF.CONTEXT</b> which depends on the number of the DMS client.</param>
        /// <returns>A readonly DMS document.</returns>
        IDmsDocument GetReadonlyDocumentByXxSysId(int xxSysId, string documentContext = null);

        /// <summary>
        /// Gets a single modifiable DMS document by xxSysId. If nothing was found the return value is <b>null</b>.
        /// </summary>
        /// <param name="xxSysId">The xxSysId to specify.</param>
        /// <param name="documentContext">The context the document was editited in. The value for <b>BAVORGDEF.CONTEXT</b> which depends on the number of the DMS client.</param>
        /// <returns>A modifiable DMS document.</returns>
        IDmsDocument GetModifiableDocumentByXxSysId(int xxSysId, string documentContext = null);

        /// <summary>
        /// Gets a single readonly DMS document by sysRowId. If nothing was found the return value is <b>null</b>.
        /// </summary>
        /// <param name="sysRowId">The sysRowId to specify.</param>
        /// <param name="documentContext">The context the document was editited in. The value for <b>BAVORGDEF.CONTEXT</b> which depends on the number of the DMS client.</param>
        /// <returns>A readonly DMS document.</returns>
        IDmsDocument GetReadonlyDocumentBySysRowId(string sysRowId, string documentContext = null);

        /// <summary>
        /// Gets a single modifiable DMS document by sysRowId. If nothing was found the return value is <b>null</b>.
        /// </summary>
        /// <param name="sysRowId">The sysRowId to specify.</param>
        /// <param name="documentContext">The context the document was editited in. The value for <b>BAVORGDEF.CONTEXT</b> which depends on the number of the DMS client.</param>
        /// <returns>A modifiable DMS document.</returns>
        IDmsDocument GetModifiableDocumentBySysRowId(string sysRowId, string documentContext = null);

        /// <summary>
        /// Closes the specified modifiable document.
        /// All temporary artefacts regarding this document instance (e.g. temporary index data) are removed.
        /// </summary>
        /// <param name="document">The document to modify.</param>
        void CloseModifiableDocument(IDmsDocument document);

        /// <summary>
        /// Saves all entries in the specified modifiable document, which includes affected index data.
        /// If the relationship between affected table (updated, deleted)
        /// and other tables has changed, the modified foreign keys are stored, too.
        /// Can only be used if <see cref="IDmsDocument"/> was created by <see cref="GetModifiableDocumentByXhDoc"/>
        /// and is not yet persisted.
        /// </summary>
        /// <remarks>
        /// The method does not close the specified instance of <see cref="IDmsDocument"/>.
        /// </remarks>
        /// <param name="document">The document to modify.</param>
        void SaveModifiedDocument(IDmsDocument document);

        /// <summary>
        /// Saves all entries in the specified DMS document without native file data, which includes all relevant index data.
        /// If the relationship between affected table (inserted, updated, deleted)
        /// and other tables has changed, the modified foreign keys are stored, too.
        /// Can only be used if <see cref="IDmsDocument"/> was created by <see cref="GetModifiableDocumentByXhDoc"/>
        /// and is not yet persisted.
        /// </summary>
        /// <remarks>
        /// If one of the following tables BAVORG, BAATRANALYSE or BAVORGDEF would have to be deleted
        /// the method does throw an exception of type BusinessErrorCodeException with error code 1004.
        /// The method does not close the specified instance of <see cref="IDmsDocument"/>.
        /// </remarks>
        /// <param name="document">The document to modify.</param>
        /// <param name="documentContext">The context the document was editited in. The value for <b>BAVORGDEF.CONTEXT</b> which depends on the number of the DMS client.</param>
        void SaveModifiedMetadataOnly(IDmsDocument document, string documentContext);

        /// <summary>
        /// Stores a new file as document into the DMS archive using the index mask instance stored in the document.
        /// In addition to BAVORG data, analysis data is inserted if necessary.
        /// The user rights (BAVORGRECHTEDIR) are derived from the 'all unit members' group.
        /// After execution, there are no locks on the BAVORG, one free BAVORG and, if required, one free BAATRANALYSE.
        /// The metadata in the document is overwritten with the metadata on storage.
        /// Can only be used if <see cref="IDmsDocument"/> was created by <see cref="GetModifiableDocumentByUniqueDocId"/>
        /// or <see cref="GetModifiableDocumentByXhDoc"/> and is not yet persisted.
        /// </summary>
        /// <remarks>
        /// The method does not close the specified instance of <see cref="IDmsDocument"/>.
        /// </remarks>
        /// <param name="document">The document to store.</param>
        /// <param name="maskName">The mask name used which defines the index data is inserted into.</param>
        /// <param name="userEdit">Indicates if the document is a user edit.</param>
        void StoreNewDocument(IDmsDocument document, string maskName, bool userEdit = true);

        /// <summary>
        /// Stores a new file as document into the DMS archive using the index mask defined by torderel.
        /// In addition to BAVORG data, analysis data is inserted if necessary.
        /// The user rights (BAVORGRECHTEDIR) are derived from the 'all unit members' group.
        /// After execution, there are no locks on the BAVORG, one free BAVORG and, if required, one free BAATRANALYSE.
        /// The metadata in the document is overwritten with the metadata on storage.
        /// Can only be used if <see cref="IDmsDocument"/> was created by
        /// <see cref="IDmsDataMapper.Map{TDto, TInput}(TDto, TInput)"/> because the mapping
        /// method might create an unsaved xhDoc which is needed by this method.
        /// </summary>
        /// <remarks>
        /// The method does not close the specified instance of <see cref="IDmsDocument"/>.
        /// </remarks>
        /// <param name="document">The document to store.</param>
        /// <param name="maskName">The mask name used which defines the index data is inserted into.</param>
        void StoreNewDocumentWithIndexMask(IDmsDocument document, string maskName);

        /// <summary>
        /// Deletes physical document and index data belonging to a document using the unique docId to specify the DMS document.
        /// </summary>
        /// <param name="uniqueDocId">The unique docId to specify.</param>
        /// <param name="documentContext">The context the document was editited in. The value for <b>BAVORGDEF.CONTEXT</b> which depends on the number of the DMS client.</param>
        /// <param name="userName">The current executing user.</param>
        /// <returns><b>true</b> if document was deleted, otherwise <b>false</b>.</returns>
        bool DeleteDocumentByUniqueDocId(string uniqueDocId, string documentContext, string userName);

        /// <summary>
        /// Deletes physical document and index data belonging to a document using the xhDoc to specify the DMS document.
        /// The context specifies the DMS learning base.
        /// Standard context 'MANDPREFIX.MANDANTENBER.VERFIDIR.TEAMKZ' ->
        /// See V_USERCONTEXT.Context.
        /// </summary>
        /// <remarks>
        /// This method should only be used for scenarios outside of the ECM foundation (e.g. intermediate services for the short export).
        /// Otherwise <see cref="DeleteDocumentByUniqueDocId"/> should be used as recommended.
        /// </remarks>
        /// <param name="xhDoc">The xhDoc to specify.</param>
        /// <param name="context">The context the document was editited in.</param>
        /// <param name="userName">The current executing user.</param>
        /// <returns><b>true</b> if document was deleted, otherwise <b>false</b>.</returns>
        bool DirectDeleteDocumentByContext(string xhDoc, string context, string userName);

        /// <summary>
        /// Moves a document to the recycle bin using the specified intance of <see cref="IDmsDocument"/>.
        /// </summary>
        /// <remarks>
        /// This method does not close the modifiable document.
        /// </remarks>
        /// <param name="currentDocument">The current document to move to recycle bin.</param>
        /// <param name="userSchema">The current user schema.</param>
        /// <param name="dataQualityInfo">The current data quality information object to handle.</param>
        /// <param name="context">The context the document was editited in.</param>
        void MoveModifiableDocumentToRecycleBin(IDmsDocument currentDocument, IUserSchema userSchema, IDataQualityInfo dataQualityInfo, string context);

        /// <summary>
        /// Gets a deleted document by given uniqueDocId.
        /// </summary>
        /// <param name="uniqueDocId">The uniqueDocId to the deleted document.</param>
        /// <param name="documentContext">The document context.</param>
        /// <param name="isReadonly">if set to <c>true</c> the deleted document is readonly; otherwise it is maybe modifyable.</param>
        /// <returns>Returns a deleted document.</returns>
        IDmsDocument GetDeletedDocumentByUniqueDocId(string uniqueDocId, string documentContext, bool isReadonly);
    }
}
