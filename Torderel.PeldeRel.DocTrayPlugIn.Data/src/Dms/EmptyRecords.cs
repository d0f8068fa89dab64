/*
 * The empty first entries of DmsDataAccess's pick lists (one per record kind): every text empty. Written from their
 * callers in DmsDataAccess.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Dms
{
    /// <summary>
    /// Each empty record starts every string at string.Empty, whereas the matching Dms record
    /// leaves a string null when its XML attribute is missing, so code reading an empty entry gets
    /// "" rather than null. The setters stay public, so an instance is empty only until something
    /// assigns to it. None of these classes overrides Equals: two new EmptyDocumentStatus objects
    /// compare unequal, and a list lookup such as IndexOf finds only the very instance that was
    /// added.
    /// </summary>
    public class EmptyDocumentStatus : IDocumentStatus
    {
        public string ID { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;
    }

    /// <summary>
    /// This is a plain class without XmlAttribute markings, so it is not shaped like the DMS reply.
    /// Serialized by XmlSerializer, its members would come out as elements, not attributes.
    /// </summary>
    public class EmptyBetreff : IBetreff
    {
        public string ID { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;
    }

    public class EmptyBereich : IBereich
    {
        public string ID { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public string Description_Dms { get; set; } = string.Empty;
    }

    public class EmptyOrdner : IOrdner
    {
        public string ID { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public string Link_ID { get; set; } = string.Empty;

        public string Link_Description { get; set; } = string.Empty;
    }

    /// <summary>
    /// Bereich_Link_ID and Ordner_Link_ID are "" here, so by text comparison an empty register
    /// matches no area or folder whose ID is non-empty.
    /// </summary>
    public class EmptyRegister : IRegister
    {
        public string ID { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public string Bereich_Link_ID { get; set; } = string.Empty;

        public string Ordner_Link_ID { get; set; } = string.Empty;
    }

    public class EmptyZugriffsliste : IZugriffsliste
    {
        public string ID { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;
    }

    public class EmptyBelegStatus : IBelegStatus
    {
        public string ID { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;
    }

    /// <summary>
    /// EmptyVertragStatus has only Description, as IVertragStatus needs no ID; it is the one empty
    /// record without an ID.
    /// </summary>
    public class EmptyVertragStatus : IVertragStatus
    {
        public string Description { get; set; } = string.Empty;
    }

    public class EmptyAuftrag : IAuftrag
    {
        public string ID { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public string Mandant { get; set; } = string.Empty;

        public string Responsibility { get; set; } = string.Empty;

        public string DisplayName { get; set; } = string.Empty;
    }

    public class EmptyMandant : IMandant
    {
        public string ID { get; set; } = string.Empty;

        public string Number { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public string Responsibility { get; set; } = string.Empty;

        /// <summary>
        /// CountBusinessPartner is left null, not 0. That matches what a DmsMandant holds right
        /// after reading, since that property is never filled from XML.
        /// </summary>
        public int? CountBusinessPartner { get; set; }
    }

    /// <summary>
    /// An empty business partner has "" in VariantNumber and Satzart too. A DmsBusinessPartner read
    /// without those attributes has null there, so a test for null does not find the empty entry.
    /// </summary>
    public class EmptyBusinessPartner : IBusinessPartner
    {
        public string ID { get; set; } = string.Empty;

        public string Number { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public string MandantNr { get; set; } = string.Empty;

        public string VariantNumber { get; set; } = string.Empty;

        public string Satzart { get; set; } = string.Empty;
    }

    public class EmptyBusinessPartnerType : IBusinessPartnerType
    {
        public string ID { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;
    }

    /// <summary>
    /// EmptySachkonto, like EmptyArtikel, EmptyKost, EmptyVorgang, EmptyProjekt and
    /// EmptyAuftragsakte, has ID, Number, Description and MandantNr. Its MandantNr "" equals no
    /// client number that has text, so a comparison on MandantNr against a real number never
    /// selects it.
    /// </summary>
    public class EmptySachkonto : ISachkonto
    {
        public string ID { get; set; } = string.Empty;

        public string Number { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public string MandantNr { get; set; } = string.Empty;
    }

    public class EmptyArtikel : IArtikel
    {
        public string ID { get; set; } = string.Empty;

        public string Number { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public string MandantNr { get; set; } = string.Empty;
    }

    public class EmptyKost : IKost
    {
        public string ID { get; set; } = string.Empty;

        public string Number { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public string MandantNr { get; set; } = string.Empty;
    }

    public class EmptyVorgang : IVorgang
    {
        public string ID { get; set; } = string.Empty;

        public string Number { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public string MandantNr { get; set; } = string.Empty;
    }

    public class EmptyProjekt : IProjekt
    {
        public string ID { get; set; } = string.Empty;

        public string Number { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public string MandantNr { get; set; } = string.Empty;
    }

    public class EmptyAuftragsakte : IAuftragsakte
    {
        public string ID { get; set; } = string.Empty;

        public string Number { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public string MandantNr { get; set; } = string.Empty;
    }

    public class EmptyBetreffKnigge : IBetreffKnigge
    {
        public string ID { get; set; } = string.Empty;

        public string FormatRules { get; set; } = string.Empty;

        public string Area_ID { get; set; } = string.Empty;

        public string Folder_ID { get; set; } = string.Empty;

        public string Register_ID { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        /// <summary>
        /// The two bool flags are left at false, the same value a DmsBetreffKnigge gets when its
        /// XML lacks those attributes.
        /// </summary>
        public bool InboundCommunication_Status { get; set; }

        public bool OutboundCommunication_Status { get; set; }
    }

    /// <summary>
    /// MandantGuid and SysRowId are "" here, which is not a GUID text, so parsing them with
    /// Guid.Parse throws FormatException on the empty entry.
    /// </summary>
    public class EmptyWorker : IWorker
    {
        public string DisplayName { get; set; } = string.Empty;

        public string MandantGuid { get; set; } = string.Empty;

        public string SysRowId { get; set; } = string.Empty;

        public string ID { get; set; } = string.Empty;

        public string Number { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public string MandantNr { get; set; } = string.Empty;
    }

    public class EmptyBenutzer : IBenutzer
    {
        public string ID { get; set; } = string.Empty;

        public string Number { get; set; } = string.Empty;

        public string Longname { get; set; } = string.Empty;

        public string Shortname { get; set; } = string.Empty;

        public string LogInName { get; set; } = string.Empty;

        public string AreaID { get; set; } = string.Empty;

        public string AreaDescription { get; set; } = string.Empty;
    }

    /// <summary>
    /// The empty entry for IAktenzeichen is named EmptyReferenceNumber, not after the interface, so
    /// a search for EmptyAktenzeichen finds nothing.
    /// </summary>
    public class EmptyReferenceNumber : IAktenzeichen
    {
        public string ID { get; set; } = string.Empty;

        public string ReferenceNumber { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public string Responsible { get; set; } = string.Empty;

        public string DefaultOrdner { get; set; } = string.Empty;

        public string DefaultRegister { get; set; } = string.Empty;

        public string DefaultBereich { get; set; } = string.Empty;

        public string DefaultPersonId { get; set; } = string.Empty;

        public string DefaultPersonNumber { get; set; } = string.Empty;

        public string DefaultPersonShortname { get; set; } = string.Empty;

        public string Area { get; set; } = string.Empty;

        public string AreaNumber { get; set; } = string.Empty;

        public string Year { get; set; } = string.Empty;

        public string AdditionalInformation { get; set; } = string.Empty;

        /// <summary>
        /// All fifteen members, the Default ones and CompletedKz included, start empty.
        /// </summary>
        public string CompletedKz { get; set; } = string.Empty;
    }

    /// <summary>
    /// EmptyOccasion is the empty IEreignis. Its Date and Year are "" rather than any date, so
    /// under ordinal comparison the entry sorts before every non-empty date text.
    /// </summary>
    public class EmptyOccasion : IEreignis
    {
        public string ID { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public string Date { get; set; } = string.Empty;

        public string Type { get; set; } = string.Empty;

        public string Committee { get; set; } = string.Empty;

        public string Year { get; set; } = string.Empty;

        public string Shortname { get; set; } = string.Empty;

        public string Longname { get; set; } = string.Empty;
    }

    /// <summary>
    /// EmptyCourseOfLecture is the empty ILehrgang. Its DateFrom, DateTo and DateDeleted are ""
    /// here, while a DmsLehrgang read without DateDeleted holds null.
    /// </summary>
    public class EmptyCourseOfLecture : ILehrgang
    {
        public string ID { get; set; } = string.Empty;

        public string ShortID { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public string DateFrom { get; set; } = string.Empty;

        public string DateTo { get; set; } = string.Empty;

        public string DateDeleted { get; set; } = string.Empty;

        public string Year { get; set; } = string.Empty;
    }

    /// <summary>
    /// EmptyPerson's DateDeleted is "" as well, so it differs from a Person read without that
    /// attribute: one is empty, the other null.
    /// </summary>
    public class EmptyPerson : IPerson
    {
        public string ID { get; set; } = string.Empty;

        public string ShortID { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public string Street { get; set; } = string.Empty;

        public string Location { get; set; } = string.Empty;

        public string DateDeleted { get; set; } = string.Empty;
    }

    /// <summary>
    /// EmptyPriority is the empty IPrioritaet, with both ID and Description empty.
    /// </summary>
    public class EmptyPriority : IPrioritaet
    {
        public string ID { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;
    }
}
