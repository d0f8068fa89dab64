/*
 * Looks up client records through a FieldExchangeDataProvider connection and pairs each client's
 * identifier with its GUID. AssignGuids opens the connection with index 0 selected, finds each
 * client by its identifier with leading zeros stripped, and copies the stored GUID onto the
 * client. GetGuidIdMappings opens the connection without changing the index and walks every record
 * from first to next, keeping pairs where both values are non-blank. Both share the single
 * fieldExchange field, which Open creates and Close disposes, so Open must run before any
 * GetFirst, GetNext, FindById, GetId or GetGuid call. Failures other than system exceptions are
 * traced and wrapped in DmsDataProviderException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Torderel.PeldeRel.Shared.Base.Data.DataProvider;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.Framework.Diagnostics;
using OpCodes = Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes;

namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
    public sealed class SdvClientIdGuidMappingDataProvider : IClientIdGuidMappingDataProvider, IDisposable
    {
        /// <summary>
        /// Live connection used by every record helper; it is null until Open creates it and null
        /// again after Dispose.
        /// </summary>
        private FieldExchangeDataProvider fieldExchange;
        /// <summary>
        /// Set only by Dispose(true); once set, later Dispose calls do nothing.
        /// </summary>
        private bool disposed;
        
        public void AssignGuids(IEnumerable<IClient> clients) {
            using (DmsRecorder.RecordScope(Reasons.MigrationUserCreation, OpCodes.IdGuidMappingSdvClientModule.AssignGuidsMain, null, Namespace.TraceCategory, this)) {
                try {
                    Guard.ArgumentNotNull(clients, "clients");
                
                    // Turns the input into an array unless it already is one, so counting it and
                    // then looping over it reads the source only once.
                    IEnumerable<IClient> clientList = clients as IClient[] ?? clients.ToArray();
                    int count = clientList.Count();
                    DmsRecorder.RecordInformation(Reasons.MigrationUserCreation, OpCodes.IdGuidMappingSdvClientModule.AssignGuidsMain, Namespace.TraceCategory,
                                                  "clients: Count: {0}", count);
                
                    // An empty input returns before any connection is opened, so nothing needs
                    // closing.
                    if (count == 0) {
                        return;
                    }
                
                    // Passing true selects index 0 so that FindById in AssignGuid searches as
                    // expected.
                    try {
                    Open(true);
                
                    foreach (IClient client in clientList) {
                        // A client without an identifier is logged by its Number and skipped, and
                        // its Guid is left as it was.
                        if (string.IsNullOrEmpty(client.Identifier)) {
                            DmsRecorder.RecordError(Reasons.MigrationUserCreation, OpCodes.IdGuidMappingSdvClientModule.AssignGuidsMain, Namespace.TraceCategory,
                                                    "Invalid client! Client has no Id! Client: {0}", client.Number);
                            continue;
                        }
                
                        AssignGuid(client);
                    }
                    } finally {
                        Close();
                    }
                } catch (DmsDataProviderException) {
                    throw;
                } catch (Exception ex) {
                    DmsRecorder.RecordError(Reasons.DataProvider, OpCodes.IdGuidMappingSdvClientModule.AssignGuidsMain, Namespace.TraceCategory, ex);
                    // System exceptions are rethrown unchanged after logging; all others are
                    // wrapped.
                    if (DmsExceptionHelper.IsSystemException(ex)) {
                        throw;
                    }
                    throw new DmsDataProviderException("Error while assign guids for sdv-clients.", ex);
                }
            }
        }

        /// <summary>
        /// Returns a new list, which is empty if cancellation was requested at any point during the
        /// walk or right after it.
        /// </summary>
        public IEnumerable<IGuidIdMapping> GetGuidIdMappings(CancellationToken cancellationToken) {
            using (DmsRecorder.RecordScope(Reasons.MigrationUserCreation, OpCodes.IdGuidMappingSdvClientModule.GetGuidIdMappings, null, Namespace.TraceCategory, this)) {
                IList<IGuidIdMapping> clientGuidIdMappings = new List<IGuidIdMapping>();
                
                try {
                    // Passing false keeps the connection's current index for a plain first-to-next
                    // iteration.
                    try {
                    Open(false);
                    IGuidIdMapping guidIdMappings = GetFirst();
                    
                    // The loop ends when GetFirst or GetNext returns null, or as soon as
                    // cancellation is requested.
                    while (guidIdMappings != null && !cancellationToken.IsCancellationRequested) {
                        // Records with a blank Id or Guid are dropped, so every returned pair has
                        // both values.
                        if (! String.IsNullOrWhiteSpace(guidIdMappings.Id)
                            && ! String.IsNullOrWhiteSpace(guidIdMappings.Guid)) {
                            clientGuidIdMappings.Add(guidIdMappings);
                        }
                        guidIdMappings = GetNext();
                    }
                    } finally {
                        Close();
                    }
                
                    // On cancellation any partial results are discarded, so the logged count is
                    // always 0 in this branch.
                    if (cancellationToken.IsCancellationRequested) {
                        clientGuidIdMappings = new List<IGuidIdMapping>();
                
                        DmsRecorder.RecordInformation(Reasons.MigrationUserCreation, OpCodes.IdGuidMappingSdvClientModule.GetGuidIdMappings, Namespace.TraceCategory,
                                                  "GetGuidIdMappings canceled. ClientGuidIdMappings Count: {0}", clientGuidIdMappings.Count);
                    } else {
                        DmsRecorder.RecordInformation(Reasons.MigrationUserCreation, OpCodes.IdGuidMappingSdvClientModule.GetGuidIdMappings, Namespace.TraceCategory,
                                                  "ClientGuidIdMappings Count: {0}", clientGuidIdMappings.Count);
                    }
                
                    return clientGuidIdMappings;
                } catch (DmsDataProviderException) {
                    throw;
                } catch (Exception ex) {
                    DmsRecorder.RecordError(Reasons.DataProvider, OpCodes.IdGuidMappingSdvClientModule.GetGuidIdMappings, Namespace.TraceCategory, ex);
                    if (DmsExceptionHelper.IsSystemException(ex)) {
                        throw;
                    }
                    throw new DmsDataProviderException("Error while get guidIdMappings for sdv-clients.", ex);
                }
            }
        }
        
        /// <summary>
        /// Moves to the first record and maps it, or returns null when fieldExchange.GetFirst
        /// returns 4.
        /// </summary>
        private IGuidIdMapping GetFirst() {
            using (DmsRecorder.RecordScope(Reasons.MigrationUserCreation, OpCodes.IdGuidMappingSdvClientModule.GetFirst, null, Namespace.TraceCategory, this)) {
                try {
                    // Count is called on the connection before moving to the first record; its
                    // result is not used.
                    fieldExchange.Count();
                    int ret = fieldExchange.GetFirst();
                    // Any result other than 4 is treated as positioned on a readable record.
                    if (ret != 4) {
                        return CreateGuidIdMappingFromFieldExchange();
                    }
                    return null;
                } catch (DmsDataProviderException) {
                    throw;
                } catch (Exception ex) {
                    DmsRecorder.RecordError(Reasons.DataProvider, OpCodes.IdGuidMappingSdvClientModule.GetFirst, Namespace.TraceCategory, ex);
                    if (DmsExceptionHelper.IsSystemException(ex)) {
                        throw;
                    }
                    throw new DmsDataProviderException("get first.", ex);
                }
            }
        }
        
        /// <summary>
        /// Advances one record and maps it with the same rule as GetFirst: a result of 4 gives
        /// null.
        /// </summary>
        private IGuidIdMapping GetNext() {
            using (DmsRecorder.RecordScope(Reasons.MigrationUserCreation, OpCodes.IdGuidMappingSdvClientModule.GetNext, null, Namespace.TraceCategory, this)) {
                try {
                    int ret = fieldExchange.GetNext();
                    if (ret != 4) {
                        return CreateGuidIdMappingFromFieldExchange();
                    }
                    return null;
                } catch (DmsDataProviderException) {
                    throw;
                } catch (Exception ex) {
                    DmsRecorder.RecordError(Reasons.DataProvider, OpCodes.IdGuidMappingSdvClientModule.GetNext, Namespace.TraceCategory, ex);
                    if (DmsExceptionHelper.IsSystemException(ex)) {
                        throw;
                    }
                    throw new DmsDataProviderException("Get next.", ex);
                }
            }
        }
        
        /// <summary>
        /// Reads the current record only; the Id is passed through DmsDataFormater while the Guid
        /// is kept as read.
        /// </summary>
        private IGuidIdMapping CreateGuidIdMappingFromFieldExchange() {
            GuidIdMapping guidIdMapping = new GuidIdMapping();
            ((IGuidIdMapping)guidIdMapping).Id = DmsDataFormater.FormatMandantIdFromKisZmsd(GetId());
            ((IGuidIdMapping)guidIdMapping).Guid = GetGuid();
            return guidIdMapping;
        }
        
        /// <summary>
        /// Caller must have opened the connection and checked that Identifier is not null or empty.
        /// </summary>
        private void AssignGuid(IClient client) {
            using (DmsRecorder.RecordScope(Reasons.Debug, OpCodes.IdGuidMappingSdvClientModule.AssignGuids, null, Namespace.TraceCategory, this)) {
                // Clears the Guid first, so a client that cannot be found or has no stored GUID
                // ends up with null.
                client.Guid = null;
            
                // Leading zeros are stripped before searching, e.g. "000123" becomes "123"; an
                // identifier of only zeros becomes an empty string.
                string clientId = client.Identifier.TrimStart(new char[] { '0' });
                int iRetFindById = FindById(clientId);
                // Only a result of 0 counts as found; any other value is logged and leaves the
                // Guid null.
                if (iRetFindById != 0) {
                    DmsRecorder.RecordWarning(Reasons.MigrationUserCreation, OpCodes.IdGuidMappingSdvClientModule.AssignGuids, Namespace.TraceCategory,
                                              "Client does not exist in SDV-Data! ClientId: {0}", clientId);
                    return;
                }
            
                string sdvClientId = GetId();
                if (string.Compare(sdvClientId, clientId, StringComparison.OrdinalIgnoreCase) != 0) {
                    // Dieser Zweig dürfte wohl nie ausgeführt werden, weil suchen in FieldExchange ohnehin schon exakt sucht.
                    return;
                }
            
                string guid = GetGuid();
                // An empty GUID, including one that GetTextValue could not read, is logged and not
                // assigned.
                if (string.IsNullOrEmpty(guid)) {
                    DmsRecorder.RecordWarning(Reasons.MigrationUserCreation, OpCodes.IdGuidMappingSdvClientModule.AssignGuids, Namespace.TraceCategory,
                                              "Guid was Empty for ClientId: {0}", sdvClientId);
                    return;
                }
                client.Guid = guid;
            }
        }
        
        /// <summary>
        /// Does nothing when a connection already exists, so the index argument takes effect only
        /// when the connection is created.
        /// </summary>
        private void Open(bool changeIndexToFindById) {
            if (fieldExchange != null) {
                return;
            }
            fieldExchange = new FieldExchangeDataProvider();
            fieldExchange.ConnectAndLogin("TORDEREL.FieldExchange.IDVSMandant");

            if (changeIndexToFindById) {
                // FindById benutzt Index 0, der wird aber auf IndexId gesetzt und bei der iteration wird Index nicht wieder auf 0 gesetzt.
                fieldExchange.ChangeIndex(0);
            }
        }

        /// <summary>
        /// Reads the client id field of the current record, or returns an empty string when
        /// GetTextValue reports failure.
        /// </summary>
        private string GetId() {
            string id;
            if (fieldExchange.GetTextValue("\\.MandantenId", true, true, out id)) {
                return id;
            }
            return string.Empty;
        }
        
        /// <summary>
        /// Reads the GUID field of the current record, with the same empty-string result on
        /// failure.
        /// </summary>
        private string GetGuid() {
            string guid;
            if (fieldExchange.GetTextValue("\\.Mdtid_Guid", true, true, out guid)) {
                return guid;
            }
            return string.Empty;
        }
        
        /// <summary>
        /// Returns the raw result of Find, which AssignGuid reads as found only when it is 0.
        /// </summary>
        private int FindById(string clientId) {
            // FindByIndex benutzt Index 1, welcher auf FileName gesetzt ist!
            return fieldExchange.Find(clientId, 1, string.Empty, 0);
        }
        
        /// <summary>
        /// Closing releases the connection without marking the instance disposed, so it can be
        /// opened again.
        /// </summary>
        private void Close() {
            Dispose(false);
        }

        /// <summary>
        /// Releases the connection and sets it to null; the disposed flag is set only when
        /// disposing is true, which only the public Dispose passes.
        /// </summary>
        private void Dispose(bool disposing) {
            if (! disposed) {
                using (DmsRecorder.RecordScope(Reasons.MigrationUserCreation, OpCodes.IdGuidMappingSdvClientModule.Dispose, null, Namespace.TraceCategory, this)) {
            
                    if (fieldExchange != null) {
                        fieldExchange.Dispose();
                        fieldExchange = null;
                    }
                    if (disposing) {
                        disposed = true;
                    }
                }
            }
        }

        /// <summary>
        /// Public disposal for callers, following the same path as Close.
        /// </summary>
        public void Dispose() {
            Dispose(true);
        }
    }
}
