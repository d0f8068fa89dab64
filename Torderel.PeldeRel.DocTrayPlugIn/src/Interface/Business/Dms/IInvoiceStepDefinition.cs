// The document tray plug-in's contract (project's own), written from its callers (002, 003, 117, 122, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.Dms
{
    using System.Collections.Generic;

    /// <summary>One step of an invoice-check process.</summary>
    public interface IInvoiceStepDefinition
    {
        string AllowedGroup { get; set; }

        string Title { get; set; }

        int DependendStep { get; set; }

        float AmountAdditionalCheck { get; set; }

        IList<string> MandatoryFields { get; set; }
    }
}
