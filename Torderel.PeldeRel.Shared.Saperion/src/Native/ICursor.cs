/*
 * A native Saperion cursor over the documents a mask or query selected.
 */
using System;

namespace Torderel.PeldeRel.Shared.Saperion
{
    public interface ICursor : IDisposable
    {
        IDocument Document { get; }

        int Count { get; }

        void First();

        void Next();
    }
}
