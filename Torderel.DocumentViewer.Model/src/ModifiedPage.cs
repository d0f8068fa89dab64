/*
 * Records one page's changes against a snapshot taken at construction: the starting index and
 * rotation are kept fixed, while the current rotation and dirty annotations are read live from the
 * page.
 */
using Torderel.DocumentViewer.Contracts.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace Torderel.DocumentViewer.Model
{
	/// <summary>
	/// ModifiedPage
	/// </summary>
	public class ModifiedPage : IModifiedPage
	{
		/// <summary>
		/// Builds an empty ModifiedPage from the given page.
		/// </summary>
		/// <param name="page"></param>
		public ModifiedPage(IPage page)
		{
			Page = page;
			// PageIndex starts equal to OldPageIndex; a later difference shows the page was moved.
			OldPageIndex = Page.PageIndex;
			PageIndex = Page.PageIndex;
			OldRotationAngle = Page.RotationAngle;
            DeletedAnnotations = new List<IAnnotation>();
		}

		/// <inheritdoc/>
		public IPage Page { get; }
		/// <inheritdoc/>
		public bool IsDeleted { get; set; }

		/// <inheritdoc/>
		public int RotationAngle => Page.RotationAngle;

		/// <inheritdoc/>
		public int OldRotationAngle { get; }
		/// <inheritdoc/>
		public int PageIndex { get; set; }
		/// <inheritdoc/>
		public int OldPageIndex { get; }
		/// <inheritdoc/>
		public IEnumerable<IAnnotation> ModifiedAnnotations => Page.Annotations.Where(x => x.IsDirty);

        /// <inheritdoc/>
        public IList<IAnnotation> DeletedAnnotations { get; set; }
	}
}
