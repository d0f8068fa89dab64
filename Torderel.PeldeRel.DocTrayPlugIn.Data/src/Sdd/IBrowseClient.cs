// The document tray plug-in's data contract (project's own), written from its callers (002, 117, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd
{
    using System;

    /// <summary>A client (Mandant) in the filing mask's pick list.</summary>
    public interface IBrowseClient
    {
        Guid ID { get; }

        /// <summary>The client number; none for the pick list's empty entry.</summary>
        ulong? Number { get; }

        /// <summary>Position in the filing mask's pick list (suggested clients first).</summary>
        int SortOrder { get; set; }

        string Name { get; }

        string TaxNumber { get; }

        /// <summary>Whether the client is a central client whose companies' orders count too.</summary>
        bool IsCentralClient { get; }
    }
}
