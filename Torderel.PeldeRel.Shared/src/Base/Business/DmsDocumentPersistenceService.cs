/*
 * Loads, saves, stores, recycles and purges archived documents. Each request goes either to a
 * document handler taken from the service provider or to a cached data-model accessor per document
 * context. Every lookup picks a context (I_ARCHIV if none is given), reads one index row filtered
 * on SysIndexState and hands it to the handler as read-only or modifiable. Recycling sets
 * SysIndexState 65002, or 65663 when the save reports error 663. Purging reads only rows above
 * 65000 and forwards e-mail deletions to the mail data consistency manager. Failures are recorded
 * and raised as DmsBusinessException.
 */
namespace Torderel.PeldeRel.Shared.Base.Business
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Linq;
  using System.Linq.Expressions;
  using System.Threading;
  using Data.PlugIn;
  using Framework.PlugInModel;
  using Framework.ServiceModel;
  using Framework.WorkItemModel;
  using Interfaces;
  using Interfaces.DomainModel;
  using static Interfaces.DomainModel.ContextInfo;
  using Interfaces.Recorder.Implementation;
  using Interfaces.Services;
  using Interfaces.Services.Data;
  using Interfaces.Services.Extensions;
  using PrivateInterfaces;
  using ArgumentNullException = System.ArgumentNullException;

  /// <summary>
  /// Document persistence service.<br/>
  /// Abstrahiert die DOKPool-Schnittstelle auf Basis von XHDOC, d.h. ELO-Schnittstelle<br/>
  /// @see DmsDocumentPersistenceService.IDmsDocumentPersistenceService
  /// </summary>
  /// <threadsafety static="false" instance="true" />
  [Service(typeof (IDmsDocumentPersistenceService))]
  public sealed class DmsDocumentPersistenceService : IDmsDocumentPersistenceService,
                                                      IExtendedDmsDocumentPersistenceService
  {
    /// <summary>
    /// backing field for property <see cref="DocumentHandler" />
    /// </summary>
    private IDocumentHandler _documentHandler;

    /// <summary>
    /// backing field for property <see cref="DocumentDataAccessServices" />
    /// </summary>
    private IDictionary<string, IDmsDataModelAccess<IDmsDocument>> _documentDataAccessServices;

    /// <summary>
    /// backing field for property <see cref="MailDataConsistencyManager"/>
    /// </summary>
    private IMailDataConsistencyManager _mailDataConsistencyManager;

    /// <summary>
    /// Initializes a new instance of the DmsDocumentPersistenceService class.
    /// </summary>
    /// <param name="workItem">
    /// work-item injected by ServiceModel<br/>
    /// must be *NOT* NULL!
    /// </param>
    public DmsDocumentPersistenceService([ServiceDependency] WorkItem workItem)
    {
      // Stored for the lazy lookups of the mail data consistency manager and the data-model access
      // service. The constructor does not check it, so a null work item only fails, with a null
      // dereference, on the first of those lookups.
      this.WorkItem = workItem;
    }

    /// <summary>
    /// Instance work-item; initialized via ctor-injection
    /// </summary>
    private WorkItem WorkItem { get; set; }

    /// <summary>
    /// provides an accessor to retrieve the document-handler-implementation (ECM!!!)
    /// </summary>
    private IDocumentHandler DocumentHandler
    {
      get
      {
        // The ?? skips the initializer once the field is set. Otherwise
        // LazyInitializer.EnsureInitialized publishes one handler even when threads race; the
        // factory may still run more than once. It throws InvalidOperationException if the service
        // provider returns null.
        return this._documentHandler ??
               LazyInitializer.EnsureInitialized(ref this._documentHandler, () => DmsServiceProvider.GetService<IDocumentHandler>());
      }
    }

    /// <summary>
    /// Accessor to retrieve a list of <see cref="IDmsDataModelAccess{T}"/>s for the document-domain-objects (IDmsDocument)<br/>
    /// several access services can be accessed for different document context<br/>
    /// the key holds the name of the document context, e.g. DOK_ARCHIV; the values are access-services<br/>
    /// currently ONLY one store-context is available: DOK_ARCHIV (I_ARCHIV)
    /// </summary>
    private IDictionary<string, IDmsDataModelAccess<IDmsDocument>> DocumentDataAccessServices
    {
      get
      {
        if (this._documentDataAccessServices != null) return this._documentDataAccessServices;
        // Created once with the same lazy pattern and shared by every call to
        // GetDocumentAccessForContext. It is a ConcurrentDictionary with the default string
        // comparer, so context keys are case-sensitive: 'I_ARCHIV' and 'i_archiv' would each get
        // their own cached accessor.
        return LazyInitializer.EnsureInitialized(
               ref this._documentDataAccessServices,
               () => new System.Collections.Concurrent.ConcurrentDictionary<string, IDmsDataModelAccess<IDmsDocument>>());
      }
    }

    /// <summary>
    /// Accessor for mail-data-consistency-manager to ensure e.g. deletion of dms-document is propagated
    /// to mail-data (e.g. if deletion is finally done!)
    /// </summary>
    private IMailDataConsistencyManager MailDataConsistencyManager
    {
      // Resolved from the work item's services on first use and cached in the field. Only the two
      // purge paths reach it, after a successful delete in context I_EMAIL.
      get { return this._mailDataConsistencyManager ?? (this._mailDataConsistencyManager = this.WorkItem.Services.Get<IMailDataConsistencyManager>()); }
    }

    #region w/o locking

    #region IDmsDocumentPersistenceService Members

    /// <summary>
    /// Zugriff auf ein Dokument anhand des Schlüssels XHDOC (immutable; readonly)
    /// </summary>
    /// <param name="xhDoc">
    /// XHDOC-Schlüssel des Dokuments
    /// </param>
    /// <param name="documentContext">
    /// document context (DOK_CTXT) - if document-context is not provided the default is used (I_ARCHIV)
    /// </param>
    /// <returns>
    /// Document (readonly) or null
    /// </returns>
    public IDmsDocument GetReadonlyDocumentByXhDoc(string xhDoc, string documentContext = null)
    {
      // All eight public getters are thin wrappers. Each passes its key and optional context to
      // the matching private lookup with isReadonly set to true or false. Context defaulting,
      // logging and error wrapping therefore live in one place per key type.
      return this.GetDocumentByXhDoc(xhDoc, documentContext, true);
    }

    /// <summary>
    /// Achtung: musst im Zweifel auch wieder weggeschlossen werden!
    /// </summary>
    /// <param name="xhDoc">
    /// document name
    /// </param>
    /// <param name="documentContext">
    /// document context (DOK_CTXT) - if document-context is not provided the default is used (I_ARCHIV)
    /// </param>
    /// <returns>
    /// Document (modifiable) or null
    /// </returns>
    public IDmsDocument GetModifiableDocumentByXhDoc(string xhDoc, string documentContext = null)
    {
      // Passing false asks the handler for a modifiable document. The caller owns it from here on
      // and must hand it to CloseModifiableDocument, typically in a finally block.
      return this.GetDocumentByXhDoc(xhDoc, documentContext, false);
    }

    /// <summary>
    /// Zugriff auf ein Dokument anhand GUID (immutable; readonly)
    /// </summary>
    /// <param name="uniqueDocId">
    /// GUID
    /// </param>
    /// <param name="documentContext">
    /// document context (DOK_CTXT) - if document-context is not provided the default is used (I_ARCHIV)
    /// </param>
    /// <returns>
    /// IDmsDocument (readonly)
    /// </returns>
    public IDmsDocument GetReadonlyDocumentByUniqueDocId(string uniqueDocId, string documentContext = null)
    {
      return this.GetDocumentByUniqueDocId(uniqueDocId, documentContext, true);
    }

    /// <summary>
    /// Zugriff auf ein Dokument anhand GUID (mutable; not readonly)<br/>
    /// Achtung: Document modifizieren UND schließen (Document.NativeDocument.Close())
    /// </summary>
    /// <param name="uniqueDocId">
    /// GUID
    /// </param>
    /// <param name="documentContext">
    /// document context (DOK_CTXT) - if document-context is not provided the default is used (I_ARCHIV)
    /// </param>
    /// <returns>
    /// IDmsDocument (modifiable)
    /// </returns>
    public IDmsDocument GetModifiableDocumentByUniqueDocId(string uniqueDocId, string documentContext = null)
    {
      return this.GetDocumentByUniqueDocId(uniqueDocId, documentContext, false);
    }

    /// <summary>
    /// Zugriff auf ein Dokument anhand xxSysId (immutable; readonly)
    /// </summary>
    /// <param name="xxSysId">
    /// xxSysId
    /// </param>
    /// <param name="documentContext">
    /// document context (DOK_CTXT) - if document-context is not provided the default is used (I_ARCHIV)
    /// </param>
    /// <returns>
    /// IDmsDocument (readonly)
    /// </returns>
    public IDmsDocument GetReadonlyDocumentByXxSysId(int xxSysId, string documentContext = null)
    {
      // The int key is passed on unchecked, so 0 or a negative id goes straight to the index
      // query.
      return this.GetDocumentByXxSysId(xxSysId, documentContext, true);
    }

    /// <summary>
    /// Zugriff auf ein Dokument anhand xxSysId (mutable; not readonly)<br/>
    /// Achtung: Document modifizieren UND schließen (Document.NativeDocument.Close())
    /// </summary>
    /// <param name="xxSysId">
    /// xxSysId
    /// </param>
    /// <param name="documentContext">
    /// document context (DOK_CTXT) - if document-context is not provided the default is used (I_ARCHIV)
    /// </param>
    /// <returns>
    /// IDmsDocument (modifiable)
    /// </returns>
    public IDmsDocument GetModifiableDocumentByXxSysId(int xxSysId, string documentContext = null)
    {
      return this.GetDocumentByXxSysId(xxSysId, documentContext, false);
    }

    /// <summary>
    /// Zugriff auf ein Dokument anhand SysRowId (immutable; readonly)
    /// </summary>
    /// <param name="sysRowId">
    /// INTERNAL primary-key of document
    /// </param>
    /// <param name="documentContext">
    /// document context (DOK_CTXT) - if document-context is not provided the default is used (I_ARCHIV)
    /// </param>
    /// <returns>
    /// IDmsDocument (readonly)
    /// </returns>
    public IDmsDocument GetReadonlyDocumentBySysRowId(string sysRowId, string documentContext = null)
    {
      // Follows the XhDoc path, only with the index row filtered on SysRowId.
      return this.GetDocumentBySysRowId(sysRowId, documentContext, true);
    }

    /// <summary>
    /// Zugriff auf ein Dokument anhand xxSysId (mutable; not readonly)<br/>
    /// Achtung: Document modifizieren UND schließen (Document.NativeDocument.Close())
    /// </summary>
    /// <param name="sysRowId">
    /// xxSysId
    /// </param>
    /// <param name="documentContext">
    /// document context (DOK_CTXT) - if document-context is not provided the default is used (I_ARCHIV)
    /// </param>
    /// <returns>
    /// IDmsDocument (modifiable)
    /// </returns>
    public IDmsDocument GetModifiableDocumentBySysRowId(string sysRowId, string documentContext = null)
    {
      return this.GetDocumentBySysRowId(sysRowId, documentContext, false);
    }

    /// <summary>
    /// closes an formerly opened modifiable (unreadonly) document.<br />
    /// if a document would be opened more than once GetModifiableDocumnentByXhDoc() would raise an error (e.g. already opened...)<br />
    /// this method is intended to be used in the "finally" part of a try-finally
    /// </summary>
    /// <param name="document">
    /// modifiable dms-document (*NOT* readonly)
    /// </param>
    public void CloseModifiableDocument(IDmsDocument document)
    {
      // Three checks run before any handler call and throw plain argument exceptions, not wrapped:
      // a null document, a read-only one, or one whose internal view has no native document.
      if (document == null)
      {
        throw new ArgumentNullException("document", "specified document is <null>!");
      }
      if (document.ReadOnly)
      {
        throw new ArgumentException("document IS readonly (NOT modifiable)", "document");
      }
      if (document.AsDmsDocumentInternal().NativeDocument == null)
      {
        throw new ArgumentException("native-document NOT present!", "document");
      }
      // The record scope is tagged with the document's XhDoc. Exceptions from CloseDocument are
      // not caught here and reach the caller unchanged.
      using (DmsRecorder.RecordScope(Reasons.EcmError, OpCodes.DocumentPersistenceServiceModule.CloseModifiableDocument, document.XhDoc))
      {
        this.DocumentHandler.CloseDocument(document);
      }
    }

    /// <summary>
    /// Updates an already existing document
    /// </summary>
    /// <param name="document">
    /// document to save
    /// </param>
    public void SaveModifiedDocument(IDmsDocument document)
    {
      // The null check sits outside the try, so it surfaces as ArgumentNullException. Everything
      // after it is recorded and rethrown as the inner exception of a new DmsBusinessException,
      // including the guards' own DmsBusinessException.
      if (document == null) throw new ArgumentNullException("document", "NO document given");
      using (DmsRecorder.RecordScope(Reasons.DbError, OpCodes.DocumentPersistenceServiceModule.SaveModifiedDocument, document.XhDoc))
      {
        try
        {
          // invariant: document must be *NOT* readonly and MUST be modifiable
          this.GuardModifiableDocument(document);

          // invariant: document MUST have a unique-doc-id (only valid for valid documents)
          this.GuardUniqueDocumentIdentification(document);

          // Saves through the document handler, while SaveModifiedMetadataOnly writes only through
          // the index-table accessor. Both recycle-bin methods call this method and test
          // ex.InnerException. Because of the wrapping in the catch below, that inner exception is
          // the handler's own.
          this.DocumentHandler.SaveModifiedDocument(document);
        }
        catch (Exception ex)
        {
          DmsRecorder.RecordError(OpCodes.DocumentPersistenceServiceModule.SaveModifiedDocument, ex);
          throw new DmsBusinessException("error saving document", ex);
        }
      }
    }

    /// <summary>
    /// Updates an already existing document
    /// </summary>
    /// <param name="document">
    /// document to save
    /// </param>
    /// <param name="documentContext">
    /// document context (DOK_CTXT)
    /// </param>
    public void SaveModifiedMetadataOnly(IDmsDocument document, string documentContext)
    {
      if (document == null) throw new ArgumentNullException("document", "NO document given");
      using (DmsRecorder.RecordScope(Reasons.DbError, OpCodes.DocumentPersistenceServiceModule.SaveModifiedDocument, document.XhDoc))
      {
        try
        {
          // Unlike the loaders, this method needs a context and applies no I_ARCHIV default. The
          // check sits inside the try, so an empty context comes back as a DmsBusinessException
          // that wraps the ArgumentNullException.
          if(string.IsNullOrEmpty(documentContext)) throw new ArgumentNullException("documentContext");
          var dataModelAccess = this.GetDocumentAccessForContext(documentContext);
          if (dataModelAccess == null) throw new ArgumentNullException("dataModelAccess");

          // invariant: document must be *NOT* readonly and MUST be modifiable
          this.GuardModifiableDocument(document);

          // invariant: document MUST have a unique-doc-id (only valid for valid documents)
          this.GuardUniqueDocumentIdentification(document);

          // Update on the context's accessor writes the index row only and bypasses the document
          // handler. The recycle-bin fallback uses this path after the handler save failed with
          // error 663.
          dataModelAccess.Update(document);
        }
        catch (Exception ex)
        {
          DmsRecorder.RecordError(OpCodes.DocumentPersistenceServiceModule.SaveModifiedDocument, ex);
          throw new DmsBusinessException("error saving document", ex);
        }
      }
    }

    /// <summary>
    /// Storage of a new document.
    /// </summary>
    /// <param name="document">
    /// Dms document to save as new document
    /// </param>
    /// <param name="maskName">
    /// mask-name used for storing the document; if an alternative mask is needed then use StoreNewDocumentWithIndexMask
    /// </param>
    /// <param name="userEdit">
    /// TRUE if document is editable by users<br/>
    /// FALSE if document is *NOT* editable (e.g. protects archives)
    /// </param>
    public void StoreNewDocument(IDmsDocument document, string maskName, bool userEdit = true)
    {
      // NO document given!
      if (document == null)
      {
        // The argument checks sit outside the try, so they reach the caller as plain
        // ArgumentNullException rather than DmsBusinessException.
        throw new System.ArgumentNullException("document", "NO document given! (<null>)");
      }

      // NO mask-name => ERROR
      if (string.IsNullOrEmpty(maskName))
      {
        throw new System.ArgumentNullException("maskName", "NO mask-name specified!");
      }

      using (DmsRecorder.RecordScope(Reasons.DbError, OpCodes.DocumentPersistenceServiceModule.StoreNewDocument))
      {
        try
        {
          // document must be *NOT* readonly and MUST be modifiable
          this.GuardModifiableDocument(document);

          //////////
          // SEAL, store, close of new document
          this.DocumentHandler.StoreNewDocument(document, maskName, userEdit);
        }
        catch (Exception ex)
        {
          DmsRecorder.RecordError(OpCodes.DocumentPersistenceServiceModule.StoreNewDocument, ex);

          // Exceptions that IsSystemException accepts are rethrown unchanged. All others are
          // recorded a second time as a message naming the mask, then wrapped. For example, mask
          // 'Rechnung' gives 'error storing new document; mask = Rechnung', formatted with the
          // current culture.
          if (ex.IsSystemException())
          {
            throw;
          }

          var message = string.Format(CultureInfo.CurrentCulture, "error storing new document; mask = {0}", maskName);

          // general error signaling...
          DmsRecorder.RecordError(OpCodes.DocumentPersistenceServiceModule.StoreNewDocument, message);

          // only rethrow as dms-business-exception!
          throw new DmsBusinessException(message, ex);
        }
      }

    }

    /// <summary>
    /// Storage of a new document.
    /// </summary>
    /// <param name="document">
    /// Dms document to save as new document
    /// </param>
    /// <param name="maskName">
    /// mask-name used for storing the document
    /// </param>
    public void StoreNewDocumentWithIndexMask(IDmsDocument document, string maskName)
    {
      // NO implementation available.
    }

    /// <summary>
    /// Deletes a specific document by unique DOC_ID (GUID)
    /// </summary>
    /// <param name="uniqueDocId">
    /// GUID of document to delete
    /// </param>
    /// <param name="documentContext">
    /// document context column (DOK_CTXT)
    /// </param>
    /// <param name="userName">User-Name of current User (for token)</param>
    /// <returns>
    /// true if document was deleted otherwise false
    /// </returns>
    public bool DeleteDocumentByUniqueDocId(string uniqueDocId, string documentContext, string userName)
    {
      // Only rows with SysIndexState above 65000 are found, so only documents already in the
      // recycle bin can be purged. A live document's GUID ends in the 'NO document found'
      // exception. The using block disposes the loaded document on every exit path; a null result
      // skips disposal.
      using (IDmsDocument toDelete = this.GetDeletedDocumentByUniqueDocId(uniqueDocId, documentContext, true))
      {
        if (toDelete == null)
        {
          throw new DmsBusinessException("NO document found with GUID " + uniqueDocId + "!");
        }

        try
        {
          // guard purge-process...
          this.GuardPurgeProcess(toDelete);
          // For e-mails the SYSELMID property is read up front and held for the mail-store request
          // made after a successful delete. Other contexts keep the empty string, which suppresses
          // that request.
          var sysElmId = string.Empty;
          if (string.Equals(documentContext, "I_EMAIL", StringComparison.OrdinalIgnoreCase))
          {
            sysElmId = this.DocumentHandler.AsExtended().GetDocumentPropertByNameSecurelink(toDelete.XhDoc, "SYSELMID");
          }

          bool deleteFlag; 
          // Documents parked at 65663 by the recycle-bin fallback are removed from the index table
          // only, through the context accessor, not through the document handler.
          if (toDelete.SysIndexState == 65663)
          {
            // Sonderfäll Handrequest: Möglichkeit, dass das Element Metadaten hat, die nicht im Archiv vorhanden
            // sind. Das Dokument befindet sich im Archiv im Zustand SysIndexState = 65663 (=Löschvorgang unterbrochen)
            // Saperion löscht dann aber das komplette Element und die Datenbankdaten stimmen mit dem Archivzustand
            // nicht mehr überein.
            IDmsDataModelAccess<IDmsDocument> dataModelAccessService = this.GetDocumentAccessForContext(documentContext);
            if (dataModelAccessService == null)
            {
              throw new ArgumentNullException("dataModelAccess");
            }
            var docUniqueDocId = toDelete.UniqueDocId;
            // The predicate repeats the state test, so a row that has left 65663 in the meantime
            // is not touched. deleteFlag is true only when exactly one row was affected; 0 or 2
            // rows both give false.
            deleteFlag = dataModelAccessService.Delete(d => d.UniqueDocId == docUniqueDocId && d.SysIndexState == 65663) == 1;
          }
          else
          {
            // All other recycled states are purged through the handler, and its boolean result
            // becomes the return value.
            deleteFlag = this.DocumentHandler.DeleteDmsDocument(toDelete);
          }

          // The mail store is asked to delete only when the purge succeeded, the context is
          // I_EMAIL in any letter case, and a SYSELMID was found. userName is passed on unchanged.
          if (deleteFlag && string.Equals(documentContext, "I_EMAIL", StringComparison.OrdinalIgnoreCase) &&
              !string.IsNullOrEmpty(sysElmId))
          {
            this.MailDataConsistencyManager.RequestEmaDelete(sysElmId, userName);
          }

          return deleteFlag;
        }
        catch (DmsDataAccessException dataAccessException)
        {
          // Data-access failures get a German business message and keep the original as inner
          // exception. This catch comes first, so they never reach the general handler below.
          throw new DmsBusinessException(
            "Beim endgültigen Löschen des Dokuments ist ein Fehler aufgetreten",
            dataAccessException);
        }
        catch (Exception ex)
        {
          // System exceptions and existing DmsBusinessException pass through unchanged; this
          // includes the GuardPurgeProcess refusal and the 'not found' error. Everything else is
          // wrapped with its message text appended.
          if (ex.IsSystemException()) throw;

          if (ex.IsOfType<DmsBusinessException>()) throw;

          throw new DmsBusinessException(
            "Ein allgemeiner Ausnahmefehler beim Löschvorgang des Dokuments ist aufgetreten. Meldungstext: "
            + ex.Message,
            ex);
        }
      }
    }

    /// <summary>
    /// Deletes a specific document by unique DOC_ID (GUID) with no checks. NOT authorized use only!
    /// </summary>
    /// <param name="xhDoc">
    /// XHDOC of document to delete
    /// </param>
    /// <param name="context">
    /// document context column (DOK_CTXT)
    /// </param>
    /// <param name="userName">User-Name of current User (for token)</param>
    /// <returns>
    /// true if document was deleted otherwise false
    /// </returns>
    public bool DirectDeleteDocumentByContext(string xhDoc, string context, string userName)
    {
      // This path loads no document, runs no accessibility guard and has no SysIndexState branch:
      // the XhDoc goes straight to DirectDeleteDmsDocument. Only an empty XhDoc is refused, and it
      // throws DmsBusinessException rather than an argument exception.
      if (string.IsNullOrEmpty(xhDoc))
      {
        throw new DmsBusinessException("NO XHDOC given!");
      }

      try
      {
        var sysElmId = string.Empty;
        if (string.Equals(context, "I_EMAIL", StringComparison.OrdinalIgnoreCase))
        {
          sysElmId = this.DocumentHandler.AsExtended().GetDocumentPropertByNameSecurelink(xhDoc, "SYSELMID");
        }

        // The handler's boolean result is returned unchanged. It also decides whether the mail
        // store is told.
        var deleteFlag = this.DocumentHandler.DirectDeleteDmsDocument(xhDoc);

        // Needs only a successful delete in context I_EMAIL, any letter case, before forwarding
        // sysElmId and userName to the mail data consistency manager.
        if (deleteFlag && string.Equals(context, "I_EMAIL", StringComparison.OrdinalIgnoreCase))
        {
          this.MailDataConsistencyManager.RequestEmaDelete(sysElmId, userName);
        }
           
        return deleteFlag;
      }
      catch (DmsDataAccessException dataAccessException)
      {
        // Error handling mirrors DeleteDocumentByUniqueDocId. Data-access errors are wrapped,
        // system and business exceptions are rethrown, and the rest are wrapped with their message
        // appended.
        throw new DmsBusinessException(
          "Beim endgültigen Löschen des Dokuments ist ein Fehler aufgetreten",
          dataAccessException);
      }
      catch (Exception ex)
      {
        if (ex.IsSystemException()) throw;

        if (ex.IsOfType<DmsBusinessException>()) throw;

        throw new DmsBusinessException(
          "Ein allgemeiner Ausnahmefehler beim Löschvorgang des Dokuments ist aufgetreten. Meldungstext: "
          + ex.Message,
          ex);
      }
    }

    /// <summary>
    /// Move an existing document to the recycle bin.<br/>
    /// Optionally additional information are propagated to the mail-system.
    /// </summary>
    /// <param name="currentDocument">
    /// The currentDocument.
    /// </param>
    /// <param name="userSchema">current user schema - to record effective user name</param>
    /// <param name="dataQualityInfo">
    /// The data Status Information.
    /// </param>
    /// <param name="context">
    /// document context (DOK_CTXT)
    /// </param>
    public void MoveModifiableDocumentToRecycleBin(IDmsDocument currentDocument, 
                                                   IUserSchema userSchema,
                                                   IDataQualityInfo dataQualityInfo,
                                                   string context)
    {
      // The steps run in a fixed order. Both guards come before any field changes, so an
      // unmodifiable document or a linked e-mail is refused untouched. Only then are the recycle
      // state and revision comment set and saved together through SaveModifiedDocument.
      try
      {
        // invariant: document must *NOT* be readonly and MUST be modifiable
        this.GuardModifiableDocument(currentDocument);

        // invariant: email-links check...
        this.GuardEmailLinks(currentDocument, context);

        // Setting 65002 lifts the row above 65000. The normal getters, which require below 65000,
        // no longer see it, and GetDeletedDocumentByUniqueDocId can now find it.
        currentDocument.SysIndexState = 65002;
        // The comment names who moved the document by appending userSchema.LongName after
        // 'Dokument in den Papierkorb verschoben - '. A null userSchema throws here, after
        // SysIndexState has already changed on the in-memory document.
        currentDocument.Properties.SetPropertyValue("SvRevComment", "Dokument in den Papierkorb verschoben - " + userSchema.LongName);
        this.SaveModifiedDocument(currentDocument);

        // state = OK
        dataQualityInfo.State = 10;
      }
      catch (Exception ex) when (ex.InnerException?.AsDmsException()?.LastError == 663)
      {
        // Reached only when the wrapped inner exception, converted with AsDmsException, reports
        // LastError 663. Guard failures have no inner exception and fall to the general catch. The
        // document is re-marked 65663 and saved through the index accessor only, still carrying
        // the revision comment set above. DeleteDocumentByUniqueDocId later removes just that
        // index row.
        try
        {
          currentDocument.SysIndexState = 65663;
          dataQualityInfo.State = 12;
          dataQualityInfo.Message = string.Empty;
          this.SaveModifiedMetadataOnly(currentDocument, context);
        }
        catch (Exception secondException)
        {
          // SaveModifiedMetadataOnly already wraps its own failures, so they pass through. Only
          // exceptions from setting the state or the data quality fields are wrapped here.
          if (secondException.IsOfType<DmsBusinessException>()) throw;

          throw new DmsBusinessException("Fehler beim Aktualisieren eines defekten Dokuments.", secondException);
        }
      }
      catch (Exception ex)
      {
        // System exceptions and DmsBusinessException, meaning guard refusals and wrapped save
        // errors, propagate as they are. Any other exception is replaced by a general message with
        // no inner exception.
        if (ex.IsSystemException()) throw;

        if (ex.IsOfType<DmsBusinessException>())
        {
          throw;
        }
        throw new DmsBusinessException(
          "Allgemeiner Fehler beim Verschieben eines Dokuments in den Papierkorb.");
      }
    }

    #endregion

    #region IExtendedDmsDocumentPersistenceService Members

    /// <summary>
    /// Move an existing document to the recycle bin. 
    /// Optionally additional information are propagated to the mail-system.
    /// </summary>
    /// <param name="currentDocument">
    /// The currentDocument.
    /// </param>
    /// <param name="dataQualityInfo">
    /// The data Status Information.
    /// </param>
    /// <param name="context">
    /// The document type.
    /// </param>
    /// <param name="customRevisioncomment">
    /// The custom Revisioncomment.
    /// </param>
    public void MoveModifiableDocumentToRecycleBin(IDmsDocument currentDocument,
                                                   IDataQualityInfo dataQualityInfo,
                                                   string context,
                                                   string customRevisioncomment)
    {
      // Same sequence as the overload above, but this one takes the revision comment from the
      // caller and stores an empty string for null. It needs no user schema.
      try
      {
        // invariant: document must *NOT* be readonly and MUST be modifiable
        this.GuardModifiableDocument(currentDocument);

        // invariant: email-links check...
        this.GuardEmailLinks(currentDocument, context);

        currentDocument.SysIndexState = 65002;
        currentDocument.Properties.SetPropertyValue("SvRevComment", customRevisioncomment ?? string.Empty);
        this.SaveModifiedDocument(currentDocument);

        // state = OK
        dataQualityInfo.State = 10;
      }
      catch (Exception ex) when ((ex.InnerException as DmsDataAccessException)?.LastError == 663)
      {
        // This filter casts InnerException to DmsDataAccessException directly instead of using
        // AsDmsException. Only that exception type with LastError 663 takes the 65663 fallback.
        try
        {
          currentDocument.SysIndexState = 65663;
          dataQualityInfo.State = 12;
          dataQualityInfo.Message = string.Empty;
          this.SaveModifiedMetadataOnly(currentDocument, context);
        }
        catch (Exception secondException)
        {
          // As above, failures from SaveModifiedMetadataOnly arrive already wrapped and are
          // rethrown. Only setter failures get the 'defekten Dokuments' wrapper.
          if (secondException.IsOfType<DmsBusinessException>()) throw;

          throw new DmsBusinessException("Fehler beim Aktualisieren eines defekten Dokuments.", secondException);
        }
      }
      catch (Exception ex)
      {
        // Same outcome as the other overload: business and system exceptions pass through,
        // anything else becomes a general message without inner exception.
        if (ex.IsSystemException()) throw;

        if (ex.IsOfType<DmsBusinessException>())
        {
          throw;
        }
        throw new DmsBusinessException(
          "Allgemeiner Fehler beim Verschieben eines Dokuments in den Papierkorb.");
      }
    }

    #endregion

    #endregion

    #region local functions

    /// <summary>
    /// Implements the first 7 (seven) steps of find a document by a it's key.
    /// </summary>
    /// <param name="xhDoc">
    /// document-key
    /// </param>
    /// <param name="documentContext">
    /// document-context (DOK_CTXT) is optional - if *NOT* given I_ARCHIV is taken as default
    /// </param>
    /// <param name="isReadonly">
    /// TRUE if the resulting document is readonly<br/>
    /// FALSE if the resulting document is NOT readonly (e.g. mutable)
    /// </param>
    /// <returns>
    /// The identified document or null (nothing)
    /// </returns>
    private IDmsDocument GetDocumentByXhDoc(string xhDoc, string documentContext, bool isReadonly)
    {
      // The key check sits before the try, so it reaches callers as ArgumentNullException. Every
      // failure inside the try is recorded and wrapped, with the XhDoc itself as the message; this
      // includes accessor and ReadSingle failures.
      if (string.IsNullOrEmpty(xhDoc))
      {
        throw new System.ArgumentNullException("xhDoc", "XHODC is <null> or 'empty'!");
      }

      IDmsDocument result;

      // The scope logs the key and read-only flag. The lines below add the resolved context and
      // whether a document came back ('OK' or '<null>').
      using (var reasoner = DmsRecorder.RecordScope(Reasons.EcmError, OpCodes.DocumentPersistenceServiceModule.GetDocumentByXhDoc, "{0} | readonly = {1}", xhDoc, isReadonly))
      {
        try
        {
          // document-context is optional! default = I_ARCHIV
          var ctxt = this.EnsureDocumentContext(documentContext);

          reasoner.RecordInformation(ctxt);

          // get document-id from index-table
          result = this.GetDocumentFromIndexTableForContextByXhDoc(ctxt, xhDoc);
          reasoner.RecordInformation("document successfully created from index");

          // The index row, or null when nothing matched, goes to the document handler with the
          // read-only flag. result is not reassigned, so the caller gets the same object the index
          // lookup produced.
          this.DocumentHandler.GetDmsDocumentInformation(result, isReadonly, false);
          reasoner.SetScopeReturnValue(result != null ? "OK" : "<null>");
        }
        catch (Exception ex)
        {
          DmsRecorder.RecordError(OpCodes.DocumentPersistenceServiceModule.GetDocumentByXhDoc, ex);
          throw new DmsBusinessException(xhDoc, ex);
        }
      }
      return result;
    }

    /// <summary>
    /// Implements the first 7 (seven) steps of find a document by a it's key.
    /// </summary>
    /// <param name="uniqueDocId">
    /// document-key
    /// </param>
    /// <param name="documentContext">
    /// document-context (DOK_CTXT) is optional - if *NOT* given I_ARCHIV is taken as default
    /// </param>
    /// <param name="isReadonly">TRUE = readonly; FALSE = NOT readonly</param>
    /// <returns>
    /// The identified document or null (nothing)
    /// </returns>
    public IDmsDocument GetDeletedDocumentByUniqueDocId(string uniqueDocId, string documentContext, bool isReadonly)
    {
      // This public loader is the one DeleteDocumentByUniqueDocId uses. It mirrors
      // GetDocumentByUniqueDocId but reads through the index helper that accepts only
      // SysIndexState above 65000.
      if (string.IsNullOrEmpty(uniqueDocId))
      {
        throw new System.ArgumentNullException("uniqueDocId", "NO unique-doc-id given (<null>)!");
      }

      IDmsDocument result;

      using (var reasoner = DmsRecorder.RecordScope(Reasons.EcmError, OpCodes.DocumentPersistenceServiceModule.GetDocumentByUniqueDocId, "{0} | doc-ctxt = {1}", uniqueDocId, documentContext))
      {
        try
        {
          // document-context is optional! default = I_ARCHIV
          var ctxt = this.EnsureDocumentContext(documentContext);

          reasoner.RecordInformation(ctxt);

          // get document-id from index-table
          result = this.GetDeletedDocumentFromIndexTableForContextByUniqueDocId(ctxt, uniqueDocId);
          reasoner.RecordInformation("document successfully created from index");

          this.DocumentHandler.GetDmsDocumentInformation(result, isReadonly, false);
          reasoner.SetScopeReturnValue(result != null ? "OK" : "<null>");

        }
        catch (Exception argumentNullException) when (argumentNullException.IsOfType<ArgumentNullException>())
        {
          // Any ArgumentNullException raised inside the try becomes a DmsBusinessException with
          // ErrorCode 110; the index helpers' argument checks are one source. This path skips
          // RecordError. The when filter puts it ahead of the general catch, which would wrap with
          // only the GUID as message.
          DmsBusinessException exception = new DmsBusinessException("Es konnte kein Saperion-Dokument geladen werden", argumentNullException);
          exception.ErrorCode = 110;
          throw exception;
        }
        catch (Exception ex)
        {
          DmsRecorder.RecordError(OpCodes.DocumentPersistenceServiceModule.GetDocumentByUniqueDocId, ex);
          // Other failures are recorded and wrapped with the GUID as the message text.
          throw new DmsBusinessException(uniqueDocId, ex);
        }
      }

      return result;
    }

    /// <summary>
    /// Implements the first 7 (seven) steps of find a document by a it's key.
    /// </summary>
    /// <param name="uniqueDocId">
    /// document-key
    /// </param>
    /// <param name="documentContext">
    /// document-context (DOK_CTXT) is optional - if *NOT* given I_ARCHIV is taken as default
    /// </param>
    /// <param name="isReadonly">
    /// is readonly
    /// </param>
    /// <returns>
    /// The identified document or null (nothing)
    /// </returns>
    private IDmsDocument GetDocumentByUniqueDocId(string uniqueDocId, string documentContext, bool isReadonly)
    {
      // The empty-key check stays outside the try, so it is thrown as a plain
      // ArgumentNullException and never gets ErrorCode 110.
      if (string.IsNullOrEmpty(uniqueDocId))
      {
        throw new System.ArgumentNullException("uniqueDocId", "NO unique-doc-id given (<null>)!");
      }

      IDmsDocument result;

      using (var reasoner = DmsRecorder.RecordScope(Reasons.EcmError, OpCodes.DocumentPersistenceServiceModule.GetDocumentByUniqueDocId, "{0} | doc-ctxt = {1}", uniqueDocId, documentContext))
      {
        try
        {
          // document-context is optional! default = I_ARCHIV
          var ctxt = this.EnsureDocumentContext(documentContext);

          reasoner.RecordInformation(ctxt);

          // get document-id from index-table
          result = this.GetDocumentFromIndexTableForContextByUniqueDocId(ctxt, uniqueDocId);
          reasoner.RecordInformation("document successfully created from index");

          this.DocumentHandler.GetDmsDocumentInformation(result, isReadonly, false);
          reasoner.SetScopeReturnValue(result != null ? "OK" : "<null>");
          
        }
        catch (Exception argumentNullException) when(argumentNullException.IsOfType<ArgumentNullException>())
        {
          // Same ErrorCode 110 mapping as the deleted-document loader. Both loaders log under the
          // GetDocumentByUniqueDocId OpCode, so their log entries look alike.
          DmsBusinessException exception = new DmsBusinessException("Es konnte kein Saperion-Dokument geladen werden", argumentNullException);
          exception.ErrorCode = 110;
          throw exception;
        }
        catch (Exception ex)
        {
          DmsRecorder.RecordError(OpCodes.DocumentPersistenceServiceModule.GetDocumentByUniqueDocId, ex);
          throw new DmsBusinessException(uniqueDocId, ex);
        }
      }

      return result;
    }

    /// <summary>
    /// Implements the first 7 (seven) steps of find a document by a it's key.
    /// </summary>
    /// <param name="xxSysId">
    /// document-key
    /// </param>
    /// <param name="documentContext">
    /// document-context (DOK_CTXT) is optional - if *NOT* given I_ARCHIV is taken as default
    /// </param>
    /// <param name="isReadonly">
    /// TRUE if the resulting document is readonly<br/>
    /// FALSE if the resulting document is NOT readonly (e.g. mutable)
    /// </param>
    /// <returns>
    /// The identified document or null (nothing)
    /// </returns>
    private IDmsDocument GetDocumentByXxSysId(int xxSysId, string documentContext, bool isReadonly)
    {
      // An int key cannot be checked for null or empty, so every value reaches ReadSingle.
      IDmsDocument result;

      using (var reasoner = DmsRecorder.RecordScope(Reasons.EcmError, OpCodes.DocumentPersistenceServiceModule.GetDocumentByXxSysId, "{0} | doc-ctxt = {1}", xxSysId, documentContext))
      {
        try
        {
          // document-context is optional! default = I_ARCHIV
          var ctxt = this.EnsureDocumentContext(documentContext);

          reasoner.RecordInformation(ctxt);

          // get document-id from index-table
          result = this.GetDocumentFromIndexTableForContextByXxSysId(ctxt, xxSysId);
          reasoner.RecordInformation("document successfully created from index");

          this.DocumentHandler.GetDmsDocumentInformation(result, isReadonly, false);
          reasoner.SetScopeReturnValue(result != null ? "OK" : "<null>");
        }
        catch (Exception ex)
        {
          DmsRecorder.RecordError(OpCodes.DocumentPersistenceServiceModule.GetDocumentByXxSysId, ex);
          // The failure message is the id formatted with the invariant culture; 4711 gives '4711'
          // whatever the thread's culture.
          throw new DmsBusinessException(xxSysId.ToString(CultureInfo.InvariantCulture), ex);
        }
      }

      return result;
    }

    /// <summary>
    /// Implements the first 7 (seven) steps of find a document by a it's key.
    /// </summary>
    /// <param name="sysRowId">
    /// document-key
    /// </param>
    /// <param name="documentContext">
    /// document-context (DOK_CTXT) is optional - if *NOT* given I_ARCHIV is taken as default
    /// </param>
    /// <param name="isReadonly">
    /// TRUE if the resulting document is readonly<br/>
    /// FALSE if the resulting document is NOT readonly (e.g. mutable)
    /// </param>
    /// <returns>
    /// The identified document or null (nothing)
    /// </returns>
    private IDmsDocument GetDocumentBySysRowId(string sysRowId, string documentContext, bool isReadonly)
    {
      // Same flow as the XhDoc loader, keyed on SysRowId. An empty key is rejected before the
      // scope opens.
      if (string.IsNullOrEmpty(sysRowId))
      {
        throw new System.ArgumentNullException("sysRowId", "NO sysrowid given (<null>)!");
      }

      IDmsDocument result;

      using (var reasoner = DmsRecorder.RecordScope(Reasons.EcmError, OpCodes.DocumentPersistenceServiceModule.GetDocumentBySysRowId, "{0} | doc-ctxt = {1}", sysRowId, documentContext))
      {
        try
        {
          // document-context is optional! default = I_ARCHIV
          var ctxt = this.EnsureDocumentContext(documentContext);

          reasoner.RecordInformation(ctxt);

          // get document-id from index-table
          result = this.GetDocumentFromIndexTableForContextBySysRowId(ctxt, sysRowId);
          reasoner.RecordInformation("document successfully created from index");

          this.DocumentHandler.GetDmsDocumentInformation(result, isReadonly, false);
          reasoner.SetScopeReturnValue(result != null ? "OK" : "<null>");
        }
        catch (Exception ex)
        {
          DmsRecorder.RecordError(OpCodes.DocumentPersistenceServiceModule.GetDocumentBySysRowId, ex);
          throw new DmsBusinessException(sysRowId, ex);
        }
      }

      return result;
    }

    /// <summary>
    /// Provide the default document-context (DOK_CTXT) if it's not given.
    /// </summary>
    /// <param name="existingContext">
    /// what we got from the caller...
    /// </param>
    /// <returns>
    /// document-context to use (DOK_CTXT)
    /// </returns>
    private string EnsureDocumentContext(string existingContext)
    {
      string contextToUse;
      // Only null and the empty string fall back to I_ARCHIV. Whitespace or any other value, in
      // any letter case, is used as given and becomes its own key in the accessor cache.
      if (string.IsNullOrEmpty(existingContext))
      {
        // not given => default!
        contextToUse = "I_ARCHIV";
      }
      else
      {
        contextToUse = existingContext;
      }
      return contextToUse;
    }

    /// <summary>
    /// Guards a modifiable document - invariant: document MUST exists and MUST be modifiable
    /// </summary>
    /// <param name="document">
    /// document to guard
    /// </param>
    private void GuardModifiableDocument(IDmsDocument document)
    {
      // Must run before the scope opens, because the scope reads document.XhDoc and would throw a
      // NullReferenceException on null.
      if (document == null)
      {
        throw new System.ArgumentNullException("document", "NO document given (<null>)");
      }

      using (var guard = DmsRecorder.RecordScope(Reasons.EcmError, OpCodes.DocumentPersistenceServiceModule.GuardModifiableDocument, document.XhDoc))
      {
        // Modifiability is read from the document's internal view, not from its ReadOnly flag. A
        // refusal is logged into the guard's scope and thrown as DmsBusinessException naming the
        // XhDoc, e.g. "document 'ABC' is *NOT* modifiable!".
        if (!document.AsDmsDocumentInternal().IsDocumentModifiable)
        {
          string message = string.Format(
            CultureInfo.CurrentCulture,
            "document '{0}' is *NOT* modifiable!",
            document.XhDoc);

          guard.RecordInformation(message);

          throw new DmsBusinessException(message);
        }
      }
    }

    /// <summary>
    /// checks whether the document is accessible ELO-wise i.e via document fully qualified path
    /// </summary>
    /// <param name="document">document extracted from the archiv index</param>
    private void GuardPurgeProcess(IDmsDocument document)
    {
      // Asks the handler whether the document can be reached. A false answer stops the purge
      // before any delete and is reported with the document's GUID.
      if (!this.DocumentHandler.CheckDocumentIsAccessible(document))
      {
        throw new DmsBusinessException("document with GUID " + document.UniqueDocId + " NOT accessible!");
      }
    }

    /// <summary>
    /// Refuses to recycle an e-mail while an archive document in its mail group carries the same
    /// SYSELMID. Contexts other than I_EMAIL (any case) return at once. E-mails without
    /// MAIL_GROUP_ID and groups with no dependencies also pass. Only a match throws, with ErrorCode
    /// 135, IsRootCause set and the e-mail's GUID in AdditionalData.
    /// </summary>
    private void GuardEmailLinks(IDmsDocument document, string documentContext)
    {
      if(!string.Equals(documentContext, "I_EMAIL", StringComparison.OrdinalIgnoreCase)) return;

      // invariant: if document is an email with sys-elm-id: we MUST NOT delete if there is a ARCHIV document...
      // however: if it doesn't exist => dlete is possible...
      // however:  however: if the document is the one to delete deleeting shall proceed...
      if (document == null)
      {
        throw new ArgumentNullException("document", "NO document given (<NULL>)");
      }

      // check if document is correctly mailed (has mail-group)
      var mailGroupId = document.Properties.GetPropertyValue("MAIL_GROUP_ID");
      // An e-mail with no mail group has nothing to look up, so the check ends here and recycling
      // goes ahead.
      if(string.IsNullOrEmpty(mailGroupId)) return;

      // check if mail-group refers to this document (e.g. mail-group has a link to this document)
      var dataModelAccess = this.GetDocumentAccessForContext("I_ARCHIV");
      if (dataModelAccess == null)
      {
        return;
      }

      // Dependencies are always read through the I_ARCHIV accessor, whatever the e-mail's own
      // context. ToList runs the query once, so the count test and the loop see the same rows.
      var mailedDocs = dataModelAccess.AsMailExtendedAccess().ReadMailDependencies().ByMailId(mailGroupId).ToList();

      // mail-group has no links => document can be deleted, as no ARCHIV-Document is affected
      if (mailedDocs.Count == 0) return;

      // there are links => check sys-elm-id..
      var mysysElmId = document.Properties.GetPropertyValue("SYSELMID");
      // These stay false and empty unless the loop finds a matching SYSELMID.
      var archiveDocIsLinked = false;
      var docNrArchive = string.Empty;

      string uniqueKeyColumNameArchive;
      // The archive document-number column is looked up once, before the loop. If there is no
      // I_ARCHIV entry the column name stays null.
      UniqueNumberColumnForContext.TryGetValue("I_ARCHIV", out uniqueKeyColumNameArchive);

      foreach (var archivedDocument in mailedDocs)
      {
        var otherSysElmId = this.DocumentHandler.AsExtended().GetDocumentPropertByNameSecurelink(archivedDocument.XhDoc, "SYSELMID");
        // SYSELMID is compared case-insensitively, and the loop stops at the first match after
        // reading that archive document's number for the message. string.Equals treats two null
        // values as equal, so if both reads return null it counts as a match.
        if (string.Equals(mysysElmId, otherSysElmId, StringComparison.OrdinalIgnoreCase))
        {
          docNrArchive = this.DocumentHandler.AsExtended().GetDocumentPropertByNameSecurelink(archivedDocument.XhDoc, uniqueKeyColumNameArchive);
          archiveDocIsLinked = true;
          break;
        }
      }

      if (archiveDocIsLinked)
      {
        // The message carries the linked document number, e.g. '(Dok.-Nr. 123)', telling the user
        // which archive entry must be deleted first.
        var ex = new DmsBusinessException("Die E-Mail kann nicht in den Papierkorb verschoben werden, da im Dokumentenarchiv eine Verknüpfung auf diese Mail vorhanden ist.\nLöschen Sie zunächst das verknüpfte Dokument (Dok.-Nr. " + docNrArchive + ") in der Mandantenakte.");
        ex.AdditionalData = document.UniqueDocId;
        ex.ErrorCode = 135;
        ex.IsRootCause = true;
        throw ex;
      }
    }

    /// <summary>
    /// Guards a document identified by GUID / UNIQUE_DOK_ID (must NOT be null and must have a valid GUID)
    /// </summary>
    /// <param name="document">
    /// document to guard
    /// </param>
    private void GuardUniqueDocumentIdentification(IDmsDocument document)
    {
      if (document == null)
      {
        throw new System.ArgumentNullException("document", "NO document given (<null>)");
      }

      // Only XhDoc is checked here: a null or empty XhDoc fails, and UniqueDocId is not examined
      // at all.
      if (string.IsNullOrEmpty(document.XhDoc))
      {
        throw new DmsBusinessException("NO valid XHDOC");
      }
    }

    /// <summary>
    /// NON-PUBLIC / private
    /// Queries a document from the essential SQL-Index-Table asi by it's XH_DOC
    /// </summary>
    /// <param name="documentContext">
    /// document-context, e.g. I_ARCHIV
    /// </param>
    /// <param name="xhDoc">
    /// DOK_ID => right-ush => left-black-filled
    /// </param>
    /// <returns>
    /// document-instance by <paramref name="xhDoc">DOK_ID (xhDoc)</paramref> and <paramref name="documentContext">document-context (DOK_CTXT)</paramref>
    /// or null if nothing found...
    /// </returns>
    private IDmsDocument GetDocumentFromIndexTableForContextByXhDoc(string documentContext, string xhDoc)
    {
      if (string.IsNullOrEmpty(documentContext))
      {
        throw new System.ArgumentNullException("documentContext", "NO document-context given!");
      }

      if (string.IsNullOrEmpty(xhDoc))
      {
        throw new System.ArgumentNullException("xhDoc", "NO XHDOC (= key) given!");
      }

      IDmsDocument document;
      // Fetched outside the try, so a missing accessor surfaces as GetDocumentAccessForContext's
      // own DmsBusinessException rather than 'ReadSingle failed'.
      var dataModelAccess = this.GetDocumentAccessForContext(documentContext);
      try
      {
        // Only rows with SysIndexState below 65000 match. Recycled rows and interrupted-delete
        // rows are therefore invisible to the normal getters. A null result is returned as is.
        document = dataModelAccess.ReadSingle(doc => doc.XhDoc == xhDoc && doc.SysIndexState < 65000);
      }
      catch (Exception ex)
      {
        DmsRecorder.RecordError(OpCodes.DocumentPersistenceServiceModule.GetDocumentFromIndexTableForContextByXhDoc, ex);
        throw new DmsBusinessException("ReadSingle (XHDOC) failed!", ex);
      }
      return document;
    }

    /// <summary>
    /// NON-PUBLIC / private
    /// Queries a document from the essential SQL-Index-Table asi by it's ??? (UNIQUE_DOK_ID)
    /// </summary>
    /// <param name="documentContext">
    /// document-context, e.g. I_ARCHIV
    /// </param>
    /// <param name="uniqueDocId">
    /// char-id / DOK_ID2 (GUID) => right-ush => left-black-filled
    /// </param>
    /// <returns>
    /// IDmsDocument-instance or null
    /// </returns>
    private IDmsDocument GetDocumentFromIndexTableForContextByUniqueDocId(string documentContext, string uniqueDocId)
    {
      if (string.IsNullOrEmpty(documentContext))
      {
        throw new System.ArgumentNullException("documentContext", "NO document-context given!");
      }

      if (string.IsNullOrEmpty(uniqueDocId))
      {
        throw new System.ArgumentNullException("uniqueDocId", "NO unique-doc-id (= key) given!");
      }

      IDmsDocument document;
      var dataModelAccess = this.GetDocumentAccessForContext(documentContext);
      try
      {
        // Same live-row filter as the XhDoc lookup, applied to UniqueDocId.
        document = dataModelAccess.ReadSingle(doc => doc.UniqueDocId == uniqueDocId && doc.SysIndexState < 65000);
      }
      catch (Exception ex)
      {
        DmsRecorder.RecordError(OpCodes.DocumentPersistenceServiceModule.GetDocumentFromIndexTableForContextByUniqueDocId, ex);
        throw new DmsBusinessException("ReadSingle (UNIQUE_DOK_ID) failed!", ex);
      }
      return document;
    }

    /// <summary>
    /// NON-PUBLIC / private
    /// Queries a document from the essential SQL-Index-Table asi by it's ??? (UNIQUE_DOK_ID)
    /// </summary>
    /// <param name="documentContext">
    /// document-context, e.g. I_ARCHIV
    /// </param>
    /// <param name="uniqueDocId">
    /// char-id / DOK_ID2 (GUID) => right-ush => left-black-filled
    /// </param>
    /// <returns>
    /// IDmsDocument-instance or null
    /// </returns>
    private IDmsDocument GetDeletedDocumentFromIndexTableForContextByUniqueDocId(string documentContext, string uniqueDocId)
    {
      if (string.IsNullOrEmpty(documentContext))
      {
        throw new System.ArgumentNullException("documentContext", "NO document-context given!");
      }

      if (string.IsNullOrEmpty(uniqueDocId))
      {
        throw new System.ArgumentNullException("uniqueDocId", "NO unique-doc-id (= key) given!");
      }

      IDmsDocument document;

      var dataModelAccess = this.GetDocumentAccessForContext(documentContext);
      try
      {
        // The inverse filter: only SysIndexState above 65000 matches, e.g. 65002 or 65663. A row
        // at exactly 65000 satisfies neither this filter nor the live lookups.
        document = dataModelAccess.ReadSingle(doc => doc.UniqueDocId == uniqueDocId && doc.SysIndexState > 65000);
      }
      catch (Exception ex)
      {
        DmsRecorder.RecordError(OpCodes.DocumentPersistenceServiceModule.GetDeletedDocumentFromIndexTableForContextByUniqueDocId, ex);
        throw new DmsBusinessException("ReadSingle (UNIQUE_DOK_ID) failed!", ex);
      }
      return document;
    }

    /// <summary>
    /// NON-PUBLIC / private
    /// Queries a document from the essential SQL-Index-Table asi by it's ??? (XX_SYS_ID)
    /// </summary>
    /// <param name="documentContext">
    /// document-context, e.g. I_ARCHIV
    /// </param>
    /// <param name="xxSysId">
    /// int-id / DOK_ID2
    /// </param>
    /// <returns>
    /// IDmsDocument-instance or null
    /// </returns>
    private IDmsDocument GetDocumentFromIndexTableForContextByXxSysId(string documentContext, int xxSysId)
    {
      if (string.IsNullOrEmpty(documentContext))
      {
        throw new System.ArgumentNullException("documentContext", "NO document-context given!");
      }

      IDmsDocument document;
      var dataModelAccess = this.GetDocumentAccessForContext(documentContext);
      try
      {
        // Live-row filter on XxSysId. Any int, including 0, is compared as given.
        document = dataModelAccess.ReadSingle(doc => doc.XxSysId == xxSysId && doc.SysIndexState < 65000);
      }
      catch (Exception ex)
      {
        DmsRecorder.RecordError(OpCodes.DocumentPersistenceServiceModule.GetDocumentFromIndexTableForContextByXxSysId, ex);
        throw new DmsBusinessException("ReadSingle (XXSYSID) failed!", ex);
      }
      return document;
    }

    /// <summary>
    /// NON-PUBLIC / private
    /// Queries a document from the essential SQL-Index-Table asi by it's ??? (SYS_ROW_ID)
    /// </summary>
    /// <param name="documentContext">
    /// document-context, e.g. I_ARCHIV
    /// </param>
    /// <param name="sysRowId">
    /// ECM/DBMS-Row-ID => right-ush => left-black-filled
    /// </param>
    /// <returns>
    /// IDmsDocument-instance or null
    /// </returns>
    private IDmsDocument GetDocumentFromIndexTableForContextBySysRowId(string documentContext, string sysRowId)
    {
      if (string.IsNullOrEmpty(documentContext))
      {
        throw new System.ArgumentNullException("documentContext", "NO document-context given!");
      }

      if (string.IsNullOrEmpty(sysRowId))
      {
        throw new System.ArgumentNullException("sysRowId", "NO sysrowid (= key) given!");
      }

      IDmsDocument document;

      var dataModelAccess = this.GetDocumentAccessForContext(documentContext);
      try
      {
        // Live-row filter on SysRowId, with the same below-65000 rule as the other getters.
        document = dataModelAccess.ReadSingle(doc => doc.SysRowId == sysRowId && doc.SysIndexState < 65000);
      }
      catch (Exception ex)
      {
        DmsRecorder.RecordError(OpCodes.DocumentPersistenceServiceModule.GetDocumentFromIndexTableForContextBySysRowId, ex);
        throw new DmsBusinessException("ReadSingle (SYSROWID) failed!", ex);
      }
      return document;
    }

    /// <summary>
    /// NON-PUBLIC / private / single (re-)source for retrieving document-data-model-accessors
    /// </summary>
    /// <param name="documentContext">
    /// document-context, e.g. I_ARCHIV
    /// </param>
    /// <returns>
    /// document-data-model-accessor
    /// </returns>
    private IDmsDataModelAccess<IDmsDocument> GetDocumentAccessForContext(string documentContext)
    {
      // Every accessor request passes through here. Each context builds its data-model accessor
      // once and reuses it for later reads, updates and deletes.
      if (string.IsNullOrEmpty(documentContext))
      {
        throw new System.ArgumentNullException("documentContext", "NO document-context given!");
      }
      IDmsDataModelAccess<IDmsDocument> dataModelAccess;
      if (!this.DocumentDataAccessServices.ContainsKey(documentContext))
      {
        // The accessor comes from the work item's data-model access service. Its single
        // 'CtxtDocument' parameter carries the context.
        dataModelAccess =
          this.WorkItem.Services.Get<IDmsDataModelAccessService>().AsDataModelAccess<IDmsDocument>(
            new Dictionary<string, string>
            {
              {"CtxtDocument", documentContext}
            });
        // Only non-null accessors are cached. A null one is recorded and turned into
        // DmsBusinessException, so callers never receive null from this method.
        if (dataModelAccess != null)
        {
          this.DocumentDataAccessServices[documentContext] = dataModelAccess;
        }
        else
        {
          var message =
            string.Format(
              CultureInfo.CurrentCulture, "could NOT get document-data-access for context '{0}'!", documentContext);
          DmsRecorder.RecordError(OpCodes.DocumentPersistenceServiceModule.GetDocumentAccessForContext, message);
          throw new DmsBusinessException(message);
        }
      }
      else
      {
        dataModelAccess = this.DocumentDataAccessServices[documentContext];
      }
      return dataModelAccess;
    }

    #endregion
  }
}
