/*
 * Refreshes the recognition matching data for a client. It first updates the client's row in the
 * matching database by GUID, then asks the diagnostics service to reload the client matching
 * table, and a separate call reloads the document-type table. Collaborators are resolved lazily
 * from the work item's services on first use and cached in fields, so construction needs only the
 * work item. The diagnostics service is obtained through the client helper, and when either is
 * unavailable the reload calls do nothing.
 */
using System;
using PeldeRel.Pea.MatchingData.Business;
using PeldeRel.Recognition.ServiceContracts.Interfaces;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Client.Base.Business
{
    /// <summary>
    /// Diese Klasse kapselt die verschiedenen Funktionen, die in PEA und Smartfix gebraucht werden. 
    /// </summary>
    [Service(typeof(InternalInterface.Business.ISmartfixManager))]
    public class SmartfixManager : InternalInterface.Business.ISmartfixManager
    {
        /// <summary>
        /// Reperesentation of the current <see cref="WorkItem"/>.
        /// </summary>
        private readonly WorkItem workItem;

        /// <summary>
        /// Property for the ClientHelper.
        /// </summary>
        private IClientHelper clientHelper;

        /// <summary>
        /// Property for IDiagnosticServices.
        /// </summary>
        private Recognition.IDiagnosticServices diagnosticServices;

        /// <summary>
        /// The Matching Database Manager.
        /// </summary>
        private IMatchingDbManager matchingDbManager;

        /// <summary>
        /// Returns an instance of the <see cref="IMatchingDbManager"/>.
        /// </summary>
        private IMatchingDbManager MatchingDbManager => matchingDbManager ?? (matchingDbManager = workItem.Services.Get<IMatchingDbManager>());

        /// <summary>
        /// If the lookup returns null, the field stays null and the lookup is repeated on every
        /// access.
        /// </summary>
        private IClientHelper ClientHelper => clientHelper ?? (clientHelper = workItem.Services.Get<IClientHelper>());

        private Recognition.IDiagnosticServices DiagnosticServices
        {
            get
            {
                // The helper is asked only while nothing is cached, so a null result is retried on
                // the next access.
                if (ClientHelper != null && diagnosticServices == null)
                {
                    diagnosticServices = ClientHelper.GetDiagnosticService();
                }

                return diagnosticServices;
            }
        }

        /// <summary>
        /// Der Konstruktor.
        /// </summary>
        [InjectionConstructor]
        public SmartfixManager([ServiceDependency]WorkItem workItem)
        {
            this.workItem = workItem;
        }

        /// <inheritdoc />
        public void UpdateSmartfixClient(Guid mandantGuid)
        {
            // The row is updated before the reload so that the reload can pick up the change.
            MatchingDbManager.UpdateObjectByGuid("MANDANT", mandantGuid);
            ReinitializeSmartfixClient();
        }

        /// <summary>
        /// Re-initializes the Smartfix Client
        /// </summary>
        public void ReinitializeSmartfixClient()
        {
            // The async reload is not waited for, so this returns before the reload finishes.
            DiagnosticServices?.ReinitializeMatchingTableAsync("MANDANT");
        }

        /// <summary>
        /// Re-initializes the Smartfix DocType-Lists.
        /// </summary>
        public void ReinitializeSmartfixDoctype()
        {
            // Works like the client reload but targets the document-type table.
            DiagnosticServices?.ReinitializeMatchingTableAsync("DOKTYP_SMARTFIX");
        }
    }
}
