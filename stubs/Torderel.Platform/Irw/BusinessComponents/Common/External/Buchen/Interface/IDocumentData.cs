// Stand-in for the accounting program's posting interface: the posting data of one receipt that a DMS hands over.
namespace Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface
{
    using System;

    public interface IDocumentData
    {
        string Belegfeld1 { get; }

        string Belegfeld2 { get; }

        short? BuSchluessel { get; }

        string Buchungstext { get; }

        DateTime? Datum { get; }

        string DocumentId { get; }

        int? GegenKonto { get; }

        int? Konto { get; }

        string Kost1 { get; }

        string Kost2 { get; }

        decimal? KostMenge { get; }

        decimal? RechBetrag { get; }

        char? SHKennzeichen { get; }

        decimal? Skonto { get; }

        string Waehrung { get; }
    }
}
