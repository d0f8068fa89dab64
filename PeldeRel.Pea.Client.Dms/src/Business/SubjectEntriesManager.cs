/*
 * Lists the subjects of one fixed document class as a dictionary from id text to name. The subject
 * manager is fetched from the work item on first use and cached. A missing service gives null,
 * while a lookup that finds nothing gives an empty dictionary.
 */
using System.Collections.Generic;
using PeldeRel.Business;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.OpCodes;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Security;

namespace PeldeRel.Pea.Client.Dms.Business
{
	[Service(typeof(ISubjectEntriesManager))]
	public class SubjectEntriesManager : ISubjectEntriesManager
	{
        /// <summary>
        /// The document class passed to GetKniggeByDocumentClass, hard-coded as 1.
        /// </summary>
        private const int DmsDocumentClass = 1;

        private IKniggeManager kniggeManager;

        private readonly WorkItem workItem;

        private IKniggeManager KniggeManager
        {
            get
            {
                // A null result is not cached, so the service lookup runs again on the next
                // access.
                return this.kniggeManager ?? (this.kniggeManager = this.workItem.Services.Get<IKniggeManager>());
            }
        }

        [InjectionConstructor]
        public SubjectEntriesManager([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        public IDictionary<string, string> GetSubjectEntries()
        {
            if (this.KniggeManager == null)
            {
                Tracer.Error(Namespace.TraceCategory, "Get Kniggemanager Service failed!");
                // Null here means the service was unavailable, unlike the empty dictionary
                // returned when no subjects exist.
                return null;
            }

            IDictionary<string, string> entries = new Dictionary<string, string>();

            IKniggeCollection knigges = this.KniggeManager.GetKniggeByDocumentClass(DmsDocumentClass, false, false);

            if (knigges != null)
            {
                foreach (IKnigge knigge in knigges)
                {
                    // Add throws if two entries share an id.
                    entries.Add(knigge.Id.ToString(), knigge.Name);
                }
            }

            return entries;
        }
    }
}
