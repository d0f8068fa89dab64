/*
 * Holds a tax client's GUID, number, name, type and state as plain settable properties behind
 * ITaxClient, with no logic.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd
{
    using System;

    using Torderel.PeldeRel.DocTrayPlugIn.PlugInModel;

    internal sealed class TaxClient : ITaxClient
    {
        public Guid Id { get; set; }
        public ulong Number { get; set; }
        public string Name { get; set; }
        public ClientType Type { get; set; }
        public ClientState State { get; set; }
    }
}
