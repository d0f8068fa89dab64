/*
 * Op-codes of the Fred client's invoice manager: fulltext from OCR XML and invoice data.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.Fred.OpCodes
{
    public sealed class BusinessModule : FredComponent
    {
        private const Module MODULE = Module.Business;

        public static readonly OPCode GetFulltextFromXml = Create(1);

        public static readonly OPCode GetInvoiceData = Create(2);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
        }
    }
}
