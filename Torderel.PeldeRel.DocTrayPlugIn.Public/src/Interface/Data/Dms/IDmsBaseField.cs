/*
 * The common shape of a DMS pick-list record (business partner, account, article, cost object...): its id, its number,
 * its text and the client (Mandant) it belongs to. Written from its callers in 130, 117, 133 and 002.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms
{
    public interface IDmsBaseField
    {
        string ID { get; }

        string Number { get; }

        string Description { get; }

        string MandantNr { get; }
    }
}
