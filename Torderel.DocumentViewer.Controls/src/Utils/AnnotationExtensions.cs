/*
 * Extension methods that manage annotation state across a document. They handle single selection
 * by reference, bring an annotation to the top of the z-order, clear dirty flags page by page, and
 * push a read-only flag down from a document to its parts and their pages. Every loop runs over a
 * list copy, so setting a property during the loop cannot break the enumeration of a live source
 * collection.
 */
using Torderel.DocumentViewer.Contracts.Interfaces;
using JetBrains.Annotations;
using System.Collections.Generic;
using System.Linq;

namespace Torderel.DocumentViewer.Controls.Utils
{
    [JetBrains.Annotations.UsedImplicitly]
    public static class AnnotationExtensions
    {
        /// <summary>
        /// Every annotation's IsSelected becomes true only if it is the same reference as
        /// annotationToSelect. Passing null therefore deselects all of them, which is how
        /// SetDocumentPartsReadOnlyMode clears a selection.
        /// </summary>
        public static void SelectAnnotation([NotNull] this IEnumerable<IAnnotation> annotations, IAnnotation annotationToSelect)
        {
            foreach (IAnnotation annotation in annotations.ToList())
            {
                annotation.IsSelected = annotation == annotationToSelect;
            }
        }

        public static void Select([NotNull] this IEnumerable<ISelectable> selectables, ISelectable selectableToSelect)
        {
            foreach (var selectable in selectables.ToList())
            {
                selectable.IsSelected = selectable == selectableToSelect;
            }
        }

        /// <summary>
        /// Moves the selected annotation to the top z value and shifts the ones above it down by
        /// one. Example: z values 0,1,2,3 with the selected annotation at 1 become 0,3,1,2. An
        /// empty sequence makes Max throw.
        /// </summary>
        public static void ReOrderZIndices(this IEnumerable<IAnnotation> annotations, IAnnotation selectedAnnotation)
        {
            var annotationList = annotations as IList<IAnnotation> ?? annotations.ToList();
            var maxIndex = annotationList.Max(x => x.ZIndex);
            var selectedIndex = selectedAnnotation.ZIndex;
            if (maxIndex == selectedIndex)
            {
                return;
            }

            // The selected annotation is excluded from the loop below, so its new top value is not
            // decremented.
            selectedAnnotation.ZIndex = maxIndex;
            foreach (var annotation in annotationList)
            {
                if (annotation.ZIndex >= selectedIndex && annotation != selectedAnnotation)
                {
                    annotation.ZIndex -= 1;
                }
            }
        }

        /// <summary>
        /// Clears IsDirty on every annotation of every page entry. A null dictionary is ignored.
        /// </summary>
        public static void SetIsDirtyToFalse(this IDictionary<int, IEnumerable<IAnnotation>> annotationDictionary)
        {
            if (annotationDictionary == null)
            {
                return;
            }

            foreach (var annotations in annotationDictionary.Values)
            {
                foreach (var annotation in annotations.ToList())
                {
                    annotation.IsDirty = false;
                }
            }
        }

        /// <summary>
        /// Sets ReadOnly on each part and its pages, then deselects all of that part's annotations.
        /// </summary>
        public static void SetDocumentPartsReadOnlyMode(this IDocument document, bool active)
        {
            if (document.DocumentParts == null)
            {
                return;
            }
            foreach (var documentPart in document.DocumentParts.ToList())
            {
                documentPart.ReadOnly = active;
                documentPart.SetPagesReadOnlyMode(active);
                if (documentPart.AllAnnotations != null)
                {
                    documentPart.AllAnnotations.SelectAnnotation(null);
                }
            }
        }

        public static void SetPagesReadOnlyMode(this IDocumentPart documentPart, bool active)
        {
            if (documentPart.Pages == null)
            {
                return;
            }
            foreach (var page in documentPart.Pages.ToList())
            {
                page.ReadOnly = active;
            }
        }
    }
}
