// The document tray's public contract (project's own), written from its callers (002's IndexMaskPresentation and
// ExternalDataIndexMaskManager): metadata of a document from an outside source (a tax-office mailbox).
using System;

namespace PeldeRel.Dokumentekorb.Public
{
    public interface IExternalMetadataContainer
    {
        SourceTyp SourceTyp { get; }

        int? AssessmentPeriod { get; }

        string CentralTaxClientNumber { get; }

        DateTime? AssessmentDate { get; }

        string TaxType { get; }
    }
}
