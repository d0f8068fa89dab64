/*
 * The diagnostics tool's subject mapping (written from its contract; the original is not in the repository): reads
 * and writes through the tool's ISubjectMappingController; a reset and an automatic mapping (subjects matched to
 * unmapped document types by name) are the PEA client's (053's IPeaSubjectMappingManager), saved to the PEA database.
 */
using System.Collections.Generic;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Diag.Data;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Diag.Business
{
    [Service(typeof(ISubjectMappingManager))]
    public class SubjectMappingManager : ISubjectMappingManager
    {
        private readonly WorkItem workItem;

        [InjectionConstructor]
        public SubjectMappingManager([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        private ISubjectMappingController SubjectMappingController => this.workItem.Services.Get<ISubjectMappingController>(true);

        private IPeaSubjectMappingManager PeaSubjectMappingManager => this.workItem.Services.Get<IPeaSubjectMappingManager>(true);

        public IDictionary<string, string> GetSubjectMappings() => this.SubjectMappingController.GetSubjectMappings();

        public IDictionary<string, string> GetSubjectEntries() => this.SubjectMappingController.GetSubjectEntries();

        public bool UpdateSubjectMappings(string docType, string subjectId) => this.SubjectMappingController.WriteSubjectMapping(docType, subjectId);

        public bool ResetMappings()
        {
            var manager = this.PeaSubjectMappingManager;
            return manager.SaveSubjectMappingList(manager.ResetMappings(manager.GetSubjectMappings()));
        }

        public bool TryAutoMapping()
        {
            var manager = this.PeaSubjectMappingManager;
            var mappings = manager.GetSubjectMappings();
            return manager.TryAutoMapping(mappings, manager.GetSubjectEntries()) && manager.SaveSubjectMappingList(mappings);
        }
    }
}
