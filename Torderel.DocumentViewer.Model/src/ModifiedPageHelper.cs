/*
 * Tells whether a page record holds a change: deleted, rotated, moved, or annotations changed or
 * deleted.
 */
using System.Linq;
using Torderel.DocumentViewer.Contracts.Interfaces;

namespace Torderel.DocumentViewer.Model
{
    public static class ModifiedPageHelper
    {
        public static bool IsPageModified(IModifiedPage modifiedPage)
        {
            return modifiedPage.IsDeleted
                   || modifiedPage.RotationAngle != modifiedPage.OldRotationAngle
                   || modifiedPage.PageIndex != modifiedPage.OldPageIndex
                   || (modifiedPage.ModifiedAnnotations?.Any() ?? false)
                   || (modifiedPage.DeletedAnnotations?.Any() ?? false);
        }
    }
}
