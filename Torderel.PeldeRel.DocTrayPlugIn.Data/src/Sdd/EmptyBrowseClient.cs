// The document tray plug-in's data layer (117's own, not in the repository), written from its callers in 117.
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd
{
    using System;

    /// <summary>The empty first entry of the client pick list.</summary>
    public class EmptyBrowseClient : IBrowseClient
    {
        public Guid ID => Guid.Empty;

        public ulong? Number => null;

        public int SortOrder { get; set; }

        public string Name => string.Empty;

        public string TaxNumber => string.Empty;

        public bool IsCentralClient => false;
    }
}
