/*
 * A native Saperion document (the low-level API's wrapper over the archive's COM document): its hex unique id,
 * index properties, check-out state, lock and save.
 */
using System;

namespace Torderel.PeldeRel.Shared.Saperion
{
    public interface IDocument : IDisposable
    {
        string HexUid { get; }

        string GetProperty(string name);

        string CheckedBy();

        bool Lock();

        void Unlock();

        bool SaveChanges();
    }
}
