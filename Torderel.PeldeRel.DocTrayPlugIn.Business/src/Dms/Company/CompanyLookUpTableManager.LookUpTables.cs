/*
 * The rest of CompanyLookUpTableManager (a partial class whose other part is not in the repository, written for the
 * tray): which reader of the DMS data access fills a company's look-up table of the given name.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Business.Dms.Company
{
    using System;

    public partial class CompanyLookUpTableManager
    {
        private ReadLookUpTableDelegate GetLookUpTableDelegate(string tableName)
        {
            switch (tableName)
            {
                case "Artikel":
                    return this.DmsDataAccess.ReadArtikel;
                case "Sachkonto":
                    return this.DmsDataAccess.ReadSachkonto;
                case "Projekt":
                    return this.DmsDataAccess.ReadProjekt;
                case "Vorgang":
                    return this.DmsDataAccess.ReadVorgang;
                case "Auftragsakte":
                    return this.DmsDataAccess.ReadAuftragsakte;
                default:
                    throw new ArgumentException("Unknown look-up table: " + tableName, nameof(tableName));
            }
        }
    }
}
