/*
 * Supplies the document viewer with one live text-recognition target and turns results for that
 * target into a published event. GetLiveOcrTargets fills a shared dictionary from a resource
 * lookup. ProcessLiveOcrResult later receives each recognized text and passes matching results
 * through FireNewOcrNoteAvailable to subscribers of NewOcrNoteAvailable.
 */
using System;
using PeldeRel.Dokumentekorb.Public;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.WorkItemModel;
using System.Collections.Generic;

namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow
{
    [WorkItem(typeof(IDocTrayViewerExtension))]
    public class DocTrayViewerExtension : WorkItem, IDocTrayViewerExtension
    {
        private IResourceDataManager resourceDataManager;
        private IResourceDataManager ResourceDataManager
        {
            get => this.resourceDataManager ?? (this.resourceDataManager = this.Services.Get<IResourceDataManager>(true));
        }

        public IDictionary<string, string> GetLiveOcrTargets()
        {
            // Rewrites the single entry on every call, so a changed resource value is picked up;
            // the key must match the id tested in ProcessLiveOcrResult.
            this.ocrTargets["Torderel.PeldeRel.DocTrayPlugIn.ViewerExtension"] = ResourceDataManager.Get<string>("DocumentViewer.LiveOCR", "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
            return this.ocrTargets;
        }

        public void ProcessLiveOcrResult(string targetId, string content)
        {
            // Results for any other target id are ignored.
            if (targetId == "Torderel.PeldeRel.DocTrayPlugIn.ViewerExtension")
                FireNewOcrNoteAvailable(content);
        }

        [EventPublication("topics://PeldeRel.DocTrayPlugIn.Business.NewOcrNoteAvailable", Torderel.Framework.EventModel.PublicationScope.Element)]
        public event EventHandler<DataEventArgs<string>> NewOcrNoteAvailable;

        private void FireNewOcrNoteAvailable(string content)
        {
            using (Tracer.TraceMethod(Torderel.Framework.Diagnostics.Level.Texts, Namespace.TraceCategory, this, new object[0]))
            {
                // Copied to a local so that a handler removed between the null check and the call
                // cannot make the invocation fail.
                var newOcrNoteAvailable = this.NewOcrNoteAvailable;
                if (newOcrNoteAvailable == null)
                    return;
                newOcrNoteAvailable(this, new DataEventArgs<string>(content));
            }
        }


        private readonly Dictionary<string, string> ocrTargets = new Dictionary<string, string>();
    }
}
