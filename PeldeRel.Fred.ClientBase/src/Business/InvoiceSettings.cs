/*
 * The Fred client's invoice settings, read from the configuration context "PeldeRel.Fred.ClientBase":
 * Filter is the regular expression a document's first page must match to count as an invoice.
 */
namespace PeldeRel.Fred.ClientBase.Business
{
  public class InvoiceSettings
  {
    public string Filter { get; set; }
  }
}
