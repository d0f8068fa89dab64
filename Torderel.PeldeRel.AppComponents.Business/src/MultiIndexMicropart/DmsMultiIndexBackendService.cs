/*
 * Writes one set of index values to many archive documents in a batch. ExecuteMultiIndexing opens
 * the protocol log, hands the work to Execute and always closes the protocol again; it lets
 * cancellation, system exceptions and business exceptions through unchanged and wraps anything
 * else. Execute takes the document ids and the archive name from the RequestData of the
 * multi-index state handler and turns the supplied fields into a physical-name/value dictionary.
 * For each id it reads the number and description from a read-only copy, writes the values to a
 * modifiable copy, saves it and closes it. A failure on one document becomes an error entry and
 * does not stop the batch; only system exceptions and cancellation end the run.
 */
namespace Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using Torderel.Framework.PlugInModel;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interfaces.Services;
    using notUsingRefactoredInterface = Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using Torderel.PeldeRel.AppComponents.Business.Microparts;
    using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;
    using Torderel.PeldeRel.AppComponents.PrivateInterface;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts;
    using notUsingSaperion = Torderel.PeldeRel.Shared.Saperion;
    using notUsingInterfaceSaperion = Torderel.PeldeRel.Shared.Saperion.Data;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.MultiIndexDialog;

    /// <summary>
    /// The DmsMultiIndexBackendService class provides the business-logic/functionality
    /// in handling the massenindexierung (multi-entry) of values to dms documents.
    /// </summary>
    [Service(typeof(IDmsMultiIndexBackendService))]
    public sealed class DmsMultiIndexBackendService : DmsBaseMicropartService, IDmsMultiIndexBackendService
    {
        #region [Private Fields]

        /// <summary>
        /// The backing-field of the <see cref="IDmsDocumentPersistenceService"/> microparts service.
        /// </summary>
        private IDmsDocumentPersistenceService _documentPersistenceService;

        /// <summary>
        /// The backing field of the <see cref="IDmsMultiIndexStateHandler"/> microparts service.
        /// </summary>
        private IDmsMultiIndexStateHandler _dmsMultiIndexStateHandler;

        /// <summary>
        /// The backing field of the <see cref="notUsingInterfaceSaperion.IDmsDocumentHelper"/> microparts service.
        /// </summary>
        private notUsingInterfaceSaperion.IDmsDocumentHelper _dmsDocumentHelper;

        /// <summary>
        /// The backing field of the <see cref="DmsMultiIndexErrorHelper"/>.
        /// </summary>
        private DmsMultiIndexErrorHelper _dmsErrorHelper;

        #endregion [Private Fields]

        #region [Private Properties]

        /// <summary>
        /// Gets the IDmsDocumentPersistenceService microparts service.
        /// </summary>
        /// <value>The document persistence service.</value>
        private IDmsDocumentPersistenceService DmsDocumentPersistenceService
        {
            get
            {
                // Resolved from the WorkItem services on first use and cached. If the lookup
                // returns null, nothing is cached and the next access tries again.
                return this._documentPersistenceService ?? (this._documentPersistenceService = this.WorkItem.Services.Get<IDmsDocumentPersistenceService>());
            }
        }

        /// <summary>
        /// Gets the microparts dms state handler.
        /// </summary>
        /// <value>
        /// The dms state handler.
        /// </value>
        private IDmsMultiIndexStateHandler DmsMultiIndexStateHandler
        {
            get
            {
                // Resolved and cached the same way as the persistence service. Its RequestData is
                // read by both GetDocumentIdListFromState and Execute.
                return this._dmsMultiIndexStateHandler ?? (this._dmsMultiIndexStateHandler = this.WorkItem.Services.Get<IDmsMultiIndexStateHandler>());
            }
        }

        /// <summary>
        /// Gets the GetDmsDocumentHelper instance of type IDmsDocumentHelper.
        /// </summary>
        /// <value>The GetDmsDocumentHelper instance of type IDmsDocumentHelper.</value>
        private notUsingInterfaceSaperion.IDmsDocumentHelper DmsDocumentHelper
        {
            get
            {
                // Resolved from the static DmsServiceProvider and not from the WorkItem.
                // ReadSelectedDocuments checks it for null before using it.
                return this._dmsDocumentHelper ?? (this._dmsDocumentHelper = DmsServiceProvider.GetService<notUsingInterfaceSaperion.IDmsDocumentHelper>());
            }
        }

        /// <summary>
        /// Gets the microparts dms error helper.
        /// </summary>
        /// <value>
        /// The dms error helper.
        /// </value>
        private DmsMultiIndexErrorHelper DmsErrorHelper
        {
            get
            {
                // Created directly with this instance's WorkItem on first use rather than looked
                // up, and then kept for the life of this service.
                return this._dmsErrorHelper ?? (this._dmsErrorHelper = new DmsMultiIndexErrorHelper(this.WorkItem));
            }
        }

        #endregion [Private Properties]

        #region [Public Methods]

        #region IDmsMultiIndexBackendService Members

        /// <summary>
        /// Replaced empty virtual publisher method inherited from DmsBaseMicropartsService.
        /// </summary>
        public void Initialize()
        {
            /* No implementation required */
        }

        /// <summary>
        /// Executes the multi-indexing.
        /// </summary>
        /// <param name="indexFields">The index fields array.</param>
        /// <param name="progress">Object in order to report back progress to the user.</param>
        /// <param name="cancellationToken">The cancellation token in order to cancel this operation.</param>
        /// <returns> An array of Document objects.
        /// If an unexpected error occurred, the returned array may be empty.
        /// </returns>
        /// <exception cref="DmsAppComponentsBusinessException">Thrown if a specific dms-business related error occurrs.</exception>
        public IReadOnlyCollection<MultiIndexResultDocument> ExecuteMultiIndexing(IReadOnlyCollection<MultiIndexValueField> indexFields, IProgress<int> progress, CancellationToken cancellationToken)
        {
            try
            {
                // The protocol must be open before Execute writes to it. The finally block below
                // closes it whichever way Execute ends.
                DmsProtocol.InitializeProtocol("PELDEREL Classic Massenindexierung", "7.0E", "K0005198", null);
                return this.Execute(indexFields, progress, cancellationToken);
            }
            catch (OperationCanceledException ex)
            {
                /* CancellationToken has requested a cancellation */
                DmsProtocol.WriteLine(ex.Message);
                // The rethrow keeps the original cancellation exception, including the
                // NumberOfDocuments entry that Execute put in its Data.
                throw;
            }
            catch (Exception ex)
            {
                // System exceptions go to the caller unchanged.
                if (DmsExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }

                // An exception that is already a business exception is passed on as it is, so it
                // is not wrapped a second time.
                if (DmsExceptionHelper.IsOfType<DmsAppComponentsBusinessException>(ex))
                {
                    throw;
                }
                else
                {
                    // Any other exception is wrapped in a business exception, with the original
                    // kept as the inner exception.
                    throw new DmsAppComponentsBusinessException("ERROR in ExecuteMultiIndexing", ex);
                }
            }
            finally
            {
                // Runs after success, cancellation and error alike, so the protocol opened above
                // is always closed.
                DmsProtocol.TerminateProtocol();
            }
        }

        /// <summary>
        /// Replaced empty virtual reset method inherited from DmsBaseMicropartsSerivce.
        /// </summary>
        public void Reset()
        {
            /* No implementation required */
        }

        #endregion IDmsMultiIndexBackendService Members

        #endregion [Public Methods]

        #region [Private Methods]

        /// <summary>
        /// Executes the dms-batch multi-indexing.
        /// </summary>
        /// <param name="indexFields">The index fields array.</param>
        /// <param name="progress">Object in order to report back progress to the user.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>An array of Document objects.</returns>
        private IReadOnlyCollection<MultiIndexResultDocument> Execute(IReadOnlyCollection<MultiIndexValueField> indexFields, IProgress<int> progress, CancellationToken cancellationToken)
        {
            // Collects only the documents that failed or were skipped. Documents saved
            // successfully are never added, so a run where everything succeeds returns an empty
            // collection.
            IList<MultiIndexResultDocument> resultFiles = new List<MultiIndexResultDocument>();

            DmsProtocol.WriteLine("Vorbereitung der Massenindexierung");
            DmsProtocol.WriteLine("----------------------------------");

            using (IRecorderScope rScope = DmsRecorder.RecordScope(Reasons.FunctionalFlow, MultiIndexDialogModule.Execute, null))
            {
                // The id list is empty when RequestData is null, but in that case the check below
                // throws before the loop starts.
                IList<string> docIds = this.GetDocumentIdListFromState();
                // The values are built once, before the loop, so every document receives the same
                // values. If a field fails to format, the run ends before any document has been
                // touched.
                IDictionary<string, string> docValues = this.FormatIndexFieldValuesByType(indexFields);

                /* retrieving the request object and the archive context for determining the document number value */
                string docArchiveContext = string.Empty;
                if (this.DmsMultiIndexStateHandler.RequestData != null)
                {
                    rScope.RecordInformation("State found, getting archive-context");
                    docArchiveContext = this.DmsMultiIndexStateHandler.RequestData.ArchiveName;
                    rScope.RecordInformation("archive context found: {0}", docArchiveContext);
                }

                // A missing RequestData or an empty archive name ends the run with a business
                // exception, which ExecuteMultiIndexing passes on unchanged.
                if ((this.DmsMultiIndexStateHandler.RequestData == null) || string.IsNullOrEmpty(docArchiveContext))
                {
                    DmsRecorder.RecordError(MultiIndexDialogModule.Execute, "RequestData Property is null or archive-context is not set - Exiting");
                    throw new DmsAppComponentsBusinessException("RequestData-Property ir archive-Context is not set!");
                }

                // For the archive "I_BELEG" the properties read are BELEG_NR and BUCHUNGSTEXT; any
                // other archive uses DOKU_NR and BETREFF. These values are used only for the log
                // and for the error entries.
                string archiveSearchField = docArchiveContext == "I_BELEG" ? "BELEG_NR" : "DOKU_NR";
                string archiveSearchText = docArchiveContext == "I_BELEG" ? "BUCHUNGSTEXT" : "BETREFF";

                rScope.RecordInformation("Name of the document number property is set to {0}", archiveSearchField);

                DmsProtocol.WriteLine("Vorbereitung der Massenindexierung abgeschlossen");
                DmsProtocol.WriteLine("------------------------------------------------");

                DmsProtocol.WriteLine("Beginn der Stapelverarbeitung");
                DmsProtocol.WriteLine("-----------------------------");
                // Counts processed documents for progress reporting and for the cancellation
                // message.
                int docCounter = 0;
                foreach (string xhdoc in docIds)
                {
                    /* Check for cancellation by the user */
                    if (cancellationToken.IsCancellationRequested)
                    {
                        string message = string.Format(System.Globalization.CultureInfo.CurrentCulture, "ABBRUCH durch den Benutzer nach {0} Dokumenten.", docCounter);
                        DmsProtocol.WriteLine(message);

                        // The count is also put in the exception's Data under NumberOfDocuments,
                        // as a string formatted in the current culture, so callers can read it
                        // without parsing the message.
                        throw new OperationCanceledException(message, cancellationToken)
                        {
                            Data =
                            {
                                { "NumberOfDocuments", docCounter.ToString(CultureInfo.CurrentCulture) }
                            }
                        };
                    }

                    rScope.RecordInformation("Entering loop for document with XHDOC: {0}", xhdoc);
                    // These locals are reset for every document, so an error entry never carries
                    // the number, description or error text of the previous document.
                    bool valuesSetSuccessful = false;
                    string currentDocNumber = string.Empty;
                    string currentDocDescription = string.Empty;
                    string currentErrorDesc = string.Empty;
                    string currentErrorHint = string.Empty;
                    Exception currentException = null;

                    try
                    {
                        // An empty id is skipped without opening anything. valuesSetSuccessful
                        // stays false, so the id still produces an error entry with an empty
                        // document number.
                        if (!string.IsNullOrEmpty(xhdoc))
                        {
                            rScope.RecordInformation("Trying to open document");

                            // The read-only copy is used only to read the number and description,
                            // and it is disposed before the modifiable copy is opened. If opening
                            // fails, the outer catch reports the document with whatever values
                            // were read up to that point, which may be empty.
                            using (notUsingRefactoredInterface.IDmsDocument dmsDoc = DmsDocumentPersistenceService.GetReadonlyDocumentByXhDoc(xhdoc, docArchiveContext))
                            {
                                currentDocNumber = dmsDoc.Properties.GetPropertyValue(archiveSearchField);
                                currentDocDescription = dmsDoc.Properties.GetPropertyValue(archiveSearchText);
                            }

                            using (notUsingRefactoredInterface.IDmsDocument dmsDocEdit = DmsDocumentPersistenceService.GetModifiableDocumentByXhDoc(xhdoc, docArchiveContext))
                            {
                                DmsProtocol.WriteLine($"Dokument mit Dokumentennummer: '{currentDocNumber}' wird bearbeitet");
                                rScope.RecordInformation("SUCCESS! Loading document with Document-Number: {0}", currentDocNumber);

                                // Returns false when there were no values to set. If setting a
                                // value fails, it throws, and that exception goes to the outer
                                // per-document catch rather than to the catch below.
                                valuesSetSuccessful = this.SetValuesForDocument(dmsDocEdit, docValues);

                                try
                                {
                                    // The document is saved only after at least one value was set.
                                    // With no values it is not saved and is reported as failed.
                                    if (valuesSetSuccessful)
                                    {
                                        DmsProtocol.WriteLine("Setzen des Revisionskommentars");
                                        // The revision comment is set before saving, so the saved
                                        // revision carries the marker of the bulk change.
                                        dmsDocEdit.Properties.SetPropertyValue("SvRevComment", "Massenindexierung durchgeführt!");

                                        DmsProtocol.WriteLine("Speichern des geänderten Dokuments");
                                        DmsDocumentPersistenceService.SaveModifiedDocument(dmsDocEdit);

                                        DmsProtocol.WriteLine("Speichern erfolgreich");
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // System exceptions end the whole batch rather than being
                                    // recorded against this document.
                                    if (DmsExceptionHelper.IsSystemException(ex))
                                    {
                                        throw;
                                    }

                                    // Marks the document as failed, so an error entry is created
                                    // for it after the using block.
                                    valuesSetSuccessful = false;

                                    // Walks to the innermost exception, so that a business
                                    // exception wrapping a save error is reported by the save
                                    // error itself.
                                    while (ex.InnerException != null)
                                    {
                                        ex = ex.InnerException;
                                    }

                                    // The error helper fills the description and the hint from the
                                    // root exception.
                                    this.DmsErrorHelper.GetErrorInformationFromException(ex, out currentErrorDesc, out currentErrorHint);
                                    DmsProtocol.WriteLine($"Ein Fehler ist aufgetreten beim Bearbeiten des Dokuments: {currentDocNumber}");
                                    DmsProtocol.WriteLine($"Error-Message: {currentErrorDesc}");
                                    DmsRecorder.RecordError(MultiIndexDialogModule.Execute, "ERROR! Saving the modifiable document!");

                                    // Keeps the root exception as LastException of the error
                                    // entry.
                                    currentException = ex;
                                }
                                finally
                                {
                                    rScope.RecordInformation("Closing document");
                                    DmsProtocol.WriteLine("Dokument wird geschlossen");
                                    DmsProtocol.WriteLine("Ende");
                                    DmsProtocol.WriteLine(string.Empty);
                                    // Closes the modifiable document in finally, after a
                                    // successful save and after a failed one alike, before the
                                    // using block disposes it.
                                    DmsDocumentPersistenceService.CloseModifiableDocument(dmsDocEdit);
                                }
                            }
                        }
                        else
                        {
                            rScope.RecordInformation("Found empty string as XHDOC - going for next");
                        }

                        // This is false when the values were not set, when saving failed, or when
                        // the id was empty.
                        if (!valuesSetSuccessful)
                        {
                            var documentResult = new MultiIndexResultDocument()
                            {
                                DocumentNumber = currentDocNumber,
                                DocumentDescription = currentDocDescription,
                                ErrorDescription = currentErrorDesc,
                                ErrorHint = currentErrorHint,
                                ActionResult = DmsActionResult.Error,
                                LastException = currentException
                            };

                            DmsProtocol.WriteLine($"Ändern des Dokuments mit der Nummer: {currentDocNumber} NICHT erfolgreich");
                            resultFiles.Add(documentResult);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches failures while opening either copy or while setting values.
                        // System exceptions still end the batch.
                        if (DmsExceptionHelper.IsSystemException(ex))
                        {
                            throw;
                        }

                        // The error is recorded before unwrapping, so the recorder gets the full
                        // exception chain.
                        DmsRecorder.RecordError(MultiIndexDialogModule.Execute, ex);
                        while (ex.InnerException != null)
                        {
                            ex = ex.InnerException;
                        }

                        // This overwrites the error text; the document number and description keep
                        // the values read before the failure.
                        this.DmsErrorHelper.GetErrorInformationFromException(ex, out currentErrorDesc, out currentErrorHint);

                        // LastException here is the innermost exception, the same kind of value
                        // the save-failure path stores.
                        var documentResult = new MultiIndexResultDocument()
                        {
                            DocumentNumber = currentDocNumber,
                            DocumentDescription = currentDocDescription,
                            ErrorDescription = currentErrorDesc,
                            ErrorHint = currentErrorHint,
                            ActionResult = DmsActionResult.Error,
                            LastException = ex
                        };

                        DmsProtocol.WriteLine($"Error-Message: {ex.Message}");
                        resultFiles.Add(documentResult);
                    }

                    /* Report progress after each document searched */
                    if (progress != null)
                    {
                        // The counter moves forward only when a progress sink was passed in. It
                        // counts failed and skipped documents too, so three ids report 1, 2 and 3.
                        ++docCounter;
                        progress.Report(docCounter);
                    }
                }

                // The value recorded for the scope is the number of failed documents, not the
                // number processed.
                rScope.SetScopeReturnValue(resultFiles.Count.ToString(CultureInfo.CurrentCulture));
            } /* DmsRecorder Method Tracing */

            // List<T> implements IReadOnlyCollection<T>, so the cast only changes the type the
            // caller sees.
            return (IReadOnlyCollection<MultiIndexResultDocument>)resultFiles;
        }

        /// <summary>
        /// Sets the pre-determined values for the passed document instance.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="formattedValues">The index field values to write.</param>
        /// <returns>
        ///         <c>true</c> if all formatted values were set successfully; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="DmsAppComponentsBusinessException">Thrown if a specific dms-business related error occurrs.</exception>
        private bool SetValuesForDocument(notUsingRefactoredInterface.IDmsDocument document, IDictionary<string, string> formattedValues)
        {
            // Starts false and turns true after the first value is set. With an empty dictionary
            // it stays false. Because any failure throws, a true result means every value was set.
            bool valuesSuccessfullySet = false;

            DmsProtocol.WriteLine("Vorbereitete Werte werden am Dokument gesetzt");

            foreach (KeyValuePair<string, string> fieldAndValue in formattedValues)
            {
                try
                {
                    document.Properties.SetPropertyValue(fieldAndValue.Key, fieldAndValue.Value);
                    valuesSuccessfullySet = true;
                }
                catch (Exception ex)
                {
                    // The error is recorded before the system-exception check, so system
                    // exceptions are logged as well.
                    DmsRecorder.RecordError(MultiIndexDialogModule.SetValuesForDocument, ex);
                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }

                    // Wrapping ends the loop, so the fields after the failing one are not set on
                    // this document.
                    throw new DmsAppComponentsBusinessException("ERROR in SetValuesForDocument", ex);
                }
            }

            DmsProtocol.WriteLine($"Setzen der Werte erfolgreich beendet? - {(valuesSuccessfullySet ? "JA" : "NEIN")}");

            return valuesSuccessfullySet;
        }

        /// <summary>
        /// Formats the ProgniWinModul.DocumentIndexField values according to the ValueType by
        /// conversion into a dictionary value of physicalName and value as string.
        /// </summary>
        /// <param name="indexFields">The index fields array.</param>
        /// <returns>
        /// A collection of index field values in the form of physicalName/value as string.
        /// </returns>
        /// <exception cref="DmsAppComponentsBusinessException">Thrown if a specific dms-business related error occurrs.</exception>
        private IDictionary<string, string> FormatIndexFieldValuesByType(IReadOnlyCollection<MultiIndexValueField> indexFields)
        {
            // Keyed by PhysicalName, so each physical field can carry only one value.
            IDictionary<string, string> convertedFields = new Dictionary<string, string>();

            using (IRecorderScope rScope = DmsRecorder.RecordScope(Reasons.FunctionalFlow, MultiIndexDialogModule.FormatIndexFieldValuesByType, null))
            {
                rScope.RecordInformation("starting to loop over the properies to convert");
                foreach (MultiIndexValueField field in indexFields)
                {
                    try
                    {
                        /* assign the field value as string - even if the field has a different originalValueType */
                        string convertedValue = field.GetCurrentValue();
                        // A second field with the same PhysicalName makes Add throw. The catch
                        // below then ends the run before any document is changed.
                        convertedFields.Add(field.PhysicalName, convertedValue);
                    }
                    catch (Exception ex)
                    {
                        {
                            DmsRecorder.RecordError(MultiIndexDialogModule.FormatIndexFieldValuesByType, ex);
                            if (DmsExceptionHelper.IsSystemException(ex))
                            {
                                throw;
                            }

                            throw new DmsAppComponentsBusinessException("ERROR in FormatIndexFieldValuesByType", ex);
                        }
                    }
                }

                rScope.RecordInformation("Finished to format values");
                // The value recorded for the scope is the number of fields converted.
                rScope.SetScopeReturnValue(convertedFields.Count.ToString(CultureInfo.CurrentCulture));
            }

            return convertedFields;
        }

        /// <summary>
        /// Retrieves the list of selected document-ids from the <see cref="DmsMultiIndexStateHandler"/>.
        /// </summary>
        /// <returns>List of HexUIDs that represent the selected documents that are to be indexed.</returns>
        private IList<string> GetDocumentIdListFromState()
        {
            // Stays empty when RequestData is null.
            IList<string> docIds = new List<string>();
            var requestData = this.DmsMultiIndexStateHandler.RequestData;

            if (requestData != null)
            {
                // This check and the one below are exact opposites, so exactly one of the two
                // readers runs.
                if (requestData.UseOnlySelected)
                {
                    DmsProtocol.WriteLine($"Die ausgewählten {requestData.SelectedDocumentsCount} Dokumente der Ergebnisliste werden massenindexiert!");
                    // Selected documents come from the id string in RequestData.
                    docIds = this.ReadSelectedDocuments(requestData.SelectedDocuments, requestData.SelectedDocumentsCount);
                }

                if (!requestData.UseOnlySelected)
                {
                    DmsProtocol.WriteLine($"Alle {requestData.AllDocumentsCount} Dokumente der Ergebnisliste werden massenindexiert!");
                    // All documents come from the result-list mask object in RequestData, read
                    // through its cursor.
                    docIds = this.ReadAllDocuments(requestData.Mask, requestData.AllDocumentsCount);
                }
            }

            return docIds;
        }

        /// <summary>
        /// Reads the selected documents of the ResultList.
        /// </summary>
        /// <param name="selectedDocuments">The selected documents contained in the value object as double-byte separated ids.</param>
        /// <param name="documentCount">The number of selected documents in the result list.</param>
        /// <returns>An <see cref="IList{Document}"/> containing the selected documents.</returns>
        private IList<string> ReadSelectedDocuments(string selectedDocuments, int documentCount)
        {
            // ids holds the raw split entries and resultIds the converted ids without duplicates;
            // only resultIds is returned.
            IList<string> ids = new List<string>();
            IList<string> resultIds = new List<string>();

            using (IRecorderScope rScope = DmsRecorder.RecordScope(Reasons.FunctionalFlow, MultiIndexDialogModule.ReadSelectedDocuments, null))
            {
                if (!string.IsNullOrEmpty(selectedDocuments))
                {
                    rScope.RecordInformation("Mask object found - continue");
                    rScope.RecordInformation("Splitting the 'Selected' - Property");
                    // Splits on ';' and on spaces and drops empty entries; for example "A1;
                    // B2;;C3" gives A1, B2 and C3.
                    ids = selectedDocuments.Split(new char[] { ';', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList<string>();
                    rScope.RecordInformation("Splitting resulted in {0} document-ids", ids.Count);

                    // If the helper cannot be resolved, resultIds stays empty, so no document is
                    // indexed and only a warning is recorded.
                    if (this.DmsDocumentHelper != null)
                    {
                        foreach (string id in ids)
                        {
                            string docId = this.DmsDocumentHelper.ConvertFrontendUidToHexUid(id);
                            // Duplicates are removed after conversion, so two frontend ids that
                            // convert to the same hex uid are processed only once.
                            if (!resultIds.Contains(docId))
                            {
                                resultIds.Add(docId);
                            }
                        }
                    }
                    else
                    {
                        DmsRecorder.RecordWarning(Reasons.FunctionalFlow, MultiIndexDialogModule.ReadSelectedDocuments, null, "DmsDocumentHelper could not be instantiated! - EXITING!");
                    }

                    // A mismatch with the expected count is only logged and does not stop the run.
                    if (documentCount != ids.Count)
                    {
                        rScope.RecordInformation("WARNING! There were {0} selected but splitting resulted in {1} ids!", documentCount, ids.Count);
                    }
                }
                else
                {
                    rScope.RecordInformation("ERROR: NO selected documents!");
                }

                // The value recorded for the scope is the raw split count, which can be larger
                // than the number of ids returned.
                rScope.SetScopeReturnValue(ids.Count.ToString(CultureInfo.CurrentCulture));
            }

            return resultIds;
        }

        /// <summary>
        /// Reads all documents of the ResultList.
        /// </summary>
        /// <param name="nativeMaskObject">The native mask object.</param>
        /// <param name="documentCount">The number of documents in the result list.</param>
        /// <returns>An <see cref="IList{Document}"/> containing the documents.</returns>
        private IList<string> ReadAllDocuments(object nativeMaskObject, int documentCount)
        {
            IList<string> ids = new List<string>();

            using (IRecorderScope rScope = DmsRecorder.RecordScope(Reasons.FunctionalFlow, MultiIndexDialogModule.ReadAllDocuments, null))
            {
                // A mask object of any other type leaves the list empty, so nothing is indexed.
                if (nativeMaskObject is notUsingSaperion.IMask)
                {
                    rScope.RecordInformation("Mask object found - continue");
                    notUsingSaperion.IMask nativeMask = (notUsingSaperion.IMask)nativeMaskObject;
                    rScope.RecordInformation("Reading mask-cursor - continue");

                    using (notUsingSaperion.ICursor saperionCursor = nativeMask.Cursor)
                    {
                        rScope.RecordInformation("Selecting first cursor - continue");
                        // The cursor is moved to its first entry before reading, so the reading
                        // always starts at the top of the list.
                        saperionCursor.First();

                        rScope.RecordInformation("iterating over all cursor entries - continue");
                        // Reads exactly documentCount entries, taken from
                        // RequestData.AllDocumentsCount, moving the cursor one step after each.
                        for (int i = 1; i <= documentCount; i++)
                        {
                            // Each cursor document is disposed right after its HexUid has been
                            // read.
                            using (notUsingSaperion.IDocument doc = saperionCursor.Document)
                            {
                                string docId = doc.HexUid;

                                /* ATENTION: Removing all ';' chars and the surrounding spaces from the hexUid string */
                                docId = docId.Replace(";", "").Trim();

                                // Empty and repeated ids are skipped, so the list can be shorter
                                // than documentCount.
                                if (!string.IsNullOrEmpty(docId) && !ids.Contains(docId))
                                {
                                    ids.Add(docId);
                                }
                            }

                            saperionCursor.Next();
                        }
                    }

                    // A shortfall caused by empty or repeated ids is only logged.
                    if (documentCount != ids.Count)
                    {
                        rScope.RecordInformation("WARNING! There were {0} selected but splitting resulted in {1} ids!", documentCount, ids.Count);
                    }
                }

                rScope.SetScopeReturnValue(ids.Count.ToString(CultureInfo.CurrentCulture));
            }

            return ids;
        }

        #endregion [Private Methods]
    }
}
