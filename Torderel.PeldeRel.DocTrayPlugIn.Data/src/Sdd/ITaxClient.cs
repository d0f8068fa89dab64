// The document tray plug-in's data contract (project's own), written from its callers (002, 117, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd
{
    using System;

    /// <summary>A tax client of the master data: a person or an organisation.</summary>
    public interface ITaxClient
    {
        Guid Id { get; }

        ulong Number { get; }

        string Name { get; }

        ClientType Type { get; }

        ClientState State { get; }
    }
}
