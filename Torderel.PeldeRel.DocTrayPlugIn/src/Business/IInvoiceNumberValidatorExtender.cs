// The document tray plug-in's contract (project's own), written from its callers (002, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>Checks an invoice number of the company mask against the number pattern.</summary>
    public interface IInvoiceNumberValidatorExtender : ICustomIndexDataValidatorExtender
    {
    }
}
