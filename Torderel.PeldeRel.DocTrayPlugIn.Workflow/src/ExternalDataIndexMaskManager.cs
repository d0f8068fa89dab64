/*
 * Fills a tray document's index data from an external metadata container and hands the same
 * document back. A null document or container yields null without touching anything. Otherwise the
 * index mask obtained for the injected work item builds new index data, which replaces whatever
 * the document held.
 */
using Torderel.PeldeRel.DocTrayPlugIn.Workflow.IndexMask;
using PeldeRel.Dokumentekorb.Public;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow
{
    [Service(typeof(IExternalDataIndexMaskProvider))]
    public sealed class ExternalDataIndexMaskManager : IExternalDataIndexMaskProvider
    {
        private WorkItem _workItem;

        [InjectionConstructor]
        public ExternalDataIndexMaskManager([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        public ITrayDocument CreateWithExternalMetadata(ITrayDocument document, IExternalMetadataContainer metadataContainer)
        {
            if (document == null || metadataContainer == null)
                return null;

            var indexMaskPresentation = IndexMaskFactory.GetInstance(_workItem);
            document.IndexData = indexMaskPresentation.CreateIndexDataWithExternalMetadata(metadataContainer);
            return document;
        }
    }
}
