/*
 * The DDMA server's document-management object as the service creates it (CLSID C4596C44-..., created through
 * Activator and cast to this type): its default interface IDvDMS. The coclass interface's own id is not in the repo,
 * so it is written without [ComImport]/[Guid]; a live COM object casts to it only where the interop library is present.
 */
namespace TORDEREL.DMS.Interop.DVBSTDDDMA001
{
    public interface DvDMS : IDvDMS
    {
    }
}
