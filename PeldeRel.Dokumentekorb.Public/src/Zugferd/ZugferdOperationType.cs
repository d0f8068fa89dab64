// The document tray's public contract (project's own), written from its callers (133).
namespace PeldeRel.Dokumentekorb.Public.Zugferd
{
    public enum ZugferdOperationType
    {
        ZUGFeRDManual,
        ZUGFeRDAssisted,
    }
}
