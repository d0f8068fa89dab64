/*
 * Area values 0 to 33. GetDocumentGuids sets the chosen value as NeutralerBereich on both the
 * template document and the area object. DocumentLinkData writes it by name into the Bereich
 * parameter.
 */
using System.Runtime.InteropServices;
namespace TORDEREL.DMS.Interop.DVBSTDDDMA001
{
    /// <summary>
    /// TypeIdentifier makes this local enum type-equivalent to any other enum with the same scope
    /// GUID and name, so values pass to and from the COM library unchanged.
    /// </summary>
    [TypeIdentifier("E1AC9C60-0D10-11D3-8B46-0000F6923D0A", "TORDEREL.DMS.Interop.DVBSTDDDMA001.EnumBereiche")]
    public enum EnumBereiche
    {
        /// <summary>
        /// An area value with no matching member would show up in the Bereich parameter as a
        /// number.
        /// </summary>
        DDMA_BER_UNDEFINED = 0,
        DDMA_BER_MANDANTEN = 1,
        DDMA_BER_GEMEINDEN = 2,
        DDMA_BER_FINANZAEMTER = 3,
        DDMA_BER_MITARBEITER = 4,
        DDMA_BER_BANKEN = 5,
        DDMA_BER_INDIVIDUELLE_ADDR1 = 6,
        DDMA_BER_INDIVIDUELLE_ADDR2 = 7,
        DDMA_BER_INDIVIDUELLE_ADDR3 = 8,
        DDMA_BER_INDIVIDUELLE_ADDR4 = 9,
        DDMA_BER_KANZLEI = 10,
        DDMA_BER_ADRESSATEN = 11,
        DDMA_BER_BERUFSGENOSSENSCHAFTEN = 12,
        DDMA_BER_FINANZGERICHTE = 13,
        DDMA_BER_KRANKENKASSEN = 14,
        DDMA_BER_LANDESVERBAENDE = 15,
        DDMA_BER_OBERFINANZDIREKTIONEN = 16,
        DDMA_BER_VERSORGUNGSWERKE = 17,
        DDMA_BER_ARBEITSAEMTER = 18,
        DDMA_BER_IHK = 19,
        DDMA_BER_BERUFSSTAENDISCHE_ORGANISATIONEN = 20,
        DDMA_BER_FACHGERICHTE = 21,
        DDMA_BER_ORDENTLICHE_GERICHTE = 22,
        DDMA_BER_STAATSANWALTSCHAFTEN = 23,
        DDMA_BER_INDIVIDUELLE_ANSCHRIFTEN = 24,
        DDMA_BER_SCHADENSVERSICHERUNGEN = 25,
        DDMA_BER_AKTEN = 26,
        DDMA_BER_ZUSATZVERSORGUNGSKASSEN = 27,
        DDMA_BER_EIGENE_ABLAGE = 28,
        DDMA_BER_FIRMA = 29,
        DDMA_BER_KUNDEN = 30,
        DDMA_BER_LIEFERANTEN = 31,
        DDMA_BER_ARTIKEL = 32,
        DDMA_BER_KANZLEIMANDANTEN = 33
    }
}
