/*
 * The subject mapping page of the diagnostics tool (written from its contract; the original is not in the
 * repository): the document types' subject mapping (document type name to subject id) and the subjects (id to name)
 * as state; the view changes the mapping in place and names the changed document types, which are written; a reset
 * or an automatic mapping is saved and the state read again. The outcome of the last action is the state
 * SubjectMappingMessage (one of MessageIds' subject mapping ids). Its view is SubjectMappingView (010).
 */
using System.Collections.Generic;
using PeldeRel.Pea.Diag.Business;
using PeldeRel.Pea.Diag.Globals;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Diag.Workflow
{
    [WorkItem(typeof(ISubjectMappingWorkItem))]
    public class SubjectMappingWorkItem : DiagWorkItemBase, ISubjectMappingWorkItem
    {
        public const string SubjectMappings = "SubjectMappings";
        public const string SubjectEntries = "SubjectEntries";
        public const string SubjectMappingMessage = "SubjectMappingMessage";

        public SubjectMappingWorkItem()
            : base(typeof(ISubjectMappingWorkItem), SmartPartKeys.SubjectMappingView)
        {
        }

        private ISubjectMappingManager SubjectMappingManager => this.Services.Get<ISubjectMappingManager>(true);

        protected override void LoadState()
        {
            this.State[SubjectEntries] = this.SubjectMappingManager.GetSubjectEntries();
            this.State[SubjectMappings] = this.SubjectMappingManager.GetSubjectMappings();
        }

        public void HandleChangedMappings(ICollection<string> changedMappingKeys)
        {
            var mappings = (IDictionary<string, string>)this.State[SubjectMappings];
            var saved = true;
            foreach (var docType in changedMappingKeys)
            {
                saved &= this.SubjectMappingManager.UpdateSubjectMappings(docType, mappings[docType]);
            }

            this.State[SubjectMappingMessage] = saved ? Globals.MessageIds.SubjectMappingSaved : Globals.MessageIds.SubjectMappingNotSaved;
        }

        public void ResetMappings()
        {
            var reset = this.SubjectMappingManager.ResetMappings();
            this.LoadState();
            this.State[SubjectMappingMessage] = reset ? Globals.MessageIds.ReinitializeSubjectMappingSucceeded : Globals.MessageIds.ReinitializeSubjectMappingFailed;
        }

        public void TryAutoMapping()
        {
            var mapped = this.SubjectMappingManager.TryAutoMapping();
            this.LoadState();
            this.State[SubjectMappingMessage] = mapped ? Globals.MessageIds.SubjectAutoMappingFinished : Globals.MessageIds.SubjectAutoMappingFailed;
        }
    }
}
