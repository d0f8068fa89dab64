/*
 * The DMS pick-list records that carry no more than the common base field (id, number, text, client): accounts,
 * articles, cost objects, proceedings, projects and order files. Written from their callers in 117, which reads each
 * list as its own record kind and hands it on as IDmsBaseField.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Dms
{
    public interface ISachkonto : Public.Interface.Data.Dms.IDmsBaseField
    {
    }

    public interface IArtikel : Public.Interface.Data.Dms.IDmsBaseField
    {
    }

    public interface IKost : Public.Interface.Data.Dms.IDmsBaseField
    {
    }

    public interface IVorgang : Public.Interface.Data.Dms.IDmsBaseField
    {
    }

    public interface IProjekt : Public.Interface.Data.Dms.IDmsBaseField
    {
    }

    public interface IAuftragsakte : Public.Interface.Data.Dms.IDmsBaseField
    {
    }
}
