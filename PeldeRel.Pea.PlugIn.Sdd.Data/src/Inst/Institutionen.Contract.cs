// The classes of the institution contract (Torderel.Inst.Contract 1.0, namespace http://xml.torderel.de/inst/v01) that
// Institutionen.torderel.cs and InstitutionController use and the repo lacks (the generator's output for them is
// missing): the lists of Institutionen, the institutions with their numbers, addresses and communication entries.
// Plainest working form: XmlSerializer reads them from the contract's XML.
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Xml.Serialization;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;

    /// <summary>A list of the contract, a node of the object tree under Institutionen.</summary>
    public class InstitutionListe<T> : Collection<T>, IDataObject
    {
        /// <summary>
        /// Holds the lists registered under a key, apart from the list's own items; each list
        /// instance starts with an empty map, so lookups find only what was added to this object
        /// through AddCollection.
        /// </summary>
        private readonly Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

        /// <summary>
        /// Back-reference to the owning node in the object tree; nothing in this class assigns it,
        /// and it is excluded from XML, so it stays null after deserialization until a caller sets
        /// it.
        /// </summary>
        [XmlIgnore]
        public virtual IDataObject Parent { get; set; }

        /// <summary>
        /// Looks only in the registered lists, never in this list's own items; an unknown key gives
        /// null rather than an exception, while a null key makes the dictionary throw
        /// ArgumentNullException.
        /// </summary>
        public virtual IList GetCollection(string key)
        {
            return this.collectionDictionary.TryGetValue(key, out var collection) ? collection : null;
        }

        /// <summary>
        /// The first list registered under a key is kept: a later call with the same key is ignored
        /// and does not replace it, and a null collection is stored like any other value.
        /// </summary>
        public virtual void AddCollection(string key, IList collection)
        {
            // Dictionary.Add would throw ArgumentException on a repeated key, so this check turns
            // a second registration into a no-op.
            if (!this.collectionDictionary.ContainsKey(key))
            {
                this.collectionDictionary.Add(key, collection);
            }
        }
    }

    /// <summary>An institution of one kind: its number and country, its addresses and communication entries.</summary>
    public abstract class InstitutionEintrag
    {
        /// <summary>
        /// Kept as a string, so leading zeros and non-numeric characters in the number survive
        /// deserialization unchanged.
        /// </summary>
        public string Nummer { get; set; }

        public string Land { get; set; }

        /// <summary>
        /// The Adressen element wraps one Adresse element per entry; the class never creates the
        /// list, so the property is null until it is set or read from XML, and callers must check
        /// for null.
        /// </summary>
        [XmlArrayItem("Adresse", IsNullable = false)]
        public AdresseCollection Adressen { get; set; }

        /// <summary>
        /// Read the same way as Adressen: a wrapper element with Kommunikation children, null until
        /// set or read from XML.
        /// </summary>
        [XmlArrayItem("Kommunikation", IsNullable = false)]
        public KommunikationCollection Kommunikationsinfos { get; set; }
    }

    /// <summary>An address of an institution (Art: STR street, PF post-office box, GK large customer).</summary>
    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class Adresse
    {
        /// <summary>
        /// Stored as plain text; the codes listed in the summary are not checked here, so any other
        /// value is accepted as it comes.
        /// </summary>
        public string Art { get; set; }

        public string Land { get; set; }

        public string Ort { get; set; }

        /// <summary>
        /// PLZ is a string so that leading zeros of a postal code are preserved, which an int would
        /// drop.
        /// </summary>
        public string PLZ { get; set; }

        public string Postfach { get; set; }

        public string Strasse { get; set; }
    }

    public class AdresseCollection : InstitutionListe<Adresse>
    {
    }

    /// <summary>A communication entry of an institution (MediumPro: 1 telephone, 2 e-mail, 3 BTX, 4 data, 5 fax, 6 NFX).</summary>
    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class Kommunikation
    {
        /// <summary>
        /// Typed as int, so XmlSerializer throws when the element holds non-numeric text, and an
        /// absent element leaves 0, which is none of the listed codes.
        /// </summary>
        public int MediumPro { get; set; }

        public string NummerAdresse { get; set; }

        /// <summary>
        /// The Kennzeichen values are ints with no range check; when an element is missing the
        /// property keeps its default of 0.
        /// </summary>
        public int KennzeichenStandard { get; set; }

        public int KennzeichenHauptTelefon { get; set; }

        public int KennzeichenHauptEMail { get; set; }

        public int KennzeichenHauptFax { get; set; }
    }

    public class KommunikationCollection : InstitutionListe<Kommunikation>
    {
    }

    /// <summary>
    /// Like every collection here, a named non-generic subclass of InstitutionListe, giving the
    /// serializer and callers a concrete type for one element kind.
    /// </summary>
    public class RequestedInstitutionCollection : InstitutionListe<RequestedInstitution>
    {
    }

    public class EnvironmentInfoCollection : InstitutionListe<EnvironmentInfo>
    {
    }

    /// <summary>
    /// Declares no members, so the serializer only creates an empty object for each element and
    /// ignores any child content; such entries can be counted but carry no data.
    /// </summary>
    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class EnvironmentInfo
    {
    }

    public class AnsprechpartnerCollection : InstitutionListe<Ansprechpartner>
    {
    }

    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class Ansprechpartner
    {
    }

    public class AnnehmendeStelleCollection : InstitutionListe<AnnehmendeStelle>
    {
    }

    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class AnnehmendeStelle
    {
    }

    public class ArbeitsagenturCollection : InstitutionListe<Arbeitsagentur>
    {
    }

    /// <summary>
    /// Gets Nummer, Land and both lists from InstitutionEintrag; only the XML namespace is declared
    /// here.
    /// </summary>
    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class Arbeitsagentur : InstitutionEintrag
    {
    }

    public class FirmenbuchgerichtCollection : InstitutionListe<Firmenbuchgericht>
    {
    }

    /// <summary>
    /// Unlike most institution kinds, it does not derive from InstitutionEintrag, so it has no
    /// number, country, addresses or communication entries.
    /// </summary>
    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class Firmenbuchgericht
    {
    }

    public class KreditinstitutCollection : InstitutionListe<Kreditinstitut>
    {
    }

    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class Kreditinstitut : InstitutionEintrag
    {
    }

    public class KreditinstitutfilialeCollection : InstitutionListe<Kreditinstitutfiliale>
    {
    }

    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class Kreditinstitutfiliale
    {
    }

    public class BerufsgenossenschaftCollection : InstitutionListe<Berufsgenossenschaft>
    {
    }

    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class Berufsgenossenschaft : InstitutionEintrag
    {
    }

    public class BerufsgenossenschaftNiederlassungCollection : InstitutionListe<BerufsgenossenschaftNiederlassung>
    {
    }

    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class BerufsgenossenschaftNiederlassung
    {
    }

    public class BerufsstaendischeOrganisationCollection : InstitutionListe<BerufsstaendischeOrganisation>
    {
    }

    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class BerufsstaendischeOrganisation : InstitutionEintrag
    {
    }

    public class FachgerichtCollection : InstitutionListe<Fachgericht>
    {
    }

    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class Fachgericht : InstitutionEintrag
    {
    }

    public class OrdentlichesGerichtCollection : InstitutionListe<OrdentlichesGericht>
    {
    }

    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class OrdentlichesGericht : InstitutionEintrag
    {
    }

    public class GerichtCollection : InstitutionListe<Gericht>
    {
    }

    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class Gericht
    {
    }

    public class FinanzamtCollection : InstitutionListe<Finanzamt>
    {
    }

    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class Finanzamt : InstitutionEintrag
    {
    }

    public class GemeindeCollection : InstitutionListe<Gemeinde>
    {
    }

    /// <summary>
    /// Has exactly the inherited members of InstitutionEintrag, so it is read from XML just like
    /// Finanzamt or Ihk.
    /// </summary>
    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class Gemeinde : InstitutionEintrag
    {
    }

    public class IhkCollection : InstitutionListe<Ihk>
    {
    }

    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class Ihk : InstitutionEintrag
    {
    }

    public class IndividuelleAnschriftCollection : InstitutionListe<IndividuelleAnschrift>
    {
    }

    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class IndividuelleAnschrift : InstitutionEintrag
    {
    }

    public class KrankenkasseCollection : InstitutionListe<Krankenkasse>
    {
    }

    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class Krankenkasse : InstitutionEintrag
    {
    }

    public class KrankenkassegeschaeftsstelleCollection : InstitutionListe<Krankenkassegeschaeftsstelle>
    {
    }

    /// <summary>
    /// Declares no members and does not derive from InstitutionEintrag, so an element of this kind
    /// deserializes to an empty object.
    /// </summary>
    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class Krankenkassegeschaeftsstelle
    {
    }

    public class LandesverbandCollection : InstitutionListe<Landesverband>
    {
    }

    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class Landesverband : InstitutionEintrag
    {
    }

    public class OberfinanzdirektionCollection : InstitutionListe<Oberfinanzdirektion>
    {
    }

    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class Oberfinanzdirektion : InstitutionEintrag
    {
    }

    public class StaatsanwaltschaftCollection : InstitutionListe<Staatsanwaltschaft>
    {
    }

    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class Staatsanwaltschaft : InstitutionEintrag
    {
    }

    public class SchadensversicherungCollection : InstitutionListe<Schadensversicherung>
    {
    }

    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class Schadensversicherung : InstitutionEintrag
    {
    }

    public class SchadensversicherungNiederlassungCollection : InstitutionListe<SchadensversicherungNiederlassung>
    {
    }

    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class SchadensversicherungNiederlassung
    {
    }

    public class VersorgungswerkCollection : InstitutionListe<Versorgungswerk>
    {
    }

    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class Versorgungswerk : InstitutionEintrag
    {
    }

    public class ZusatzversorgungskasseCollection : InstitutionListe<Zusatzversorgungskasse>
    {
    }

    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class Zusatzversorgungskasse : InstitutionEintrag
    {
    }

    public class SepaBankCollection : InstitutionListe<SepaBank>
    {
    }

    /// <summary>
    /// Declares no members, so any bank details inside a SepaBank element are dropped when the XML
    /// is read.
    /// </summary>
    [XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
    public class SepaBank
    {
    }
}
