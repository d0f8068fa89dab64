/*
 * The Sdd browse contract the e-invoice company search reads with: its contract name and data environment.
 */
namespace Torderel.ZUGFeRD.ServiceBus.Contracts.ErInvoiceSearch
{
    public static class ErInvoiceSearchContract
    {
        public const string Contract = "Torderel.Sdd.Contract.Browse.5.0";

        public const string DataEnvironment = "Torderel.DataEnvironment.Default";
    }
}
