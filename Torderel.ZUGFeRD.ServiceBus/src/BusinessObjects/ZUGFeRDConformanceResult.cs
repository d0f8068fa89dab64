/*
 * How an XML found in a PDF conforms to ZUGFeRD; XmlVersionConflict marks an XML whose version does not match its PDF's.
 */
namespace Torderel.ZUGFeRD.ServiceBus.BusinessObjects
{
    public enum ZUGFeRDConformanceResult
    {
        Conform,
        XmlVersionConflict
    }
}
