/*
 * Decides whether a divider shows after the current page. It shows only for the last page of a
 * part that is not the last part. It is hidden for a one-part document, for a page found in no
 * part, and when the next part is empty and is either the final part or the only non-empty part is
 * the current one. Checks run in order and the first match collapses the divider.
 */
using System.Linq;
using System.Windows;
using Torderel.DocumentViewer.Contracts.Interfaces;

namespace Torderel.DocumentViewer.Controls;

internal static class TrennstrichBehaviorHelper
{
    internal static Visibility GetTrennstrichVisibility(IPage currentPage, IDocument document)
    {
        if (currentPage == null) return Visibility.Collapsed;
        if (document == null) return Visibility.Collapsed;
        if (document.DocumentParts.Count() == 1) return Visibility.Collapsed;
        if (IsCurrentPageInLastDocPart(currentPage, document)) return Visibility.Collapsed;
        if (IsCurrentPageTheLastPageInItsDocPartAndTheNextDocumentPartsAreEmpty(currentPage, document)) return Visibility.Collapsed;
        if (!IsCurrentPageTheLastPageInItsDocPart(currentPage, document)) return Visibility.Collapsed;
        return Visibility.Visible;
    }

    private static bool IsCurrentPageInLastDocPart(IPage currentPage, IDocument document)
    {
        return TryGetCorrespondingDocPart(currentPage, document, out var documentPart) &&
               documentPart == document.DocumentParts.Last();
    }

    private static bool IsCurrentPageTheLastPageInItsDocPart(IPage currentPage, IDocument document)
    {
        return TryGetCorrespondingDocPart(currentPage, document, out var documentPart) &&
               documentPart.Pages.Count() == documentPart.Pages.ToList().IndexOf(currentPage) + 1;
    }

    /// <summary>
    /// Example: parts A (3 pages), B (empty) and C (2 pages), on page 3 of A. B is empty, but B is
    /// not last and C has pages, so this returns false and the divider shows. With only A and an
    /// empty B it returns true.
    /// </summary>
    private static bool IsCurrentPageTheLastPageInItsDocPartAndTheNextDocumentPartsAreEmpty(IPage currentPage, IDocument document)
    {
        TryGetCorrespondingDocPart(currentPage, document, out IDocumentPart docPartOfCurrentPage);
        if (docPartOfCurrentPage == null) return false;

        var parts = document.DocumentParts.ToList();
        var indexOfDocPartOfCurrentPage = parts.IndexOf(docPartOfCurrentPage);
        // A part with no following part is the last part, which an earlier check already handles.
        if (indexOfDocPartOfCurrentPage + 1 >= parts.Count) return false;
        // A page is last in its part when its index plus one equals the page count, for example
        // index 2 of 3 pages.
        if (docPartOfCurrentPage.Pages.Count() != docPartOfCurrentPage.Pages.ToList().IndexOf(currentPage) + 1) return false;

        var next = parts[indexOfDocPartOfCurrentPage + 1];
        // Looks at pages in every part except the current one, including parts before it.
        var othersAreEmpty = !parts.Where(x => !(x == docPartOfCurrentPage)).Any(x => x.Pages.Any());
        return !next.Pages.Any() && (parts.Last() == next || othersAreEmpty);
    }

    private static bool TryGetCorrespondingDocPart(IPage currentPage, IDocument document, out IDocumentPart documentPart)
    {
        // The first part that contains the page is used. A page found in no part gives null and
        // false.
        documentPart = document.DocumentParts.FirstOrDefault(d => d.Pages.Contains(currentPage));
        return documentPart != null;
    }
}
