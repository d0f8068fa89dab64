/*
 * Reads every client number and client GUID pair from the "ZMSD" database through a DEO
 * direct-access object. It then either writes the GUIDs onto client objects the caller passes in,
 * or returns them as a list of mappings. Both public methods take the same path: Open builds the
 * access object and runs a fixed two-column query, a private AssignGuids overload walks the rows
 * with Move First/Next and reads each row's columns through GetClientId and GetClientGuid, and
 * Close disposes the access object in a finally block. Failures are recorded and, unless they are
 * already DmsDataProviderException or count as system exceptions, are wrapped in
 * DmsDataProviderException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.Framework.Diagnostics;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using TORDEREL.Deo.Interface;

namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
    /// <summary>
    /// The class holds no fields, so each public call opens, reads and disposes its own access
    /// object and shares no state with other calls.
    /// </summary>
    public sealed class ZmsdClientIdGuidMappingDataProvider : IClientIdGuidMappingDataProvider
    {
        /// <summary>
        /// Clears the Guid of every given client and then sets it from each matching database row,
        /// so a client with no usable row ends up with Guid null rather than a stale value.
        /// </summary>
        public void AssignGuids(IEnumerable<IClient> clients)
        {
            using (DmsRecorder.RecordScope(Reasons.Tracing, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.AssignGuidsMain, null, Base.Data.DataProvider.Namespace.TraceCategory, this))
            {
                IDeoDirectAccess dacc = null;
                try
                {
                    Guard.ArgumentNotNull(clients, "clients");
                    // The input is enumerated once into a list, so the count, the reset loop and
                    // the matching loop all work on the same client objects.
                    IList<IClient> clientList = clients.ToList();
                    int countClientList = clientList.Count();
                    DmsRecorder.RecordInformation(Reasons.Tracing, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.AssignGuidsMain, Base.Data.DataProvider.Namespace.TraceCategory, "clients: Count: {0}", new object[] { countClientList });
                    // An empty input returns before Open, so no database work happens; dacc is
                    // still null and Close treats null as nothing to dispose.
                    if (countClientList == 0)
                    {
                        return;
                    }

                    foreach (var client in clientList)
                    {
                        client.Guid = null;
                    }

                    // The access object is stored in dacc before rows are read, so the finally
                    // block disposes it even when reading fails partway.
                    dacc = Open();
                    AssignGuids(dacc, clientList);
                }
                catch (DmsDataProviderException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.Exceptions, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.AssignGuidsMain, Base.Data.DataProvider.Namespace.TraceCategory, ex);
                    // Exceptions classed as system exceptions are recorded and then rethrown as
                    // they are; all others are wrapped.
                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }
                    throw new DmsDataProviderException("Error while assign guids for zmsd-clients.", ex);
                }
                finally
                {
                    Close(dacc);
                }
            }
        }

        /// <summary>
        /// Returns all valid mappings, or an empty list if cancellation was requested during the
        /// read. The list is fully built before the return, so disposing the access object in
        /// finally does not affect it.
        /// </summary>
        public IEnumerable<IGuidIdMapping> GetGuidIdMappings(System.Threading.CancellationToken cancellationToken)
        {
            using (DmsRecorder.RecordScope(Reasons.Tracing, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.GetGuidIdMappings, null, Base.Data.DataProvider.Namespace.TraceCategory, this))
            {
                IDeoDirectAccess dacc = null;
                try
                {
                    dacc = Open();
                    return AssignGuids(dacc, cancellationToken);
                }
                catch (DmsDataProviderException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.Exceptions, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.GetGuidIdMappings, Base.Data.DataProvider.Namespace.TraceCategory, ex);
                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }
                    throw new DmsDataProviderException("Error while assign guids for zmsd-clients.", ex);
                }
                finally
                {
                    Close(dacc);
                }
            }
        }

        /// <summary>
        /// Creates a DeoBrowseBo, points it at the ZMSD database, sets the query and executes it.
        /// Any step that does not report Okay is recorded and thrown as DmsDataProviderException.
        /// The caller owns the returned object and must hand it to Close.
        /// </summary>
        private IDeoDirectAccess Open()
        {
            using (DmsRecorder.RecordScope(Reasons.DetailedTracing, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.Open, null, Base.Data.DataProvider.Namespace.TraceCategory, this))
            {
                IDeoDirectAccess dacc = new TORDEREL.Deo.Basis.DeoBrowseBo();
                Guard.ArgumentNotNull(dacc, "IDeoDirectAccess is Null");

                DeoDirectAccessError retval = dacc.SetDBName("ZMSD");
                if (retval != DeoDirectAccessError.Okay)
                {
                    DmsRecorder.RecordError(Reasons.Tracing, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.Open, Base.Data.DataProvider.Namespace.TraceCategory, String.Format("Open-SetDBName: DeoDirectAccessError: {0}", retval));
                    Close(dacc);
                    throw new DmsDataProviderException("Open-SetDBName not succeed: DeoDirectAccessError: " + retval.ToString());
                }
                // These two column names must match the names read in GetClientId and
                // GetClientGuid.
                retval = dacc.SetStatement("SELECT [MANDANTEN_ID], [MANDANTEN_GUID] FROM [TORDEREL].[u_zm_MDT_SDD]");
                if (retval != DeoDirectAccessError.Okay)
                {
                    DmsRecorder.RecordError(Reasons.Tracing, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.Open, Base.Data.DataProvider.Namespace.TraceCategory, String.Format("Open-SetStatement: DeoDirectAccessError: {0}", retval));
                    Close(dacc);
                    throw new DmsDataProviderException("Open-SetStatement not succeed: DeoDirectAccessError: " + retval.ToString());
                }

                retval = dacc.Execute(false, false);
                if (retval != DeoDirectAccessError.Okay)
                {
                    DmsRecorder.RecordError(Reasons.Tracing, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.Open, Base.Data.DataProvider.Namespace.TraceCategory, String.Format("Open-Execute: DeoDirectAccessError: {0}", retval));
                    Close(dacc);
                    throw new DmsDataProviderException("Open-Execute not succeed: DeoDirectAccessError: " + retval.ToString());
                }
                return dacc;
            }
        }

        /// <summary>
        /// Despite its name, this overload changes no clients; it collects the rows into a list of
        /// mappings.
        /// </summary>
        private IEnumerable<IGuidIdMapping> AssignGuids(IDeoDirectAccess dacc, System.Threading.CancellationToken cancellationToken)
        {
            using (DmsRecorder.RecordScope(Reasons.DetailedTracing, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.AssignGuids, null, Base.Data.DataProvider.Namespace.TraceCategory, this))
            {
                IList<IGuidIdMapping> retval = new List<IGuidIdMapping>();
                // Rows are read through the IDeoBoRead interface of the same object; an access
                // object without it cannot be read and causes a throw.
                IDeoBoRead boRead = dacc as IDeoBoRead;
                if (boRead == null)
                {
                    throw new DmsDataProviderException("IDeoDirectAccess is not IDeoBoRead: AssignGuids not possible!");
                }

                int countClientList = boRead.GetCount();
                DmsRecorder.RecordInformation(Reasons.Tracing, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.AssignGuids, Base.Data.DataProvider.Namespace.TraceCategory, "ZmsdClients: Count: {0}", new object[] { countClientList });
                // A row count of zero skips Move entirely and yields an empty list.
                if (countClientList > 0)
                {
                    string[] autoCloseTableNames = null;
                    DeoBoError moveResult = boRead.Move(DeoBoMove.First, autoCloseTableNames);
                    // Cancellation is checked before each row. Any Move result other than Okay
                    // ends the loop and is treated as the end of the rows.
                    while ((moveResult == DeoBoError.Okay) && (!cancellationToken.IsCancellationRequested))
                    {
                        AddMapping(boRead, retval);
                        moveResult = boRead.Move(DeoBoMove.Next, autoCloseTableNames);
                    }
                }

                // Cancellation discards everything collected so far: for example, cancelling after
                // 30 of 100 rows returns an empty list, not 30 entries.
                if (cancellationToken.IsCancellationRequested)
                {
                    retval = new List<IGuidIdMapping>();
                    DmsRecorder.RecordInformation(Reasons.Tracing, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.AssignGuids, Base.Data.DataProvider.Namespace.TraceCategory, "AssignGuids canceled. ClientGuidIdMappings Count: {0}", new object[] { retval.Count });
                }
                else
                {
                    DmsRecorder.RecordInformation(Reasons.Tracing, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.AssignGuids, Base.Data.DataProvider.Namespace.TraceCategory, "ClientGuidIdMappings Count: {0}", new object[] { retval.Count });
                }

                return retval;
            }
        }

        /// <summary>
        /// Reads both columns of the current row and adds a mapping only when both are non-blank.
        /// Both checks always run, so a row with both columns blank logs two warnings.
        /// </summary>
        private void AddMapping(IDeoBoRead reader, IList<IGuidIdMapping> guidIdMappingList)
        {
            string clientId = GetClientId(reader);
            string guid = GetClientGuid(reader);
            bool isValid = true;
            if (String.IsNullOrWhiteSpace(clientId))
            {
                isValid = false;
                DmsRecorder.RecordWarning(Reasons.Tracing, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.AssignGuids, Base.Data.DataProvider.Namespace.TraceCategory, "ClientId was Empty! -> Invalid Entry!");
            }
            if (string.IsNullOrWhiteSpace(guid))
            {
                isValid = false;
                DmsRecorder.RecordWarning(Reasons.Tracing, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.AssignGuids, Base.Data.DataProvider.Namespace.TraceCategory, "Guid was Empty for ClientId: {0}", new object[] { clientId });
            }

            if (!isValid)
            {
                return;
            }

            IGuidIdMapping item = new GuidIdMapping();
            // The Id goes through FormatMandantIdFromKisZmsd here, while AssignGuid compares the
            // raw column text with client.Identifier; the GUID is stored exactly as read.
            item.Id = DmsDataFormater.FormatMandantIdFromKisZmsd(clientId);
            item.Guid = guid;
            guidIdMappingList.Add(item);
        }

        /// <summary>
        /// Walks every row with no cancellation check and hands each id/GUID pair to AssignGuid.
        /// </summary>
        private void AssignGuids(IDeoDirectAccess dacc, IList<IClient> clients)
        {
            using (DmsRecorder.RecordScope(Reasons.DetailedTracing, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.AssignGuids, null, Base.Data.DataProvider.Namespace.TraceCategory, this))
            {
                IDeoBoRead boRead = dacc as IDeoBoRead;
                if (boRead == null)
                {
                    throw new DmsDataProviderException("IDeoDirectAccess is not IDeoBoRead: AssignGuids not possible!");
                }
                
                int countClientList = boRead.GetCount();
                DmsRecorder.RecordInformation(Reasons.Tracing, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.AssignGuids, Base.Data.DataProvider.Namespace.TraceCategory, "ZmsdClients: Count: {0}", new object[] { countClientList });
                if (countClientList > 0)
                {
                    string[] autoCloseTableNames = null;
                    DeoBoError retval = boRead.Move(DeoBoMove.First, autoCloseTableNames);
                    while (retval == DeoBoError.Okay)
                    {
                        string clientId = GetClientId(boRead);
                        string guid = GetClientGuid(boRead);
                        // Each row scans the whole client list, so 100 rows and 50 clients mean
                        // 5000 comparisons. If several rows share an id, the last one with a
                        // non-blank GUID wins.
                        AssignGuid(clients, clientId, guid);
                        retval = boRead.Move(DeoBoMove.Next, autoCloseTableNames);
                    }
                }
            }
        }

        private void AssignGuid(IEnumerable<IClient> clients, string clientId, string guid)
        {
            using (DmsRecorder.RecordScope(Reasons.DetailedTracing, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.AssignGuid, null, Base.Data.DataProvider.Namespace.TraceCategory, this))
            {
                // A row with a blank id or GUID is skipped, leaving matching clients at the null
                // Guid set by the caller's reset loop.
                if (string.IsNullOrWhiteSpace(clientId))
                {
                    DmsRecorder.RecordWarning(Reasons.Tracing, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.AssignGuid, Base.Data.DataProvider.Namespace.TraceCategory, "ClientId was Empty! -> Invalid Entry!");
                    return;
                }
                if (string.IsNullOrWhiteSpace(guid))
                {
                    DmsRecorder.RecordWarning(Reasons.Tracing, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.AssignGuid, Base.Data.DataProvider.Namespace.TraceCategory, "Guid was Empty for ClientId: {0}", new object[] { clientId });
                    return;
                }

                foreach (var client in clients)
                {
                    // The comparison is ordinal and ignores case, so "ab1" matches "AB1"; every
                    // client with that identifier receives the GUID, not just the first.
                    if (String.Compare(client.Identifier, clientId, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        client.Guid = guid;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the column as an object and converts it with ToString. A null value becomes an
        /// empty string, which the callers reject as blank. A read error is recorded and thrown.
        /// </summary>
        private string GetClientGuid(IDeoBoRead reader)
        {
            using (DmsRecorder.RecordScope(Reasons.DetailedTracing, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.GetClientGuid, null, Base.Data.DataProvider.Namespace.TraceCategory, this))
            {
                string retval = string.Empty;
                object value;
                DeoBoError err = reader.GetValue("MANDANTEN_GUID", out value);
                if (err != DeoBoError.Okay)
                {
                    DmsRecorder.RecordWarning(Reasons.Tracing, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.AssignGuids, Base.Data.DataProvider.Namespace.TraceCategory, "GetClientGuid: DeoBoError: {0}", new object[] { err });
                    throw new DmsDataProviderException(String.Format("GetClientGuid: DeoBoError: {0}", err));
                }
                if (value != null)
                {
                    retval = value.ToString();
                }
                return retval;
            }
        }

        /// <summary>
        /// Reads the column straight into a string; a null result is passed on, and the callers'
        /// IsNullOrWhiteSpace checks reject it.
        /// </summary>
        private string GetClientId(IDeoBoRead reader)
        {
            using (DmsRecorder.RecordScope(Reasons.DetailedTracing, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.GetClientId, null, Base.Data.DataProvider.Namespace.TraceCategory, this))
            { 
                string retval;
                DeoBoError err = reader.GetValue("MANDANTEN_ID", out retval);
                if (err != DeoBoError.Okay)
                {
                    DmsRecorder.RecordWarning(Reasons.Tracing, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.AssignGuids, Base.Data.DataProvider.Namespace.TraceCategory, "GetClientId: DeoBoError: {0}", new object[] { err });
                    throw new DmsDataProviderException( String.Format("GetClientId: DeoBoError: {0}",err));
                }
                return retval;
            }
        }

        /// <summary>
        /// Disposes the access object only if it implements IDisposable. A null argument makes the
        /// cast yield null, so the call does nothing. Called from finally, it runs on both success
        /// and failure.
        /// </summary>
        private void Close(IDeoDirectAccess dacc)
        {
            using (DmsRecorder.RecordScope(Reasons.DetailedTracing, Base.Data.DataProvider.OpCodes.IdGuidMappingZmsdClientModule.Close, null, Base.Data.DataProvider.Namespace.TraceCategory, this))
            { 
                IDisposable disposable = dacc as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }
    }
}
