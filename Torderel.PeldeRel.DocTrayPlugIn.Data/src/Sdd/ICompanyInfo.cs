// The document tray plug-in's data contract (project's own), written from its callers (002, 117, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd
{
    /// <summary>A company (Unternehmen) linked to a client.</summary>
    public interface ICompanyInfo
    {
        ulong Number { get; }

        string Name { get; }
    }
}
