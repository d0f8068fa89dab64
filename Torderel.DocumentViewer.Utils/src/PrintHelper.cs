/*
 * Printing from the viewer: a document can be printed when one of its parts is a printable file
 * (not a DTA/SEPA record, not XPS, of a known type); printing hands the document to the print
 * service through PrintProcessHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;

namespace Torderel.DocumentViewer.Utils
{
    public static class PrintHelper
    {
        public static bool CanPrint(IEnumerable<IDocumentPart> documentParts)
        {
            return documentParts != null && documentParts.Any(part =>
                part.FileDefinition != null
                && !part.FileDefinition.IsDtaSepa
                && part.FileDefinition.FileType != FileType.Xps
                && part.FileDefinition.FileType != FileType.Unknown);
        }

        public static void Print(IDocument document, Action noDocumentSelected)
        {
            if (document == null)
            {
                noDocumentSelected();
                return;
            }
            new PrintProcessHelper().Print(document);
        }
    }
}
