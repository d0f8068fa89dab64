// The document tray plug-in's contract (project's own), written from its callers (002, 003, 117, 122, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.Dms
{
    using System.Collections.Generic;

    /// <summary>An invoice-check process: its states before and after the check, its steps and the field conditions that choose it.</summary>
    public interface IInvoiceProcess
    {
        string Name { get; set; }

        string StateBeforeCheck { get; set; }

        string StateAfterCheck { get; set; }

        int InvoiceStepCount { get; set; }

        float AmountAdditionalCheck { get; set; }

        IList<IInvoiceStepDefinition> StepDefinitions { get; set; }

        IDictionary<string, string> Conditions { get; set; }

        bool IsDefault { get; set; }
    }
}
