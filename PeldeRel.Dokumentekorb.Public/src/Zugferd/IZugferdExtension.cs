// The document tray's public contract (project's own), written from its callers (133).
namespace PeldeRel.Dokumentekorb.Public.Zugferd
{
    /// <summary>How e-invoices are checked in the tray: assisted (with the accounting assistant) or by hand.</summary>
    public interface IZugferdExtension
    {
        ZugferdOperationType ZugferdOperationType { get; }
    }
}
