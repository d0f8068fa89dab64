/*
 * The DDMA server's area object (CLSID 8167C3E3-...): the neutral area a query is restricted to. Its interface id is
 * not in the repo, so it is written without [ComImport]/[Guid].
 */
namespace TORDEREL.DMS.Interop.DVBSTDDDMA001
{
    public interface DvBereich
    {
        EnumBereiche NeutralerBereich { get; set; }
    }
}
