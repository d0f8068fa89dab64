/*
 * Declares the shapes in which the add-in receives DMS records and the data-access contracts that
 * return them. IDmsDataAccess and IDmsBaDataAccess hand out lists or single instances of the
 * record interfaces. The DmsListDropDownInfo and DisplayName attributes on the record properties
 * set, per column, visibility, position, width, how typed text is matched and how rows are sorted.
 * Properties without that attribute carry data for callers but get no pick-list settings. Several
 * records also implement IIdentifier, so code can read or assign an ID without knowing the
 * concrete record type.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Dms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// Its attributes number the columns 1 to 12 with no duplicates, hidden ones included, so a new
    /// property needs a free position. Only ReferenceNumber, Description, Responsible,
    /// DefaultRegister and DefaultPersonShortname are marked visible. There are four sort keys:
    /// ReferenceNumber, then Area, then AreaNumber, then Year.
    /// </summary>
    public interface IAktenzeichen : IIdentifier
    {
        /// <summary>
        /// Redeclares ID with only a getter, hiding the get/set ID of IIdentifier. An implementing
        /// class must still supply a writable ID for code that goes through IIdentifier; one public
        /// property with get and set satisfies both declarations.
        /// </summary>
        string ID { get; }

        /// <summary>
        /// First visible column and first sort key, matched by StartsWith. Description below uses
        /// Contains instead, so text typed for this column must match its beginning.
        /// </summary>
        [DisplayName("Aktenzeichen")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 1, Sort = true, SortPosition = 1,
                                                                       SearchStrategy = Presentation.DmsDropDownSearchStrategy.StartsWith,
                                                                       SortComparer = Presentation.DmsSortComparer.Default, WidthAbsolut = 120, GridColumnWidth = 120)]
        string ReferenceNumber { get; }

        [DisplayName("Bezeichnung")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 2, SearchStrategy = Presentation.DmsDropDownSearchStrategy.Contains,
                                                                       WidthAbsolut = 150, GridColumnWidth = 150)]
        string Description { get; }

        [DisplayName("Erlediger")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 3, SearchStrategy = Presentation.DmsDropDownSearchStrategy.StartsWith,
                                                                       WidthAbsolut = 150, GridColumnWidth = 150)]
        string Responsible { get; }

        /// <summary>
        /// Hidden but still holds Position 4, so the visible columns after it skip that number;
        /// DefaultBereich at 6 is hidden the same way.
        /// </summary>
        [DisplayName("Vorbel.: Ordner")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = false, Position = 4, SearchStrategy = Presentation.DmsDropDownSearchStrategy.StartsWith,
                                                                       WidthAbsolut = 150, GridColumnWidth = 150)]
        string DefaultOrdner { get; }

        [DisplayName("Vorbel.: Register")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 5, SearchStrategy = Presentation.DmsDropDownSearchStrategy.StartsWith,
                                                                       WidthAbsolut = 150, GridColumnWidth = 150)]
        string DefaultRegister { get; }

        [DisplayName("Vorbel.: Bereich")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = false, Position = 6, SearchStrategy = Presentation.DmsDropDownSearchStrategy.StartsWith,
                                                                       WidthAbsolut = 50, GridColumnWidth = 50)]
        string DefaultBereich { get; }

        /// <summary>
        /// Has no DmsListDropDownInfo, unlike its neighbours DefaultPersonNumber and
        /// DefaultPersonShortname, so it gets no pick-list settings.
        /// </summary>
        string DefaultPersonId { get; }

        /// <summary>
        /// Identical search means typed text must equal the whole value before this hidden column
        /// can select a row.
        /// </summary>
        [DisplayName("Vorbel.: Person (Kennnummer)")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = false, Position = 7, SearchStrategy = Presentation.DmsDropDownSearchStrategy.Identical,
                                                                       WidthAbsolut = 60, GridColumnWidth = 60)]
        string DefaultPersonNumber { get; }

        [DisplayName("Vorbel.: Person (Kurzname)")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 8, SearchStrategy = Presentation.DmsDropDownSearchStrategy.StartsWith,
                                                                       WidthAbsolut = 150, GridColumnWidth = 150)]
        string DefaultPersonShortname { get; }

        /// <summary>
        /// Hidden second sort key; it only decides order between rows whose ReferenceNumber values
        /// compare equal.
        /// </summary>
        [DisplayName("Bereich")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = false, Position = 9, SearchStrategy = Presentation.DmsDropDownSearchStrategy.Identical,
                                                                       Sort = true, SortPosition = 2,
                                                                       WidthAbsolut = 70, GridColumnWidth = 70)]
        string Area { get; }

        /// <summary>
        /// Third sort key, also hidden and matched with Identical; it orders rows whose
        /// ReferenceNumber and Area both compare equal.
        /// </summary>
        [DisplayName("Bereich-Nr.")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = false, Position = 10, SearchStrategy = Presentation.DmsDropDownSearchStrategy.Identical,
                                                                       Sort = true, SortPosition = 3,
                                                                       WidthAbsolut = 60, GridColumnWidth = 60)]
        string AreaNumber { get; }

        /// <summary>
        /// Last sort key and the only one with Descending set in this interface. The value is a
        /// string, so its order comes from the Default comparer and not from a numeric type.
        /// </summary>
        [DisplayName("Jahr")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = false, Position = 11, SearchStrategy = Presentation.DmsDropDownSearchStrategy.Identical,
                                                                       Sort = true, SortPosition = 4, Descending = true, SortComparer = Presentation.DmsSortComparer.Default,
                                                                       WidthAbsolut = 50, GridColumnWidth = 50)]
        string Year { get; }

        [DisplayName("Zusatz")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = false, Position = 12, SearchStrategy = Presentation.DmsDropDownSearchStrategy.Contains,
                                                                       WidthAbsolut = 90, GridColumnWidth = 90)]
        string AdditionalInformation { get; }

        /// <summary>
        /// No attribute, so it gets no pick-list settings.
        /// </summary>
        string CompletedKz { get; }
    }

    /// <summary>
    /// Sizes its columns with WidthPercent instead of absolute widths; ID and Description are both
    /// visible, prefix-matched sort keys, ID first.
    /// </summary>
    public interface IAuftrag
    {
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 1, Sort = true, SortPosition = 1, WidthPercent = 20, SearchStrategy = Presentation.DmsDropDownSearchStrategy.StartsWith)]
        string ID { get; }

        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 2, Sort = true, SortPosition = 2, WidthPercent = 95, SearchStrategy = Presentation.DmsDropDownSearchStrategy.StartsWith)]
        string Description { get; }

        string Mandant { get; }

        string Responsibility { get; }

        /// <summary>
        /// Hidden, matched only by exact equality, and marked sortable without a SortPosition.
        /// </summary>
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = false, Sort = true, WidthPercent = 95, SearchStrategy = Presentation.DmsDropDownSearchStrategy.Identical)]
        string DisplayName { get; }
    }

    /// <summary>
    /// A single visible, sortable, prefix-matched column; ID is carried for callers without
    /// pick-list settings.
    /// </summary>
    public interface IBelegStatus
    {
        string ID { get; }

        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Sort = true, WidthPercent = 95, SearchStrategy = Presentation.DmsDropDownSearchStrategy.StartsWith)]
        string Description { get; }
    }

    /// <summary>
    /// Only Longname carries pick-list settings; it is marked SortPosition 2 although no other
    /// property here claims position 1.
    /// </summary>
    public interface IBenutzer : IIdentifier
    {
        string ID { get; }

        string Number { get; }

        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 1, Sort = true, SortPosition = 2, SearchStrategy = Presentation.DmsDropDownSearchStrategy.Contains)]
        string Longname { get; }

        string Shortname { get; }

        string LogInName { get; }

        string AreaID { get; }

        string AreaDescription { get; }
    }

    /// <summary>
    /// Description itself has no attribute; the pick list uses Description_Dms, matched anywhere in
    /// the text.
    /// </summary>
    public interface IBereich
    {
        string ID { get; }

        string Description { get; }

        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Sort = true, WidthPercent = 140, SearchStrategy = Presentation.DmsDropDownSearchStrategy.Contains)]
        string Description_Dms { get; }
    }

    public interface IBetreff
    {
        string ID { get; }

        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 1, Sort = true, SortPosition = 1, WidthPercent = 40, SearchStrategy = Presentation.DmsDropDownSearchStrategy.StartsWith)]
        string Description { get; }
    }

    /// <summary>
    /// Adds a variant number and a record type field to the IDmsBaseField shape that IDmsDataAccess
    /// returns for business-partner lists.
    /// </summary>
    public interface IBusinessPartner : Public.Interface.Data.Dms.IDmsBaseField
    {
        string VariantNumber { get; }

        /// <summary>
        /// The only setter in this interface, so Satzart can be assigned on a partner object after
        /// it has been read.
        /// </summary>
        string Satzart { get; set; }
    }
    
    /// <summary>
    /// ID is prefix-matched and sorted first; Description is matched anywhere in the text and
    /// sorted second.
    /// </summary>
    public interface IBusinessPartnerType
    {
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 1, Sort = true, SortPosition = 1, SearchStrategy = Presentation.DmsDropDownSearchStrategy.StartsWith)]
        string ID { get; }

        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 2, Sort = true, SortPosition = 2, SearchStrategy = Presentation.DmsDropDownSearchStrategy.Contains)]
        string Description { get; }
    }

    /// <summary>
    /// Maps tax numbers, tax IDs and VAT IDs to accounting data or a business-partner ID. The
    /// returned string is the same kind of ID that IDmsDataAccess.ReadSpecifiedBusinessPartnerById
    /// takes.
    /// </summary>
    public interface IDmsBaDataAccess
    {
        /// <summary>
        /// Reads the accounting information for the given tax information.
        /// </summary>
        /// <returns>an OcrAccountingInfo class instance if one is found. Otherwise <code>null</code>.</returns>
        Public.Interface.Data.Dms.IOcrAccountingInfo ReadAccountForTaxInformation(string taxNumber, string taxId, string clientNr);

        /// <summary>
        /// Reads a specified business partner for given parameter from the DMS master data
        /// </summary>
        /// <param name="companyNumber">The company number to search for</param>
        /// <param name="vatId">This is the value for the field vat-id that the businnesspartner has</param>
        /// <returns>The ID for the businesspartner (from property IBusinessPartner.Id)</returns>
        string ReadBusinessPartnerFromDmsMasterData(string companyNumber, string vatId);

        /// <summary>
        /// Reads a specified business partner for given parameter from the OCR archive data
        /// </summary>
        /// <param name="companyNumber">The company number to search for</param>
        /// <param name="vatId">This is the value for the field vat-id that the businnesspartner has</param>
        /// <param name="taxId">This is the value for the field steuer-id that the businnesspartner has</param>
        /// <returns>The ID for the businesspartner (from property IBusinessPartner.Id)</returns>
        string ReadBusinessPartnerFromOcrArchiveData(string companyNumber, string vatId, string taxId);
    }

    /// <summary>
    /// Read contract for the DMS lists. Most methods return a whole list of one record kind, often
    /// narrowed by a mandant number or a parent value; the Acl variants also take a userIds string.
    /// </summary>
    public interface IDmsDataAccess
    {
        IList<IDocumentStatus> ReadDocumentStatus();

        IList<IDocumentStatus> ReadBoDocumentStatus();

        IList<IBelegStatus> ReadBelegStatus();

        IList<IVertragStatus> ReadVertragStatus();

        IList<IBetreffKnigge> ReadBetreffKnigge();

        IList<IBetreff> ReadBetreff();

        /// <summary>
        /// ReadBereichAcl narrows by userIds while ReadBereich takes no filter.
        /// </summary>
        IList<IBereich> ReadBereichAcl(string userIds);

        IList<IBereich> ReadBereich();

        /// <summary>
        /// The plain Ordner read filters by a bereich value, the Acl form by a link ID; IOrdner
        /// exposes a matching Link_ID.
        /// </summary>
        IList<IOrdner> ReadOrdnerAcl(string linkID, string userIds);

        IList<IOrdner> ReadOrdner(string bereich);

        /// <summary>
        /// The Acl parameters bereichLinkId and ordnerLinkId match IRegister.Bereich_Link_ID and
        /// Ordner_Link_ID; the plain form takes bereich and ordner values instead.
        /// </summary>
        IList<IRegister> ReadRegisterAcl(string bereichLinkId, string ordnerLinkId, string userIds);

        IList<IRegister> ReadRegister(string bereich, string ordner);

        IList<IZugriffsliste> ReadZugriffsliste();

        /// <summary>
        /// Two lookups return the same worker type, one keyed by a mandant GUID and one by a
        /// mandant ID; IWorker carries both MandantGuid and MandantNr.
        /// </summary>
        IList<IWorker> ReadWorker(string mandantGuid);

        IList<IWorker> ReadWorkerByMandantId(string mandantId);

        IList<IAuftrag> ReadAuftrag(string mandantNr);

        /// <summary>
        /// ReadVorgang, ReadProjekt and ReadAuftragsakte all return the generic IDmsBaseField shape
        /// for a mandant number.
        /// </summary>
        IList<Public.Interface.Data.Dms.IDmsBaseField> ReadVorgang(string mandantNr);

        IList<Public.Interface.Data.Dms.IDmsBaseField> ReadProjekt(string mandantNr);

        IList<Public.Interface.Data.Dms.IDmsBaseField> ReadAuftragsakte(string mandantNr);

        /// <summary>
        /// Returns a list even though it takes a single mandant number.
        /// </summary>
        IList<IMandant> ReadMandant(string mandantNr);

        IList<IMandant> ReadAlleMandanten();

        IMandantBoVorbelegung ReadMandantBoVorbelegung();

        Public.Interface.Data.Dms.IQueryConfiguration GetBusinessPartnersConfiguration();

        /// <summary>
        /// Takes debKredMandantNr, while the two business-partner reads that follow take mandantNr
        /// plus a partner type and a caller-chosen topN.
        /// </summary>
        int GetBusinessPartnersCount(string debKredMandantNr);

        IList<Public.Interface.Data.Dms.IDmsBaseField> ReadBusinessPartner(int topN, string mandantNr, string businessPartnerType);

        IList<Public.Interface.Data.Dms.IDmsBaseField> ReadBusinessPartnerTopNBySearchString(int topN, string searchString, string mandantNr, string businessPartnerType);

        /// <summary>
        /// Takes the ID string that the IDmsBaDataAccess partner lookups return.
        /// </summary>
        IBusinessPartner ReadSpecifiedBusinessPartnerById(string id);

        /// <summary>
        /// Reads a specified business partner for given parameter
        /// </summary>
        /// <param name="companyNumber">The company number to search for</param>
        /// <param name="variantNumber">The value for the field abweichende-nummer that the businnesspartner has</param>
        /// <returns>A businesspartner object created from the data that was read</returns>
        IBusinessPartner ReadSpecifiedBusinessPartnerByAbwNr(string companyNumber, string variantNumber);

        /// <summary>
        /// Reads a specified business partner for given parameter
        /// </summary>
        /// <param name="companyNumber">The company number to search for</param>
        /// <param name="businessPartnerNumber">The nummer of the businesspartner to search for</param>
        /// <returns>A businesspartner object created from the data that was read</returns>
        IBusinessPartner ReadSpecifiedBusinessPartner(string companyNumber, string businessPartnerNumber);

        IList<IBusinessPartnerType> ReadBusinessPartnerTypes();
        
        IList<Public.Interface.Data.Dms.IDmsBaseField> ReadSachkonto(string mandantNr);

        IList<Public.Interface.Data.Dms.IDmsBaseField> ReadArtikel(string mandantNr);

        IList<Public.Interface.Data.Dms.IDmsBaseField> ReadKost(string mandantNr, string kostIdentifier);

        /// <summary>
        /// Reports only through its out parameters, an error code and a user name for the given
        /// pnr, so callers must read both after the call.
        /// </summary>
        void CheckUserId(string pnr, out int errorCode, out string userName);

        IList<IBenutzer> ReadBenutzer();

        IList<IBenutzer> ReadBoBenutzer();

        /// <summary>
        /// Takes the UIWorkItem and the current selection and returns the chosen entries as
        /// strings; IEmployeeDataAccess.BrowseMultiple has the same shape with UInt32 numbers.
        /// </summary>
        IList<string> BrowseMultipleUsers(Framework.PresentationModel.UIWorkItem uiWorkItem, IList<string> currentSelection);

        /// <summary>
        /// The list read narrows by userIds; ReadActiveReferenceNumbers takes no user filter.
        /// </summary>
        IList<IAktenzeichen> ReadReferenceNumbersAcl(string userIds);

        IList<IAktenzeichen> ReadActiveReferenceNumbers();

        /// <summary>
        /// Single-record form of the Acl read: one reference number plus the userIds string.
        /// </summary>
        IAktenzeichen ReadReferenceNumberByIdAcl(string referenceNumber, string userIds);

        /// <summary>
        /// Ereignis, Lehrgang and Person each have a list read and a single read by ID that returns
        /// one instance of the same interface.
        /// </summary>
        IList<IEreignis> ReadAllOccasions();

        IEreignis ReadOccasion(string occasionId);

        IList<ILehrgang> ReadAllActiveCoursesOfLecture();

        ILehrgang ReadCourseOfLecture(string courseOfLectureId);

        IList<IPerson> ReadAllActivePersons();

        IPerson ReadPerson(string personId);

        IList<IPrioritaet> ReadAllPriorities();

        IList<IFundstelle> ReadAllPlacesOfFinding();
    }

    /// <summary>
    /// Hands out one DMS database connection through a read-only property.
    /// </summary>
    public interface IDmsDbConnectionManager
    {
        Framework.Data.ITorderelSqlConnection DmsDbConnection { get; }
    }

    /// <summary>
    /// Same attribute layout as IBelegStatus.
    /// </summary>
    public interface IDocumentStatus
    {
        string ID { get; }

        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Sort = true, WidthPercent = 95, SearchStrategy = Presentation.DmsDropDownSearchStrategy.StartsWith)]
        string Description { get; }
    }

    /// <summary>
    /// Only Description is sorted. Description, Shortname and Longname use ContainsAlphanumeric,
    /// Year needs an exact match, and Date is the one hidden column.
    /// </summary>
    public interface IEreignis : IIdentifier
    {
        string ID { get; }

        [DisplayName("Ereignis")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 1, Sort = true, SortPosition = 1, SearchStrategy = Presentation.DmsDropDownSearchStrategy.ContainsAlphanumeric,
                                                                       WidthAbsolut = 200, GridColumnWidth = 200)]
        string Description { get; }

        [DisplayName("Datum")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = false, Position = 2, SearchStrategy = Presentation.DmsDropDownSearchStrategy.Contains,
                                                                       WidthAbsolut = 100, GridColumnWidth = 100)]
        string Date { get; }

        [DisplayName("Typ")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 3, SearchStrategy = Presentation.DmsDropDownSearchStrategy.StartsWith,
                                                                       WidthAbsolut = 100, GridColumnWidth = 100)]
        string Type { get; }

        [DisplayName("Kremium")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 4, SearchStrategy = Presentation.DmsDropDownSearchStrategy.StartsWith,
                                                                       WidthAbsolut = 110, GridColumnWidth = 110)]
        string Committee { get; }

        [DisplayName("Jahr")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 5, SearchStrategy = Presentation.DmsDropDownSearchStrategy.Identical,
                                                                       WidthAbsolut = 50, GridColumnWidth = 50)]
        string Year { get; }

        [DisplayName("Kurzbezeichnung")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 6, SearchStrategy = Presentation.DmsDropDownSearchStrategy.ContainsAlphanumeric,
                                                                       WidthAbsolut = 110, GridColumnWidth = 110)]
        string Shortname { get; }

        [DisplayName("Langbezeichnung")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 7, SearchStrategy = Presentation.DmsDropDownSearchStrategy.ContainsAlphanumeric,
                                                                       WidthAbsolut = 110, GridColumnWidth = 110)]
        string Longname { get; }
    }

    /// <summary>
    /// Its only column sets no width, unlike the other records that carry a DisplayName.
    /// </summary>
    public interface IFundstelle
    {
        string ID { get; }

        [DisplayName("Fundstelle")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 1, Sort = true, SortPosition = 1,
                                                                       SearchStrategy = Presentation.DmsDropDownSearchStrategy.ContainsAlphanumeric,
                                                                       SortComparer = Presentation.DmsSortComparer.Default)]
        string Description { get; }
    }

    /// <summary>
    /// Shared ID with getter and setter, implemented by IAktenzeichen, IBenutzer, IEreignis,
    /// ILehrgang and IPerson. Each of them redeclares ID with only a getter, so the setter is
    /// reachable only through an IIdentifier reference.
    /// </summary>
    public interface IIdentifier
    {
        string ID { get; set; }
    }

    /// <summary>
    /// ShortID is the first sort key and uses NumericalStringComparer; DateFrom, DateTo,
    /// DateDeleted and Year are plain strings without pick-list settings.
    /// </summary>
    public interface ILehrgang : IIdentifier
    {
        string ID { get; }

        [DisplayName("Lehrgangs-ID")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 1, Sort = true, SortPosition = 1,
                                                                       SearchStrategy = Presentation.DmsDropDownSearchStrategy.StartsWith,
                                                                       SortComparer = Presentation.DmsSortComparer.NumericalStringComparer,
                                                                       WidthAbsolut = 150, GridColumnWidth = 150)]
        string ShortID { get; }

        [DisplayName("Kurzname")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 2, Sort = true, SortPosition = 2,
                                                                       SearchStrategy = Presentation.DmsDropDownSearchStrategy.ContainsAlphanumeric,
                                                                       WidthAbsolut = 200, GridColumnWidth = 200)]
        string Description { get; }

        string DateFrom { get; }

        string DateTo { get; }

        string DateDeleted { get; }

        string Year { get; }
    }

    /// <summary>
    /// Number sorts first with NumericalStringComparer and Description second; Responsibility has
    /// no pick-list settings.
    /// </summary>
    public interface IMandant
    {
        string ID { get; }

        [DisplayName("Nummer")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 1, Sort = true, SortPosition = 1, SearchStrategy = Presentation.DmsDropDownSearchStrategy.StartsWith,
            SortComparer = Presentation.DmsSortComparer.NumericalStringComparer)]
        string Number { get; }

        [DisplayName("Bezeichnung")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 2, Sort = true, SortPosition = 2, SearchStrategy = Presentation.DmsDropDownSearchStrategy.Contains)]
        string Description { get; }

        string Responsibility { get; }

        /// <summary>
        /// Nullable and, unlike the other members, settable, so a count can be assigned to the
        /// mandant after it has been read.
        /// </summary>
        int? CountBusinessPartner { get; set; }
    }

    /// <summary>
    /// Repeats the Number and Description column layout of IMandant, without Responsibility and the
    /// count; ReadMandantBoVorbelegung returns a single instance.
    /// </summary>
    public interface IMandantBoVorbelegung
    {
        string ID { get; }

        [DisplayName("Nummer")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 1, Sort = true, SortPosition = 1,
                                                                       SearchStrategy = Presentation.DmsDropDownSearchStrategy.StartsWith,
                                                                       SortComparer = Presentation.DmsSortComparer.NumericalStringComparer)]
        string Number { get; }

        [DisplayName("Bezeichnung")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 2, Sort = true, SortPosition = 2, SearchStrategy = Presentation.DmsDropDownSearchStrategy.Contains)]
        string Description { get; }
    }

    /// <summary>
    /// Only Description forms a column, matched with ContainsAlphanumeric; Link_ID and
    /// Link_Description carry data without pick-list settings.
    /// </summary>
    public interface IOrdner
    {
        string ID { get; }

        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Sort = true, WidthPercent = 160, SearchStrategy = Presentation.DmsDropDownSearchStrategy.ContainsAlphanumeric)]
        string Description { get; }

        string Link_ID { get; }

        string Link_Description { get; }
    }

    /// <summary>
    /// ShortID is shown but has Sort = false, so Description, at SortPosition 1, is the only sort
    /// key.
    /// </summary>
    public interface IPerson : IIdentifier
    {
        string ID { get; }

        [DisplayName("Kennnummer")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 1, Sort = false, SearchStrategy = Presentation.DmsDropDownSearchStrategy.StartsWith,
                                                                       SortComparer = Presentation.DmsSortComparer.NumericalStringComparer,
                                                                       WidthAbsolut = 120, GridColumnWidth = 120)]
        string ShortID { get; }

        [DisplayName("Kurzname")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 2, Sort = true, SortPosition = 1, SearchStrategy = Presentation.DmsDropDownSearchStrategy.ContainsAlphanumeric,
                                                                       WidthAbsolut = 150, GridColumnWidth = 150)]
        string Description { get; }

        [DisplayName("Straße")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 3, SearchStrategy = Presentation.DmsDropDownSearchStrategy.StartsWith,
                                                                       WidthAbsolut = 120, GridColumnWidth = 120)]
        string Street { get; }

        [DisplayName("Ort")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position =  4, SearchStrategy = Presentation.DmsDropDownSearchStrategy.StartsWith,
                                                                       WidthAbsolut = 70, GridColumnWidth = 70)]
        string Location { get; }

        string DateDeleted { get; }
    }

    /// <summary>
    /// A single visible, prefix-matched column, sorted with the Default comparer.
    /// </summary>
    public interface IPrioritaet
    {
        string ID { get; }

        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 1, Sort = true, SortPosition = 1,
                                                                       SearchStrategy = Presentation.DmsDropDownSearchStrategy.StartsWith,
                                                                       SortComparer = Presentation.DmsSortComparer.Default)]
        [DisplayName("Beschreibung")]
        string Description { get; }
    }

    /// <summary>
    /// One column from Description; the two link IDs carry no pick-list settings.
    /// </summary>
    public interface IRegister
    {
        string ID { get; }

        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Sort = true, WidthPercent = 170, SearchStrategy = Presentation.DmsDropDownSearchStrategy.ContainsAlphanumeric)]
        string Description { get; }

        string Bereich_Link_ID { get; }

        string Ordner_Link_ID { get; }
    }

    /// <summary>
    /// Has no ID member, unlike the other status records, so Description is all a row carries.
    /// </summary>
    public interface IVertragStatus
    {
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Sort = true, WidthPercent = 95, SearchStrategy = Presentation.DmsDropDownSearchStrategy.StartsWith)]
        string Description { get; }
    }

    /// <summary>
    /// Number and Description are the visible sort keys in that order; DisplayName is hidden and
    /// exact-match only.
    /// </summary>
    public interface IWorker
    {
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = false, SearchStrategy = Presentation.DmsDropDownSearchStrategy.Identical)]
        string DisplayName { get; }

        string MandantGuid { get; }

        string SysRowId { get; }

        string ID { get; }

        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 1, Sort = true, SortPosition = 1, SearchStrategy = Presentation.DmsDropDownSearchStrategy.StartsWith)]
        string Number { get; }

        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Position = 2, Sort = true, SortPosition = 2, SearchStrategy = Presentation.DmsDropDownSearchStrategy.Contains)]
        string Description { get; }

        string MandantNr { get; }
    }

    /// <summary>
    /// A single visible, sortable column from Description, matched with ContainsAlphanumeric.
    /// </summary>
    public interface IZugriffsliste
    {
        string ID { get; }

        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Sort = true, WidthPercent = 140, SearchStrategy = Presentation.DmsDropDownSearchStrategy.ContainsAlphanumeric)]
        string Description { get; }
    }
}
