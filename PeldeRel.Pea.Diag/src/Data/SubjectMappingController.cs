/*
 * The diagnostics tool's access to the subject mapping (written from its contract; the original is not in the
 * repository): the mapping of the PEA database's document types to the DMS's subjects, read and written through the
 * PEA client's data layer (053's SubjectMappingController, smartfix.DOKTYP_BETREFFKNIGGE), keyed by the document
 * type's name, with the subject's id as value (empty where none is mapped); the subjects (id, name) from the DMS
 * client's ISubjectEntriesManager (003 or 039), none where
 * no DMS client is loaded. A mapping the user sets is a user-defined one.
 */
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using PeaSubjectMappingController = PeldeRel.Pea.Client.Base.InternalInterface.Data.ISubjectMappingController;

namespace PeldeRel.Pea.Diag.Data
{
    [Service(typeof(ISubjectMappingController))]
    public class SubjectMappingController : ISubjectMappingController
    {
        private readonly WorkItem workItem;

        [InjectionConstructor]
        public SubjectMappingController([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        private PeaSubjectMappingController PeaSubjectMappings => this.workItem.Services.Get<PeaSubjectMappingController>(true);

        public IDictionary<string, string> GetSubjectMappings()
        {
            return this.PeaSubjectMappings.GetSubjectMappings().Values.ToDictionary(m => m.Description, m => m.Guid ?? string.Empty);
        }

        public IDictionary<string, string> GetSubjectEntries()
        {
            // None where no DMS client is loaded here.
            return this.workItem.Services.Get<ISubjectEntriesManager>()?.GetSubjectEntries();
        }

        public bool WriteSubjectMapping(string docType, string subjectId)
        {
            var mapping = this.PeaSubjectMappings.GetSubjectMappings().Values.FirstOrDefault(m => m.Description == docType);
            if (mapping == null)
            {
                return false;
            }

            mapping.Guid = subjectId ?? string.Empty;
            mapping.Type = string.IsNullOrEmpty(subjectId) ? MappingType.None : MappingType.Manual;
            return this.PeaSubjectMappings.WriteSubjectMapping(mapping.Id, mapping);
        }
    }
}
