/*
 * The ZUGFeRD generation of an XML found in a PDF: 1.x (CrossIndustryDocument) or 2.x (CrossIndustryInvoice).
 */
namespace Torderel.ZUGFeRD.ServiceBus.BusinessObjects
{
    public enum ZugFerdVersion
    {
        Unknown,
        Version1,
        Version2
    }
}
