/*
 * The DDMA server's document object (CLSID C4596C41-...): a lookup template (unique id, object number, area) and a
 * found document (description, path, document id). Its interface id is not in the repo, so it is written without
 * [ComImport]/[Guid].
 */
namespace TORDEREL.DMS.Interop.DVBSTDDDMA001
{
    public interface DvDMSDokument
    {
        string UniqueDokID { get; set; }

        string ObjektNummer { get; set; }

        string Dokumentbeschreibung { get; }

        string Pfad { get; }

        int lDokumentId { get; }

        DvBereich DMSBereichParam { get; }
    }
}
