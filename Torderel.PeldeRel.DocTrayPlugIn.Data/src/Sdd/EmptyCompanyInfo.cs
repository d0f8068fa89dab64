// The document tray plug-in's data layer (117's own, not in the repository), written from its callers in 117.
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd
{
    /// <summary>The empty first entry of the company pick list.</summary>
    public class EmptyCompanyInfo : ICompanyInfo
    {
        public ulong Number => 0;

        public string Name => string.Empty;
    }
}
