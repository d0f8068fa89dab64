/*
 * Keeps the matching database's client and institution tables in step with the directory and can
 * ask the recognition server to reload them. Public entry points choose tables by the names
 * "MANDANT" and "INSTITUTION". They run HandleClients or HandleInstitutions and then, if asked,
 * ReinitializeMatchingServer. Failures while writing come back as RefillState.Failed and failures
 * while reloading as RefillState.SucceededFollowingFailure. Both handlers send their objects through
 * WriteRecipientsToMatchingDb, which fills in recipients, writes them and reports counts through
 * the output helper. Client writes are wrapped by saving the controller's client exclusion list
 * first and writing it back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.EventModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using PeldeRel.Pea.MatchingData.Data;
using PeldeRel.Pea.MatchingData.OpCodes;
using PeldeRel.Pea.PlugIn.Sdd.Interface;
using PeldeRel.Pea.PlugIn.Sdd.Business;
using PeldeRel.Recognition.ServiceContracts.Interfaces;

namespace PeldeRel.Pea.MatchingData.Business
{
    /// <summary>
    /// Registered as the IMatchingDbManager service; its four collaborators arrive through the
    /// constructor marked for injection.
    /// </summary>
    [Service(typeof(IMatchingDbManager))]
    public class MatchingDbManager : IMatchingDbManager
    {
        private readonly ISddManager sddManager;
        private readonly IMatchingDbController matchingDbController;
        private readonly IClientHelper clientHelper;
        private readonly IOutputHelper outputHelper;
        /// <summary>
        /// Domains that HandleInstitutions reads and writes one after another in this order;
        /// Client, Branch and Role are not among them, and WriteRecipientsToMatchingDb would skip
        /// Branch and Role anyway.
        /// </summary>
        private readonly List<EnumDomains> institutionTypes = new List<EnumDomains>()
        {
            EnumDomains.Expertise
            , EnumDomains.Group
            , EnumDomains.ExpertiseDms
            , EnumDomains.ExpertiseDsys
            , EnumDomains.RoleModule
            , EnumDomains.Module
            , EnumDomains.Organizationad
            , EnumDomains.OrganizationadModule
            , EnumDomains.Organizationpm
            , EnumDomains.OrganizationpmModule
            , EnumDomains.Member
            , EnumDomains.MemberModule
            , EnumDomains.Group2
            , EnumDomains.Group2Member
            , EnumDomains.Group2Organizationad
            , EnumDomains.Group2Organizationpm
            , EnumDomains.Group2OrganizationpmModule
            , EnumDomains.Group3
            , EnumDomains.Group3OrganizationadModule
            , EnumDomains.Group3OrganizationpmModule
        };

        [InjectionConstructor]
        public MatchingDbManager([ServiceDependency] ISddManager sddManager,
            [ServiceDependency] IMatchingDbController matchingDbController, [ServiceDependency] IClientHelper clientHelper, 
            [ServiceDependency] IOutputHelper outputHelper)
        {
            this.sddManager = sddManager;
            this.matchingDbController = matchingDbController;
            this.clientHelper = clientHelper;
            this.outputHelper = outputHelper;
        }

        /// <summary>
        /// Clients are always handled before institutions, whatever the order in tables. Other
        /// names in tables cause no write but are still passed on to ReinitializeMatchingServer. An
        /// exception from either handler returns Error and skips the reload; otherwise the result
        /// is Default or whatever the reload returns.
        /// </summary>
        public RefillState HandleDataByTables(bool refill, List<string> tables, bool reinitializeMatchingServer)
        {
            using (Tracer.TraceMethod(Level.Model, Namespace.TraceCategory, this, refill, tables.ToString()))
            {
                try
                {
                    if (tables.Contains("MANDANT"))
                    {
                        HandleClients(refill);
                    }

                    if (tables.Contains("INSTITUTION"))
                    {
                        HandleInstitutions(refill);
                    }
                }
                catch (Exception ex)
                {
                    Tracer.Error(Namespace.TraceCategory, ex);

                    return RefillState.Failed;
                }

                return reinitializeMatchingServer ? ReinitializeMatchingServer(tables) : RefillState.Succeeded;
            }
        }

        /// <summary>
        /// Only "MANDANT" does anything; any other table name is a no-op, and the method returns
        /// true whenever it does not throw.
        /// </summary>
        public bool UpdateObjectByGuid(string table, Guid guid)
        {
            using (Tracer.TraceMethod(Level.Model, Namespace.TraceCategory, this))
            {
                if (table == "MANDANT")
                {
                    // Store the ExclusionList of Clients
                    List<string> matchingDbDeletedClientIds = this.matchingDbController.GetClientsOnExclusionList();

                    try
                    {
                        // The single client is fetched by the string form of its Guid and gets its
                        // recipients filled in; it is then written with refill false, so nothing is
                        // reset.
                        ISddObjectCollection clientList = this.sddManager.GetSddObjectByGuid((int)EnumDomains.Client, guid.ToString());
                        this.sddManager.GetRecipients((int)EnumDomains.Client, clientList);
                        this.matchingDbController.WriteToMatchingDb(EnumDomains.Client, clientList, false);
                    }
                    finally
                    {
                        // Set old ExclusionList back
                        this.matchingDbController.SetClientsOnExclusionList(matchingDbDeletedClientIds);
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Unlike the client writes, this call does not save and restore the exclusion list.
        /// </summary>
        public void DeleteClientObjectByGuid(string guid)
        {
            using (Tracer.TraceMethod(Level.Model, Namespace.TraceCategory, this))
            {
                this.matchingDbController.DeleteClientById(guid);
            }
        }

        /// <summary>
        /// Empties the named tables without loading anything; the error and reload rules are the
        /// same as in HandleDataByTables.
        /// </summary>
        public RefillState DeleteContent(List<string> tables, bool reinitializeMatchingServer)
        {
            using (Tracer.TraceMethod(Level.Model, Namespace.TraceCategory, this))
            {
                try
                {
                    if (tables.Contains("MANDANT"))
                    {
                        this.matchingDbController.ResetClientTable();
                    }

                    if (tables.Contains("INSTITUTION"))
                    {
                        this.matchingDbController.ResetInstitutionTable();
                    }
                }
                catch (Exception ex)
                {
                    Tracer.Error(Namespace.TraceCategory, ex);

                    return RefillState.Failed;
                }

                return reinitializeMatchingServer ? ReinitializeMatchingServer(tables) : RefillState.Succeeded;
            }
        }

        /// <summary>
        /// An update-only client run (refill false) that, when it succeeds, reloads only the
        /// "MANDANT" table.
        /// </summary>
        public RefillState UpdateClientTable(bool reinitializeMatchingServer)
        {
            using (Tracer.TraceMethod(Level.Model, Namespace.TraceCategory, this))
            {
                try
                {
                    this.HandleClients(false);
                }
                catch (Exception ex)
                {
                    Tracer.Error(Namespace.TraceCategory, ex);

                    return RefillState.Failed;
                }

                return reinitializeMatchingServer ? ReinitializeMatchingServer(new List<string>() { "MANDANT" }) : RefillState.Succeeded;
            }
        }

        /// <summary>
        /// Always loads every client with DateTime.MinValue, drops inactive ones, and in update
        /// mode keeps only those the matching database marks as updatable. The finally block writes
        /// the saved exclusion list back even when loading or writing fails. The exception is
        /// rethrown so the public caller returns Error.
        /// </summary>
        private void HandleClients(bool refill)
        {
            using (Tracer.TraceMethod(Level.Model, Namespace.TraceCategory, this, refill))
            {
                // Store the ExclusionList of Clients
                List<string> matchingDbDeletedClientIds = matchingDbController.GetClientsOnExclusionList();

                try
                {
                    if (refill)
                    {
                        Tracer.Information(Namespace.TraceCategory, "Start refill of clients at {0}", DateTime.Now);
                        // Refill empties the client table before anything is loaded, so a later
                        // failure leaves only the batches written so far.
                        matchingDbController.ResetClientTable();
                    }
                    else
                    {
                        Tracer.Information(Namespace.TraceCategory, "Start update of clients");
                    }
                    var clients = sddManager.GetSddObjectCollection((int)EnumDomains.Client, DateTime.MinValue);
                    var clientsActive = new List<ISddObject>();
                        
                    Tracer.Information(Namespace.TraceCategory, "Number of all clients from the ZDS loaded: {0}", clients.Count);
                    // Inactive clients are gathered into a separate list and removed afterwards,
                    // so the collection is not changed while Where is enumerating it.
                    foreach (var client in clients.Where(sddObject => !sddObject.IsActive))
                    {
                        clientsActive.Add(client);
                    }
                    foreach (var clientActive in clientsActive)
                    {
                        clients.Remove(clientActive);
                    }
                    
                    Tracer.Information(Namespace.TraceCategory, "Number of all active clients: {0}", clients.Count);

                    // Only in update mode; a refill writes every active client.
                    if (!refill)
                    {
                        ReduceToUpdatableClients(clients);
                    }

                    // Buckets the final count, taken after inactive clients and, in update mode,
                    // non-updatable clients were removed.
                    TraceClientCount(clients.Count);
                    this.WriteRecipientsToMatchingDb(EnumDomains.Client, clients, refill);
                }
                catch (Exception ex)
                {
                    Tracer.Error(Namespace.TraceCategory, ex);

                    throw;
                }
                finally
                {
                    // Set old ExclusionList back
                    matchingDbController.SetClientsOnExclusionList(matchingDbDeletedClientIds);
                }
            }
        }

        /// <summary>
        /// Asks the controller for a flag per client id. Ids flagged true are only counted; ids
        /// flagged false are removed from the passed collection in place. Ids missing from the
        /// returned dictionary stay in the collection but are not counted. Example: ids A, B and C
        /// with {A: true, B: false} leave A and C and trace 1.
        /// </summary>
        private void ReduceToUpdatableClients(ISddObjectCollection sddObjectCollection)
        {
            using (Tracer.TraceMethod(Level.Model, Namespace.TraceCategory, this))
            {
                var clientIds = sddObjectCollection.Select(s => s.Id).ToList();

                Dictionary<Guid, bool> clients = this.matchingDbController.GetClientsByIds(clientIds); // Get the list of updatable Clients

                int countOfClientsToUpdate = 0;
                foreach (var clientId in clients)
                {
                    if (clientId.Value)
                    {
                        countOfClientsToUpdate += 1;
                    }
                    else
                    {
                        ISddObject clientFreamation = sddObjectCollection.FindByGuid(clientId.Key.ToString());
                        // The Guid key is matched by its string form; when nothing is found,
                        // nothing is removed.
                        if (clientFreamation != null)
                        {
                            sddObjectCollection.Remove(clientFreamation);
                        }
                    }
                }

                Tracer.Information(Namespace.TraceCategory, "Number of Clients to update: {0}", countOfClientsToUpdate);
            }
        }

        /// <summary>
        /// A refill empties the institution table and reads each domain with DateTime.MinValue. An
        /// update keeps the table and reads with the stored last-update time of "INSTITUTION".
        /// Unlike clients, no exclusion list is saved or restored here.
        /// </summary>
        private void HandleInstitutions(bool refill)
        {
            using (Tracer.TraceMethod(Level.Model, Namespace.TraceCategory, this, refill))
            {
                DateTime lastUpdateTimeStamp = DateTime.MinValue;
                if (refill)
                {
                    Tracer.Information(Namespace.TraceCategory, "Start refill of institutions at {0}", DateTime.Now);
                    this.matchingDbController.ResetInstitutionTable();
                }
                else
                {
                    lastUpdateTimeStamp = matchingDbController.GetLastUpdateTimeStamp("INSTITUTION");
                    Tracer.Information(Namespace.TraceCategory, "Start update of institution with last update time {0} at {1}", lastUpdateTimeStamp, DateTime.Now);
                }

                // Each domain is read, its count is sent to the trace and the console, and it is
                // written. An empty console line follows to separate the domains' blocks.
                foreach (EnumDomains domain in this.institutionTypes)
                {
                    var institutions = sddManager.GetSddObjectCollection((int)domain, lastUpdateTimeStamp);
                    Tracer.Information(Namespace.TraceCategory, "Number of {0} to import: {1}", domain, institutions.Count);
                    this.outputHelper.Information("Number of {0} to import: {1}", domain, institutions.Count);

                    this.WriteRecipientsToMatchingDb(domain, institutions, refill);

                    this.outputHelper.Information("");
                }
            }
        }

        /// <summary>
        /// Nothing is written for an empty collection or for Branch and Role. Objects are gathered
        /// into a fresh collection; each time it reaches 100, its recipients are fetched, it is
        /// written and it is replaced with a new one. Example: 250 objects give writes of 100, 100
        /// and 50. InsertedRows is read right after each write and added to the total printed at
        /// the end.
        /// </summary>
        private void WriteRecipientsToMatchingDb(EnumDomains domain, ISddObjectCollection sddObjectCollection, bool refill)
        {
            using (Tracer.TraceMethod(Level.Model, Namespace.TraceCategory, this))
            {
                if (sddObjectCollection.Count > 0 && domain != EnumDomains.Branch && domain != EnumDomains.Role)
                {
                    var enumerator = sddObjectCollection.GetEnumerator();
                    var importableSddObjectCollection = this.sddManager.NewSddObjectCollection();

                    int numberOfInsertedRows = 0;
                    while (enumerator.MoveNext())
                    {
                        importableSddObjectCollection.Add(enumerator.Current);

                        if (importableSddObjectCollection.Count == 100)
                        {
                            this.sddManager.GetRecipients((int)domain, importableSddObjectCollection);
                            this.matchingDbController.WriteToMatchingDb(domain, importableSddObjectCollection, refill);

                            numberOfInsertedRows += this.matchingDbController.InsertedRows;
                            importableSddObjectCollection.Clear();

                            importableSddObjectCollection = this.sddManager.NewSddObjectCollection();
                        }
                    }

                    // Writes the remainder when the count is not a multiple of 100; with exactly
                    // 200 objects this is skipped.
                    if (importableSddObjectCollection.Count > 0)
                    {
                        this.sddManager.GetRecipients((int)domain, importableSddObjectCollection);
                        this.matchingDbController.WriteToMatchingDb(domain, importableSddObjectCollection, refill);

                        numberOfInsertedRows += this.matchingDbController.InsertedRows;
                    }

                    this.outputHelper.Information("Number of inserted Recipients of {0}: {1}", domain, numberOfInsertedRows);
                }
            }
        }

        /// <summary>
        /// Emits one interaction event naming the smallest bound the count fits, with inclusive
        /// bounds. For example, 500 gives "500", 501 and 750 give "1000", and anything above 50000
        /// gives "More".
        /// </summary>
        private void TraceClientCount(int clientCount)
        {
            if (clientCount <= 500)
            {
                TraceEvent.Trace(PerfAnalyzerModule.Interaction, "Client.MatchingData.NumberOfClients.500");
            }
            else if (clientCount <= 1000)
            {
                TraceEvent.Trace(PerfAnalyzerModule.Interaction, "Client.MatchingData.NumberOfClients.1000");
            }
            else if (clientCount <= 5000)
            {
                TraceEvent.Trace(PerfAnalyzerModule.Interaction, "Client.MatchingData.NumberOfClients.5000");
            }
            else if (clientCount <= 10000)
            {
                TraceEvent.Trace(PerfAnalyzerModule.Interaction, "Client.MatchingData.NumberOfClients.10000");
            }
            else if (clientCount <= 20000)
            {
                TraceEvent.Trace(PerfAnalyzerModule.Interaction, "Client.MatchingData.NumberOfClients.20000");
            }
            else if (clientCount <= 50000)
            {
                TraceEvent.Trace(PerfAnalyzerModule.Interaction, "Client.MatchingData.NumberOfClients.50000");
            }
            else
            {
                TraceEvent.Trace(PerfAnalyzerModule.Interaction, "Client.MatchingData.NumberOfClients.More");
            }
        }
        
        /// <summary>
        /// Reloads tables in list order and stops at the first failure, so earlier tables stay
        /// reloaded and later ones are not tried. Pending covers an unavailable service, a reload
        /// returning false and an exception. Default is returned only when every table succeeded,
        /// which includes an empty list.
        /// </summary>
        private RefillState ReinitializeMatchingServer(List<string> tables)
        {
            using (Tracer.TraceMethod(Level.Model, Namespace.TraceCategory, this))
            {
                try
                {
                    var diagnosticService = this.clientHelper.GetDiagnosticService();
                    if (diagnosticService == null)
                    {
                        Tracer.Error(Namespace.TraceCategory, "Diagnostic services not availaible!");
                        return RefillState.SucceededFollowingFailure;
                    }

                    foreach (var table in tables)
                    {
                        if (diagnosticService.ReinitializeMatchingTable(table))
                        {
                            Tracer.Information(Namespace.TraceCategory, "Reinitialization of table {0} succeeded", table);
                        }
                        else
                        {
                            Tracer.Error(Namespace.TraceCategory, "Reinitialization of table {0} failed", table);
                            return RefillState.SucceededFollowingFailure;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Tracer.Error(Namespace.TraceCategory, ex);

                    return RefillState.SucceededFollowingFailure;
                }

                return RefillState.Succeeded;
            }
        }
    }
}
