/*
 * Internal per-document flags and the native document object, settable by code that casts to this
 * interface; IsDocumentModifiable can only be read.
 */
namespace Torderel.PeldeRel.Shared.Base.PrivateInterfaces
{
    public interface IDmsDocumentInternal
    {
        bool ReadOnly { get; set; }

        object NativeDocument { get; set; }

        bool IsLink { get; set; }

        bool IndexTableDataWins { get; set; }

        bool IsDocumentModifiable { get; }

        bool OwnsLock { get; set; }
    }
} //ns
