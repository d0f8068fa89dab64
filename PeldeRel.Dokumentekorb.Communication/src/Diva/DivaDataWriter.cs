/*
 * Forwards a request to assign a mailbox document to a client, identified by its master client
 * number, to the Diva workflow manager. The manager is resolved on first use and then reused.
 */
using System;
using PeldeRel.Dokumentekorb.Communication.Diva2.Interface;
using PeldeRel.Dokumentekorb.Communication.Interface;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Dokumentekorb.Communication.Diva2.Business.Diva
{
    [Service(typeof(IDivaDataWriter))]
    public sealed class DivaDataWriter : IDivaDataWriter
    {
        private readonly WorkItem _workItem;

        private IDivaWorkflowManager _divaWorkflowManager;

        public DivaDataWriter([ServiceDependency] WorkItem workItem)
        {
            // A null work item is rejected at construction, before the workflow manager is ever
            // resolved.
            Guard.ArgumentNotNull(workItem, nameof(workItem));

            _workItem = workItem;
        }

        private IDivaWorkflowManager DivaWorkflowManager
        {
            get { return _divaWorkflowManager ?? (_divaWorkflowManager = _workItem.Services.Get<IDivaWorkflowManager>(true)); }
        }

        /// <summary>
        /// Assigns the document with given id to client.
        /// </summary>
        /// <param name="uuid">The uuid.</param>
        /// <param name="masterClientNumber">The master client number.</param>
        public void AssignDocumentWithIdToClient(Guid uuid, string masterClientNumber)
        {
            using (Tracer.TraceMethod(Level.Detailed, Namespace.TraceCategory, this))
            {
                // There is no exception handling here, so any failure from the workflow manager
                // propagates to the caller, unlike the read path in DivaDataProviderExtender.
                DivaWorkflowManager.ExecuteWorkflowAssignDocumentWithIdToClient(uuid, masterClientNumber);
            }
        }
    }
}
