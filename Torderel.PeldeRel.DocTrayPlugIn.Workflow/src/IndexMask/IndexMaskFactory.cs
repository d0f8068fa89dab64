/*
 * Hands out one IndexMaskPresentation shared by all callers. The first caller's work item creates
 * it, and the work items passed by later callers are ignored.
 */
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow.IndexMask
{
    internal static class IndexMaskFactory
    {
        private static IndexMaskPresentation indexMaskPresentation;

        internal static IndexMaskPresentation GetInstance(WorkItem workItem)
        {
            if (indexMaskPresentation == null)
            {
                indexMaskPresentation = new IndexMaskPresentation(workItem);
            }
            return indexMaskPresentation;
        }
    }
}
