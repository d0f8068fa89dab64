/*
 * The DDMA server's document collection that GetDMSQueryColl answers, indexed from 1 to Count. Its interface id is not
 * in the repo, so it is written without [ComImport]/[Guid].
 */
namespace TORDEREL.DMS.Interop.DVBSTDDDMA001
{
    public interface DvDMSDokumentColl
    {
        int Count { get; }

        DvDMSDokument Item(int index);
    }
}
