/*
 * Asks the LUE client for the latest service records with program number 601. It collects the
 * distinct client GUIDs found in their MandantenID column. The ILUEClient is resolved from the
 * work item's services on first use and kept for later calls.
 */
namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Torderel.Arbeitsplatz.LeistungenServer.ClientPlugIn;
    using Torderel.PeldeRel.Shared.Base.Data.DataProvider;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interfaces.Services;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;
    using OpCodes = Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes;
    /// <summary>
    /// LUE Data Provider access implementation to LUE (Leistungs und Einnahmeerfassung)
    /// </summary>
    [Torderel.Framework.PlugInModel.Service(typeof(ILueDataProvider))]
    public sealed class LueDataProvider : ILueDataProvider
    {
        private readonly WorkItem workItem;
        private ILUEClient lueClient;
        /// <summary>
        /// Initializes a new instance of the <see cref="LueDataProvider"/> class.
        /// </summary>
        /// <param name="workItem">Framework WorkItem.<see cref="WorkItem"/></param>
        public LueDataProvider([ServiceDependency]WorkItem workItem)
        {
            this.workItem = workItem;
        }
        /// <summary>
        /// ILUEClient.
        /// </summary>
        private ILUEClient LueClient
        {
            get
            {
                // Requested with throwIfMissing set, and cached in lueClient after the first
                // access.
                return this.lueClient ?? (this.lueClient = this.workItem.Services.Get<ILUEClient>(throwException: true));
            }
        }
        /// <summary>
        /// Gets client guids from LUE module having a Performance Lawyer
        /// PgNr: 601 
        /// AktuellsteLeistung = 1
        /// </summary>
        /// <returns>Guid of client</returns>
        public IEnumerable<Guid> GetClientGuidsHavingPerformanceLawyer()
        {
            using (DmsRecorder.RecordScope(Reasons.DmsService, OpCodes.LueDataProviderModule.GetClientGuidsHavingPerformanceLawyer, null, Namespace.TraceCategory, this))
            {
                // Restricts the query to program number 601 and to rows flagged as the latest
                // service.
                string whereClause = "WHERE ProgrammNummer = 601 AND AktuellsteLeistung=1";
                DataSet dataSet = LueClient.BrowseLeistungen(whereClause);
                IList<Guid> clientGuids = new List<Guid>();
                // A null data set or a missing Dienstleistung table gives an empty result, not an
                // exception.
                if (dataSet != null && dataSet.Tables["Dienstleistung"] != null)
                {
                    foreach (DataRow row in dataSet.Tables["Dienstleistung"].Rows)
                    {
                        // A DBNull MandantenID converts to an empty string, and that or any
                        // malformed value fails Guid.TryParse and is skipped. A GUID already in
                        // the list is not added again, so the result keeps first-appearance order.
                        if (Guid.TryParse(Convert.ToString(row["MandantenID"]), out Guid guid) && !clientGuids.Contains(guid))
                        {
                            clientGuids.Add(guid);
                        }
                    }
                }
                DmsRecorder.RecordInformation(Reasons.DmsData, OpCodes.LueDataProviderModule.GetClientGuidsHavingPerformanceLawyer, Namespace.TraceCategory, "ClientGuids for latest Lue 'Anwalt' (PgNr: 601). Count: {0}", new object[] { clientGuids.Count });
                return clientGuids;
            }
        }
    }
}
