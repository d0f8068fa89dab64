/*
 * The root of the DMS data service's answers (contract "PeldeRel.Contract.1.0") as DmsDataAccess reads them: one list
 * per element, each record's fields as XML attributes named after the record interface's members. Written from its
 * callers in 117 (DmsDataAccess, DmsBaDataAccess). The Sdd service stand-in answers with the root "Response".
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Dms
{
    using System.Xml.Serialization;

    /// <summary>
    /// XmlSerializer accepts only a root element named Response in no namespace. A reply whose root
    /// has another name, or declares a default xmlns, makes Deserialize throw
    /// InvalidOperationException instead of giving an empty object. Each list below is matched by
    /// the element name given in its XmlElement attribute, not by the property name. A property can
    /// therefore be renamed freely, while changing one of those strings changes which elements it
    /// receives. For example, &lt;Response&gt;&lt;Bereich ID="A"/&gt;&lt;Bereich
    /// ID="B"/&gt;&lt;/Response&gt; fills Bereich with two entries.
    /// </summary>
    [XmlRoot("Response", Namespace = "")]
    public class Dms
    {
        /// <summary>
        /// XmlElement on a list means the entries stand unwrapped and repeated directly under the
        /// root, with no enclosing list element. Element names are compared case-sensitively, so an
        /// element spelled dokuStatus is not DokuStatus and is skipped as unknown.
        /// </summary>
        [XmlElement("DokuStatus")]
        public System.Collections.Generic.List<DmsDocumentStatus> DokuStatus { get; set; }

        /// <summary>
        /// BoDokuStatus reads into the same record type as DokuStatus, and the two lists differ
        /// only in the element they come from. A change to DmsDocumentStatus therefore alters what
        /// both lists accept.
        /// </summary>
        [XmlElement("BoDokuStatus")]
        public System.Collections.Generic.List<DmsDocumentStatus> BoDokuStatus { get; set; }

        /// <summary>
        /// Betreff entries keep only an ID and a Description attribute; any other attribute on them
        /// is not stored.
        /// </summary>
        [XmlElement("Betreff")]
        public System.Collections.Generic.List<DmsBetreff> Betreff { get; set; }

        /// <summary>
        /// Bereich and BereichAcl share DmsBereich, so both yield ID, Description and
        /// Description_Dms. Which list an entry lands in depends only on its element name.
        /// </summary>
        [XmlElement("Bereich")]
        public System.Collections.Generic.List<DmsBereich> Bereich { get; set; }

        [XmlElement("BereichAcl")]
        public System.Collections.Generic.List<DmsBereich> BereichAcl { get; set; }

        /// <summary>
        /// Ordner and OrdnerAcl likewise share DmsOrdner, with its Link_ID and Link_Description
        /// attributes.
        /// </summary>
        [XmlElement("Ordner")]
        public System.Collections.Generic.List<DmsOrdner> Ordner { get; set; }

        [XmlElement("OrdnerAcl")]
        public System.Collections.Generic.List<DmsOrdner> OrdnerAcl { get; set; }

        /// <summary>
        /// Register and RegisterAcl share DmsRegister, which holds Bereich_Link_ID and
        /// Ordner_Link_ID as plain text. Nothing in this class ties those values to entries of the
        /// Bereich or Ordner lists.
        /// </summary>
        [XmlElement("Register")]
        public System.Collections.Generic.List<DmsRegister> Register { get; set; }

        [XmlElement("RegisterAcl")]
        public System.Collections.Generic.List<DmsRegister> RegisterAcl { get; set; }

        /// <summary>
        /// The element name here is the upper-case ACL; an element spelled Acl is not matched.
        /// </summary>
        [XmlElement("ACL")]
        public System.Collections.Generic.List<DmsZugriffsliste> ACL { get; set; }

        [XmlElement("BelegStatus")]
        public System.Collections.Generic.List<DmsBelegStatus> BelegStatus { get; set; }

        /// <summary>
        /// VertragStatus entries keep only their Description, because DmsVertragStatus has no ID
        /// property; an ID attribute sent on them is dropped.
        /// </summary>
        [XmlElement("VertragStatus")]
        public System.Collections.Generic.List<DmsVertragStatus> VertragStatus { get; set; }

        [XmlElement("Auftrag")]
        public System.Collections.Generic.List<DmsAuftrag> Auftrag { get; set; }

        /// <summary>
        /// Mandant entries fill DmsMandant, whose CountBusinessPartner is not taken from the XML at
        /// all.
        /// </summary>
        [XmlElement("Mandant")]
        public System.Collections.Generic.List<DmsMandant> Mandant { get; set; }

        [XmlElement("MandantBoVorbelegung")]
        public System.Collections.Generic.List<DmsMandantBoVorbelegung> MandantBoVorbelegung { get; set; }

        [XmlElement("BusinessPartner")]
        public System.Collections.Generic.List<DmsBusinessPartner> BusinessPartner { get; set; }

        [XmlElement("BusinessPartnerType")]
        public System.Collections.Generic.List<DmsBusinessPartnerType> BusinessPartnerType { get; set; }

        [XmlElement("Sachkonto")]
        public System.Collections.Generic.List<DmsSachkonto> Sachkonto { get; set; }

        [XmlElement("Artikel")]
        public System.Collections.Generic.List<DmsArtikel> Artikel { get; set; }

        /// <summary>
        /// Kost1 and Kost2 both read into DmsKost. They are told apart only by the list an entry
        /// ends up in, not by any field of the record.
        /// </summary>
        [XmlElement("Kost1")]
        public System.Collections.Generic.List<DmsKost> Kost1 { get; set; }

        [XmlElement("Kost2")]
        public System.Collections.Generic.List<DmsKost> Kost2 { get; set; }

        [XmlElement("Vorgang")]
        public System.Collections.Generic.List<DmsVorgang> Vorgang { get; set; }

        [XmlElement("Projekt")]
        public System.Collections.Generic.List<DmsProjekt> Projekt { get; set; }

        [XmlElement("Auftragsakte")]
        public System.Collections.Generic.List<DmsAuftragsakte> Auftragsakte { get; set; }

        [XmlElement("BetreffKnigge")]
        public System.Collections.Generic.List<DmsBetreffKnigge> BetreffKnigge { get; set; }

        /// <summary>
        /// The element is Personal while the record type is DmsWorker. The mapping comes from this
        /// attribute, so renaming the class leaves the expected XML unchanged.
        /// </summary>
        [XmlElement("Personal")]
        public System.Collections.Generic.List<DmsWorker> Personal { get; set; }

        [XmlElement("Benutzer")]
        public System.Collections.Generic.List<DmsBenutzer> Benutzer { get; set; }

        /// <summary>
        /// BoBenutzer shares DmsBenutzer with Benutzer, so both lists carry the same seven
        /// attributes.
        /// </summary>
        [XmlElement("BoBenutzer")]
        public System.Collections.Generic.List<DmsBenutzer> BoBenutzer { get; set; }

        [XmlElement("Aktenzeichen")]
        public System.Collections.Generic.List<DmsAktenzeichen> Aktenzeichen { get; set; }

        [XmlElement("Ereignis")]
        public System.Collections.Generic.List<DmsEreignis> Ereignis { get; set; }

        [XmlElement("Lehrgang")]
        public System.Collections.Generic.List<DmsLehrgang> Lehrgang { get; set; }

        [XmlElement("Person")]
        public System.Collections.Generic.List<DmsPerson> Person { get; set; }

        [XmlElement("Prioritaet")]
        public System.Collections.Generic.List<DmsPrioritaet> Prioritaet { get; set; }

        /// <summary>
        /// A further list needs both its own property with an XmlElement name here and a record
        /// class with XmlAttribute members below.
        /// </summary>
        [XmlElement("Fundstelle")]
        public System.Collections.Generic.List<DmsFundstelle> Fundstelle { get; set; }
    }

    /// <summary>
    /// An XmlAttribute without a name maps the property to an attribute of exactly that name, case
    /// included: ID reads ID="…" but not id="…", which is ignored as unknown. A missing attribute
    /// leaves the string null. XmlSerializer needs the implicit public parameterless constructor
    /// and the public setters, even where the record interface declares only a getter, as
    /// IBetreffKnigge does.
    /// </summary>
    public class DmsDocumentStatus : IDocumentStatus
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Description { get; set; }
    }

    public class DmsBetreff : IBetreff
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Description { get; set; }
    }

    public class DmsBereich : IBereich
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        /// <summary>
        /// The attribute name keeps the underscore, so the XML must spell it Description_Dms.
        /// </summary>
        [XmlAttribute]
        public string Description_Dms { get; set; }
    }

    public class DmsOrdner : IOrdner
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        /// <summary>
        /// Link_ID and Link_Description are read as plain text; no link to another list is resolved
        /// here.
        /// </summary>
        [XmlAttribute]
        public string Link_ID { get; set; }

        [XmlAttribute]
        public string Link_Description { get; set; }
    }

    public class DmsRegister : IRegister
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        [XmlAttribute]
        public string Bereich_Link_ID { get; set; }

        [XmlAttribute]
        public string Ordner_Link_ID { get; set; }
    }

    public class DmsZugriffsliste : IZugriffsliste
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Description { get; set; }
    }

    public class DmsBelegStatus : IBelegStatus
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Description { get; set; }
    }

    /// <summary>
    /// DmsVertragStatus is the only record here without an ID property, so two entries with the
    /// same Description cannot be told apart by any field.
    /// </summary>
    public class DmsVertragStatus : IVertragStatus
    {
        [XmlAttribute]
        public string Description { get; set; }
    }

    public class DmsAuftrag : IAuftrag
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        /// <summary>
        /// Mandant is kept as the attribute's text, not as a reference to an entry of the Mandant
        /// list.
        /// </summary>
        [XmlAttribute]
        public string Mandant { get; set; }

        [XmlAttribute]
        public string Responsibility { get; set; }

        [XmlAttribute]
        public string DisplayName { get; set; }
    }

    public class DmsMandant : IMandant
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Number { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        [XmlAttribute]
        public string Responsibility { get; set; }

        /// <summary>
        /// XmlIgnore keeps this property out of both reading and writing. After deserialization it
        /// is null even if the element carries a CountBusinessPartner attribute, and any value has
        /// to be set afterwards. Because the type is int?, null stays distinct from a count of 0.
        /// </summary>
        [XmlIgnore]
        public int? CountBusinessPartner { get; set; }
    }

    public class DmsMandantBoVorbelegung : IMandantBoVorbelegung
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Number { get; set; }

        [XmlAttribute]
        public string Description { get; set; }
    }

    public class DmsBusinessPartner : IBusinessPartner
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Number { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        /// <summary>
        /// MandantNr, VariantNumber and Satzart are text, so a number such as 00123 keeps its
        /// leading zeros.
        /// </summary>
        [XmlAttribute]
        public string MandantNr { get; set; }

        [XmlAttribute]
        public string VariantNumber { get; set; }

        [XmlAttribute]
        public string Satzart { get; set; }
    }

    public class DmsBusinessPartnerType : IBusinessPartnerType
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Description { get; set; }
    }

    public class DmsSachkonto : ISachkonto
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Number { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        [XmlAttribute]
        public string MandantNr { get; set; }
    }

    public class DmsArtikel : IArtikel
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Number { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        [XmlAttribute]
        public string MandantNr { get; set; }
    }

    public class DmsKost : IKost
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Number { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        [XmlAttribute]
        public string MandantNr { get; set; }
    }

    public class DmsVorgang : IVorgang
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Number { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        [XmlAttribute]
        public string MandantNr { get; set; }
    }

    public class DmsProjekt : IProjekt
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Number { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        [XmlAttribute]
        public string MandantNr { get; set; }
    }

    public class DmsAuftragsakte : IAuftragsakte
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Number { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        [XmlAttribute]
        public string MandantNr { get; set; }
    }

    public class DmsBetreffKnigge : IBetreffKnigge
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string FormatRules { get; set; }

        [XmlAttribute]
        public string Area_ID { get; set; }

        [XmlAttribute]
        public string Folder_ID { get; set; }

        [XmlAttribute]
        public string Register_ID { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        /// <summary>
        /// A bool attribute is parsed as xs:boolean: true, false, 1 and 0 are accepted, while True
        /// or yes makes the whole Deserialize call throw. When the attribute is absent, the
        /// property stays false.
        /// </summary>
        [XmlAttribute]
        public bool InboundCommunication_Status { get; set; }

        /// <summary>
        /// The same parsing applies here, so one bad value in any BetreffKnigge entry loses the
        /// whole reply, not just that entry.
        /// </summary>
        [XmlAttribute]
        public bool OutboundCommunication_Status { get; set; }
    }

    public class DmsWorker : IWorker
    {
        [XmlAttribute]
        public string DisplayName { get; set; }

        /// <summary>
        /// MandantGuid and SysRowId stay strings, so no GUID format is checked while reading.
        /// </summary>
        [XmlAttribute]
        public string MandantGuid { get; set; }

        [XmlAttribute]
        public string SysRowId { get; set; }

        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Number { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        [XmlAttribute]
        public string MandantNr { get; set; }
    }

    public class DmsBenutzer : IBenutzer
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Number { get; set; }

        [XmlAttribute]
        public string Longname { get; set; }

        [XmlAttribute]
        public string Shortname { get; set; }

        [XmlAttribute]
        public string LogInName { get; set; }

        [XmlAttribute]
        public string AreaID { get; set; }

        [XmlAttribute]
        public string AreaDescription { get; set; }
    }

    public class DmsAktenzeichen : IAktenzeichen
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string ReferenceNumber { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        [XmlAttribute]
        public string Responsible { get; set; }

        [XmlAttribute]
        public string DefaultOrdner { get; set; }

        [XmlAttribute]
        public string DefaultRegister { get; set; }

        [XmlAttribute]
        public string DefaultBereich { get; set; }

        [XmlAttribute]
        public string DefaultPersonId { get; set; }

        [XmlAttribute]
        public string DefaultPersonNumber { get; set; }

        [XmlAttribute]
        public string DefaultPersonShortname { get; set; }

        [XmlAttribute]
        public string Area { get; set; }

        [XmlAttribute]
        public string AreaNumber { get; set; }

        /// <summary>
        /// Year is text, so it is neither range-checked nor parsed; 0 and an empty attribute both
        /// pass.
        /// </summary>
        [XmlAttribute]
        public string Year { get; set; }

        [XmlAttribute]
        public string AdditionalInformation { get; set; }

        [XmlAttribute]
        public string CompletedKz { get; set; }
    }

    public class DmsEreignis : IEreignis
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        /// <summary>
        /// Date is kept as the text sent, so comparing two Date values compares strings, not dates.
        /// </summary>
        [XmlAttribute]
        public string Date { get; set; }

        [XmlAttribute]
        public string Type { get; set; }

        [XmlAttribute]
        public string Committee { get; set; }

        [XmlAttribute]
        public string Year { get; set; }

        [XmlAttribute]
        public string Shortname { get; set; }

        [XmlAttribute]
        public string Longname { get; set; }
    }

    public class DmsLehrgang : ILehrgang
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string ShortID { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        /// <summary>
        /// DateFrom, DateTo and DateDeleted are text as well. A missing DateDeleted reads as null,
        /// not as an empty string.
        /// </summary>
        [XmlAttribute]
        public string DateFrom { get; set; }

        [XmlAttribute]
        public string DateTo { get; set; }

        [XmlAttribute]
        public string DateDeleted { get; set; }

        [XmlAttribute]
        public string Year { get; set; }
    }

    public class DmsPerson : IPerson
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string ShortID { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        [XmlAttribute]
        public string Street { get; set; }

        [XmlAttribute]
        public string Location { get; set; }

        [XmlAttribute]
        public string DateDeleted { get; set; }
    }

    public class DmsPrioritaet : IPrioritaet
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Description { get; set; }
    }

    public class DmsFundstelle : IFundstelle
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Description { get; set; }
    }
}
