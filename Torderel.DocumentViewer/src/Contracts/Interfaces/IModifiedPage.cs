/*
 * Records a change to one page: its new and previous rotation angle and index, a delete flag, and
 * the annotations changed or deleted on it, tied back to the IPage it modifies.
 */
namespace Torderel.DocumentViewer.Contracts.Interfaces
{
    using System.Collections.Generic;

    /// <summary>
    /// Modified Page Model 
    /// </summary>
    public interface IModifiedPage
    {
        /// <summary>
        /// Flag to indicate if the Page has been flagged for deletion
        /// </summary>
        bool IsDeleted { get; set; }

        /// <summary>
        /// added roated angel
        /// </summary>
        int RotationAngle { get; } 
        /// <summary>
        /// Angle before the change, kept next to RotationAngle so both states can be compared.
        /// </summary>
        int OldRotationAngle { get; } 

        int PageIndex { get; set; }
        int OldPageIndex { get; }

        IEnumerable<IAnnotation> ModifiedAnnotations { get; }
        IList<IAnnotation> DeletedAnnotations { get; }

        /// <summary>
        /// Otherwise is is difficult to check if pages and modified pages are the same in DocumentViewerViewModel::GetModifiedPages
        /// </summary>
        IPage Page { get; }
    }
}
