// The document tray plug-in's data contract (project's own), written from its callers (002, 117, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd
{
    using System;

    /// <summary>A client (Mandant) in the filing mask's pick list.</summary>
    public interface IBrowseClient
    {
        Guid ID { get; }

        ulong Number { get; }

        string Name { get; }

        string TaxNumber { get; }

        /// <summary>Whether the client is a central client whose companies' orders count too.</summary>
        bool IsCentralClient { get; }
    }
}
