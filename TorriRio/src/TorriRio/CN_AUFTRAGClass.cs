/*
 * Holds one order row as a set of strings that COM clients create by ProgId or CLSID, fill, and
 * read back through dispatch properties. Each property is a plain getter and setter over its own
 * private field. No property reads, checks or derives another, and every field is null until a
 * caller assigns it. The only side effect is in the constructor, which reports each new instance
 * to DmsRecorder before any property can be used. Related values, such as a cost-centre text and
 * its KZL ID and number, are stored separately, and keeping them consistent is up to the caller.
 */
#pragma warning disable CS0109
namespace TorriRio
{
    /// <summary>
    /// The GUID is the CLSID under which COM registration exposes the class, and the ProgId lets
    /// script clients create it by name. Changing either one breaks existing registrations and any
    /// client that creates the object. ClassInterfaceType.None means no class interface is
    /// generated, so COM clients reach the members only through the interfaces the class
    /// implements. FCanCreate marks the class as creatable from the type library.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("FFA17CEF-44EF-401F-80E0-4160E7F769FF")]
    [global::System.Runtime.InteropServices.ProgIdAttribute("TorriRio.CN_AUFTRAG")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class CN_AUFTRAGClass : CN_AUFTRAG, _CN_AUFTRAG
    {
        /// <summary>
        /// Backing field for m_strTableName. No code in the class assigns it, so it holds only what
        /// a caller sets and stays null otherwise.
        /// </summary>
        private string tableName;
        /// <summary>
        /// Each remaining field backs exactly one property below, in the same order, and no other
        /// member reads or writes it.
        /// </summary>
        private string auftragAjNr;
        private string auftragVj;
        private string auftragWj;
        private string auftragBez;
        private string mandantNr;
        private string mandantId;
        private string auftragVerantw;
        private string auftragAbrechnung;
        private string auftragAbwicklung;
        /// <summary>
        /// The creation date is kept as text without parsing, so its format is whatever the caller
        /// supplies, and ordering by it compares characters, not dates.
        /// </summary>
        private string auftragAnlagedatum;
        private string auftragArtengruppe;
        private string auftragKst;
        private string auftragNl;
        private string auftragSachgebiet;
        private string auftragUnternehmen;
        /// <summary>
        /// Stored as a string like the rest, so the timestamp passes through unchanged and this
        /// class never compares or refreshes it.
        /// </summary>
        private string sysTimestamp;
        private string auftragArtengrBez;
        private string auftragArt;
        private string auftragArtBez;
        /// <summary>
        /// The kzl fields pair an ID with a number for company, branch, subject area and cost
        /// centre. Each pair is two separate fields, so setting one never fills the other.
        /// </summary>
        private string kzlUntId;
        private string kzlUntNr;
        private string kzlNlId;
        private string kzlNlNr;
        private string kzlSgId;
        private string kzlSgNr;
        private string kzlKstId;
        private string kzlKstNr;
        /// <summary>
        /// Partner ID, number and name are independent as well, so changing the ID leaves any
        /// previously stored name in place.
        /// </summary>
        private string auftragPartnerId;
        private string auftragPartnerNr;
        private string auftragPartnerName;

        /// <summary>
        /// Runs on every instantiation, whether COM creates the object through its ProgId or
        /// managed code calls new. It takes no arguments, which COM activation requires.
        /// </summary>
        public CN_AUFTRAGClass()
        {
            // Reports ConstructorCall with the runtime type's full name. Because GetType() is
            // used, a derived class would report its own name instead of CN_AUFTRAGClass. If this
            // call throws, the exception leaves the constructor and the caller gets no instance.
            global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyInfrastructureModule.ConstructorCall, this.GetType().FullName);
        }

        /// <summary>Der Name der Tabelle</summary>
        [global::System.Runtime.InteropServices.DispId(1073938432)]
        public string m_strTableName
        {
            // The getter repeats the property's DispId so that a dispatch get and put address the
            // same member. BStr marshalling passes the string to COM as a BSTR, and a null field
            // goes out as a null BSTR.
            [global::System.Runtime.InteropServices.DispId(1073938432)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.tableName;
            }

            // The incoming BSTR arrives as a managed string and is stored as it is, with no
            // trimming, length check or rejection of null or empty values.
            [global::System.Runtime.InteropServices.DispId(1073938432)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                this.tableName = value;
            }
        }

        /// <summary>Auftragsnr.</summary>
        [global::System.Runtime.InteropServices.DispId(1073938433)]
        public string m_strAUFTRAG_AJ_NR
        {
            // Property DispIds go up by one per property in declaration order, from 1073938432 for
            // m_strTableName to 1073938462 for m_strAUFTRAG_PARTNER_NAME. Because each ID is
            // written out explicitly, moving a property keeps its ID. A new property needs an
            // unused number so that two members never share a dispatch ID.
            [global::System.Runtime.InteropServices.DispId(1073938433)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.auftragAjNr;
            }

            [global::System.Runtime.InteropServices.DispId(1073938433)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                // The order number is stored as a string, so leading zeros are kept and no numeric
                // range is enforced.
                this.auftragAjNr = value;
            }
        }

        [global::System.Runtime.InteropServices.DispId(1073938434)]
        public string m_strAUFTRAG_VJ
        {
            // Uses DispId 1073938434, between m_strAUFTRAG_AJ_NR and m_strAUFTRAG_WJ. Like its
            // neighbours, it only returns and stores its string.
            [global::System.Runtime.InteropServices.DispId(1073938434)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.auftragVj;
            }

            [global::System.Runtime.InteropServices.DispId(1073938434)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                this.auftragVj = value;
            }
        }

        /// <summary>Wirtschaftsjahr</summary>
        [global::System.Runtime.InteropServices.DispId(1073938435)]
        public string m_strAUFTRAG_WJ
        {
            [global::System.Runtime.InteropServices.DispId(1073938435)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                // The year values are strings, so "07" and "7" are different values, and this
                // class converts neither one.
                return this.auftragWj;
            }

            [global::System.Runtime.InteropServices.DispId(1073938435)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                this.auftragWj = value;
            }
        }

        /// <summary>Auftrags-Bezeichnung</summary>
        [global::System.Runtime.InteropServices.DispId(1073938436)]
        public string m_strAUFTRAG_BEZ
        {
            [global::System.Runtime.InteropServices.DispId(1073938436)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.auftragBez;
            }

            [global::System.Runtime.InteropServices.DispId(1073938436)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                this.auftragBez = value;
            }
        }

        /// <summary>MandantNr</summary>
        [global::System.Runtime.InteropServices.DispId(1073938437)]
        public string m_strMANDANT_NR
        {
            [global::System.Runtime.InteropServices.DispId(1073938437)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.mandantNr;
            }

            [global::System.Runtime.InteropServices.DispId(1073938437)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                // m_strMANDANT_NR and m_strMANDANT_ID are independent. Setting the number leaves
                // the ID unchanged, so a caller that switches clients must set both.
                this.mandantNr = value;
            }
        }

        /// <summary>ID MandantNr</summary>
        [global::System.Runtime.InteropServices.DispId(1073938438)]
        public string m_strMANDANT_ID
        {
            [global::System.Runtime.InteropServices.DispId(1073938438)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.mandantId;
            }

            [global::System.Runtime.InteropServices.DispId(1073938438)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                this.mandantId = value;
            }
        }

        /// <summary>Verantwortlicher für die Auftragserstellung</summary>
        [global::System.Runtime.InteropServices.DispId(1073938439)]
        public string m_strAUFTRAG_VERANTW
        {
            [global::System.Runtime.InteropServices.DispId(1073938439)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.auftragVerantw;
            }

            [global::System.Runtime.InteropServices.DispId(1073938439)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                this.auftragVerantw = value;
            }
        }

        /// <summary>Abrechnungsart</summary>
        [global::System.Runtime.InteropServices.DispId(1073938440)]
        public string m_strAUFTRAG_ABRECHNUNG
        {
            [global::System.Runtime.InteropServices.DispId(1073938440)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.auftragAbrechnung;
            }

            [global::System.Runtime.InteropServices.DispId(1073938440)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                // Billing and handling types are separate free-text values. Neither property
                // limits the other or checks against a set of allowed codes.
                this.auftragAbrechnung = value;
            }
        }

        /// <summary>Abwicklungsart</summary>
        [global::System.Runtime.InteropServices.DispId(1073938441)]
        public string m_strAUFTRAG_ABWICKLUNG
        {
            [global::System.Runtime.InteropServices.DispId(1073938441)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.auftragAbwicklung;
            }

            [global::System.Runtime.InteropServices.DispId(1073938441)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                this.auftragAbwicklung = value;
            }
        }

        /// <summary>Anlagedatum</summary>
        [global::System.Runtime.InteropServices.DispId(1073938442)]
        public string m_strAUFTRAG_ANLAGEDATUM
        {
            [global::System.Runtime.InteropServices.DispId(1073938442)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.auftragAnlagedatum;
            }

            [global::System.Runtime.InteropServices.DispId(1073938442)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                this.auftragAnlagedatum = value;
            }
        }

        /// <summary>Artengruppe</summary>
        [global::System.Runtime.InteropServices.DispId(1073938443)]
        public string m_strAUFTRAG_ARTENGRUPPE
        {
            [global::System.Runtime.InteropServices.DispId(1073938443)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                // The species-group code and its description in m_strAUFTRAG_ARTENGR_BEZ are
                // stored apart. Changing the code does not clear or refresh the description.
                return this.auftragArtengruppe;
            }

            [global::System.Runtime.InteropServices.DispId(1073938443)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                this.auftragArtengruppe = value;
            }
        }

        /// <summary>Kostenstelle</summary>
        [global::System.Runtime.InteropServices.DispId(1073938444)]
        public string m_strAUFTRAG_KST
        {
            [global::System.Runtime.InteropServices.DispId(1073938444)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.auftragKst;
            }

            [global::System.Runtime.InteropServices.DispId(1073938444)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                // Setting m_strAUFTRAG_KST does not update m_strKZL_KST_ID or m_strKZL_KST_NR, and
                // setting those does not update this one, so all three can disagree unless the
                // caller keeps them aligned.
                this.auftragKst = value;
            }
        }

        /// <summary>Niederlassung</summary>
        [global::System.Runtime.InteropServices.DispId(1073938445)]
        public string m_strAUFTRAG_NL
        {
            [global::System.Runtime.InteropServices.DispId(1073938445)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.auftragNl;
            }

            [global::System.Runtime.InteropServices.DispId(1073938445)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                // Like the cost centre, the branch text here is unrelated in code to
                // m_strKZL_NL_ID and m_strKZL_NL_NR.
                this.auftragNl = value;
            }
        }

        /// <summary>Sachgebiet</summary>
        [global::System.Runtime.InteropServices.DispId(1073938446)]
        public string m_strAUFTRAG_SACHGEBIET
        {
            [global::System.Runtime.InteropServices.DispId(1073938446)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.auftragSachgebiet;
            }

            [global::System.Runtime.InteropServices.DispId(1073938446)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                this.auftragSachgebiet = value;
            }
        }

        /// <summary>Unternehmen</summary>
        [global::System.Runtime.InteropServices.DispId(1073938447)]
        public string m_strAUFTRAG_UNTERNEHMEN
        {
            [global::System.Runtime.InteropServices.DispId(1073938447)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.auftragUnternehmen;
            }

            [global::System.Runtime.InteropServices.DispId(1073938447)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                // The company text is separate from m_strKZL_UNT_ID and m_strKZL_UNT_NR. A row can
                // carry a company name whose ID points elsewhere if the caller sets them
                // inconsistently.
                this.auftragUnternehmen = value;
            }
        }

        /// <summary>Systemzeitstempel</summary>
        [global::System.Runtime.InteropServices.DispId(1073938448)]
        public string m_strSYSTIMESTAMP
        {
            [global::System.Runtime.InteropServices.DispId(1073938448)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.sysTimestamp;
            }

            [global::System.Runtime.InteropServices.DispId(1073938448)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                // The timestamp is whatever string was last assigned. The setter does not stamp
                // the current time.
                this.sysTimestamp = value;
            }
        }

        /// <summary>Bezeichnung der Artengruppe</summary>
        [global::System.Runtime.InteropServices.DispId(1073938449)]
        public string m_strAUFTRAG_ARTENGR_BEZ
        {
            [global::System.Runtime.InteropServices.DispId(1073938449)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.auftragArtengrBez;
            }

            [global::System.Runtime.InteropServices.DispId(1073938449)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                this.auftragArtengrBez = value;
            }
        }

        /// <summary>Art</summary>
        [global::System.Runtime.InteropServices.DispId(1073938450)]
        public string m_strAUFTRAG_ART
        {
            [global::System.Runtime.InteropServices.DispId(1073938450)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.auftragArt;
            }

            [global::System.Runtime.InteropServices.DispId(1073938450)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                // m_strAUFTRAG_ART and m_strAUFTRAG_ART_BEZ follow the same pattern as the species
                // group: a code and its description, each set on its own.
                this.auftragArt = value;
            }
        }

        /// <summary>Bezeichnung der Art</summary>
        [global::System.Runtime.InteropServices.DispId(1073938451)]
        public string m_strAUFTRAG_ART_BEZ
        {
            [global::System.Runtime.InteropServices.DispId(1073938451)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.auftragArtBez;
            }

            [global::System.Runtime.InteropServices.DispId(1073938451)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                this.auftragArtBez = value;
            }
        }

        /// <summary>ID Unternehmen</summary>
        [global::System.Runtime.InteropServices.DispId(1073938452)]
        public string m_strKZL_UNT_ID
        {
            [global::System.Runtime.InteropServices.DispId(1073938452)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.kzlUntId;
            }

            [global::System.Runtime.InteropServices.DispId(1073938452)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                // The company ID and the company number in m_strKZL_UNT_NR are two fields, so a
                // lookup by one gives no guarantee about the other.
                this.kzlUntId = value;
            }
        }

        /// <summary>Nummer Unternehmen</summary>
        [global::System.Runtime.InteropServices.DispId(1073938453)]
        public string m_strKZL_UNT_NR
        {
            [global::System.Runtime.InteropServices.DispId(1073938453)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.kzlUntNr;
            }

            [global::System.Runtime.InteropServices.DispId(1073938453)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                this.kzlUntNr = value;
            }
        }

        /// <summary>ID Niederlassung</summary>
        [global::System.Runtime.InteropServices.DispId(1073938454)]
        public string m_strKZL_NL_ID
        {
            [global::System.Runtime.InteropServices.DispId(1073938454)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.kzlNlId;
            }

            [global::System.Runtime.InteropServices.DispId(1073938454)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                this.kzlNlId = value;
            }
        }

        /// <summary>Nummer Niederlassung</summary>
        [global::System.Runtime.InteropServices.DispId(1073938455)]
        public string m_strKZL_NL_NR
        {
            [global::System.Runtime.InteropServices.DispId(1073938455)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.kzlNlNr;
            }

            [global::System.Runtime.InteropServices.DispId(1073938455)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                this.kzlNlNr = value;
            }
        }

        /// <summary>ID Sachgebiet</summary>
        [global::System.Runtime.InteropServices.DispId(1073938456)]
        public string m_strKZL_SG_ID
        {
            [global::System.Runtime.InteropServices.DispId(1073938456)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.kzlSgId;
            }

            [global::System.Runtime.InteropServices.DispId(1073938456)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                this.kzlSgId = value;
            }
        }

        /// <summary>Nummer Sachgebiet</summary>
        [global::System.Runtime.InteropServices.DispId(1073938457)]
        public string m_strKZL_SG_NR
        {
            [global::System.Runtime.InteropServices.DispId(1073938457)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.kzlSgNr;
            }

            [global::System.Runtime.InteropServices.DispId(1073938457)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                this.kzlSgNr = value;
            }
        }

        /// <summary>ID Kostenstelle</summary>
        [global::System.Runtime.InteropServices.DispId(1073938458)]
        public string m_strKZL_KST_ID
        {
            [global::System.Runtime.InteropServices.DispId(1073938458)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                // A property with this name also exists on CN_KZL_KSTClass, but there it has
                // DispId 1073938434 instead of 1073938458. An ID cached from one class therefore
                // cannot be reused on the other, while binding by name against each object
                // resolves correctly.
                return this.kzlKstId;
            }

            [global::System.Runtime.InteropServices.DispId(1073938458)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                this.kzlKstId = value;
            }
        }

        /// <summary>Nummer Kostenstelle</summary>
        [global::System.Runtime.InteropServices.DispId(1073938459)]
        public string m_strKZL_KST_NR
        {
            [global::System.Runtime.InteropServices.DispId(1073938459)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.kzlKstNr;
            }

            [global::System.Runtime.InteropServices.DispId(1073938459)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                this.kzlKstNr = value;
            }
        }

        /// <summary>ID Partner</summary>
        [global::System.Runtime.InteropServices.DispId(1073938460)]
        public string m_strAUFTRAG_PARTNER_ID
        {
            [global::System.Runtime.InteropServices.DispId(1073938460)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.auftragPartnerId;
            }

            [global::System.Runtime.InteropServices.DispId(1073938460)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                // Partner ID, number and name each have their own DispId (1073938460 to
                // 1073938462) and can be read or written in any order.
                this.auftragPartnerId = value;
            }
        }

        /// <summary>Nummer Partner</summary>
        [global::System.Runtime.InteropServices.DispId(1073938461)]
        public string m_strAUFTRAG_PARTNER_NR
        {
            [global::System.Runtime.InteropServices.DispId(1073938461)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.auftragPartnerNr;
            }

            [global::System.Runtime.InteropServices.DispId(1073938461)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                this.auftragPartnerNr = value;
            }
        }

        /// <summary>Name Partner</summary>
        [global::System.Runtime.InteropServices.DispId(1073938462)]
        public string m_strAUFTRAG_PARTNER_NAME
        {
            [global::System.Runtime.InteropServices.DispId(1073938462)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get
            {
                return this.auftragPartnerName;
            }

            [global::System.Runtime.InteropServices.DispId(1073938462)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set
            {
                // This is the last property in the ID run. A new property would take the next free
                // number after 1073938462.
                this.auftragPartnerName = value;
            }
        }

        /// <summary>
        /// Clear has a DispId outside the property run, and CN_KZL_KSTClass uses the same value, so
        /// a dispatch call by this ID reaches Clear on either class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610809345)]
        public bool Clear()
        {
            return true;
        }
    }
}
#pragma warning restore CS0109
