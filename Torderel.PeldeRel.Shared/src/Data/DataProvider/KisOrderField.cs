/*
 * Gathers the column names of an order record, which combines order data with client, company,
 * subject group, branch, cost centre and contact columns. All members are const, so their values
 * are compiled into every calling assembly, and a changed column name needs those assemblies
 * rebuilt. Some constant names differ in case from their values (AnzahlOn holds "AnzahlON"), so
 * lookups must use the value.
 */
namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
    /// <summary>
    /// Ein Auftrag im Konzernverfahren
    /// </summary>
    public static class KisOrderField
    {
        // KIS


        public const string AnzahlOn = "AnzahlON";
        /// <summary>
        /// The three Abhol columns form one group that shares a prefix.
        /// </summary>
        public const string AbholDatum = "AbholDatum";
        public const string AbholZeit = "AbholZeit";
        public const string AbholSatz = "AbholSatz";


        /// <summary>
        /// Order number and descriptive columns; Aj, Vj and Wj are used exactly as they stand.
        /// </summary>
        public const string Auftrnr = "Auftrnr";
        public const string Aj = "Aj";
        public const string Auftrbez = "Auftrbez";
        public const string Vj = "Vj";
        public const string Wj = "Wj";

        /// <summary>
        /// The constant is spelled Mdtguid but holds "MdtGuid", so matching must go by the value.
        /// </summary>
        public const string Mdtguid = "MdtGuid";
        public const string Mdtnr = "Mdtnr";
        public const string Mdtbez = "Mdtbez";

        public const string SachgebGuid = "SachgebGuid";
        public const string Sachgrbez = "Sachgrbez";
        public const string Sachgrnr = "Sachgrnr";
        public const string Sachgebbez = "Sachgebbez";
        public const string Sachgebkurzbez = "Sachgebkurzbez";

        /// <summary>
        /// Equals KisCompanyField.UnternehmenGuid, while Untmdtnr and Untmdtbez differ in case from
        /// that class's "UntMdtNr" and "UntMdtBez".
        /// </summary>
        public const string UntGuid = "UntGuid";
        public const string Untmdtnr = "Untmdtnr";
        public const string Untmdtbez = "Untmdtbez";

        /// <summary>
        /// Holds its own column, separate from UntGuid.
        /// </summary>
        public const string UntmdtGuid = "UntmdtGuid";

        public const string Mdttyp = "Mdttyp";

        public const string Auftrart = "Auftrart";
        public const string Auftrartlang = "Auftrartlang";
        public const string AuftrartGrup = "AuftrartGrup";
        public const string AuftrartGruplang = "AuftrartGruplang";

        public const string AnlageDat = "AnlageDat";

        public const string GesStatAbw = "GesStatAbw";

        public const string GesStatAbr = "GesStatAbr";

        public const string NiedlassGuid = "NiedlassGuid";

        public const string Niedlassbez = "Niedlassbez";

        public const string Niedlassnr = "Niedlassnr";

        public const string Niedlassbezkurz = "Niedlassbezkurz";

        public const string KostGuid = "KostGuid";

        public const string KostBez = "KostBez";

        public const string KostBezKurz = "KostBezKurz";

        public const string AuftrGuid = "AuftrGuid";

        /// <summary>
        /// Constant names use Vw while the values use VW, for example "AuftrVWNr".
        /// </summary>
        public const string AuftrVwNr = "AuftrVWNr";

        public const string AuftrVwNameKurz = "AuftrVWNameKurz";

        public const string AuftrVwName = "AuftrVWName";

        public const string AuftrVwTelNr = "AuftrVWTelNr";

        public const string UntgrArt = "UntgrArt";

        /// <summary>
        /// Partner columns follow the same Nr, NameKurz, Name, TelNr pattern as the AuftrVw
        /// contact.
        /// </summary>
        public const string Partnernr = "Partnernr";

        public const string PartnerNameKurz = "PartnerNameKurz";

        public const string PartnerName = "PartnerName";

        public const string PartnerTelNr = "PartnerTelNr";

        /// <summary>
        /// A second contact set that mirrors the AuftrVw columns with a 2 in each name.
        /// </summary>
        public const string AuftrVw2Nr = "AuftrVW2Nr";
        public const string AuftrVw2NameKurz = "AuftrVW2NameKurz";
        public const string AuftrVw2Name = "AuftrVW2Name";
        public const string AuftrVw2TelNr = "AuftrVW2TelNr";

        /// <summary>
        /// The Mandatsvw columns repeat the four-part contact pattern.
        /// </summary>
        public const string MandatsvwNr = "MandatsvwNr";

        public const string MandatsvwNameKurz = "MandatsvwNameKurz";

        public const string MandatsvwName = "MandatsvwName";

        public const string MandatsvwTelNr = "MandatsvwTelNr";
    }
}
