// The document tray plug-in's public contract (project's own), written from its caller, 002's company mask
// (DoAutomation), which asks each such extender after a company or a filing location was chosen.
namespace Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Business
{
    using global::PeldeRel.Dokumentekorb.Public;
    using Torderel.Framework.Extenders;

    /// <summary>An automation's extender of the company mask.</summary>
    public interface IIndexMaskAutomationExtenderCompany : IExtender
    {
        /// <summary>Fills the mask's values for the chosen company; whether it changed any.</summary>
        bool DoAutomationAfterCompanySelected(ITrayDocument document, string companyNumber);

        /// <summary>Fills the mask's values for the chosen (invoice) filing location; whether it changed any.</summary>
        bool DoAutomationAfterFilingLocationSelected(ITrayDocument document, string companyNumber);
    }
}
