/*
 * Each instance of a COM-creatable class logs its own construction and then acts as a plain holder
 * for sixteen settings that COM clients read and write by dispatch ID. The properties only pass
 * values to and from private fields, with no checks or conversion. The operation methods never
 * read or change those fields or their arguments, and each returns the same fixed value on every
 * call. No call order is required: a client may set properties, call any method, or skip `Init`
 * entirely and see the same results.
 */
namespace TorriRio
{
    using System;
    using System.Runtime.InteropServices;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder;
    using Torderel.PeldeRel.Shared.Interfaces;
    
    /// <summary>
    /// `ClassInterfaceType.None` means no class interface is generated, so COM clients reach
    /// members only through `CBereich` and `_CBereich`. Registered clients create the object by
    /// this CLSID or by the ProgId `TorriRio.CBereich`, so changing either breaks creation for
    /// them.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComVisible(true), Guid("ACFFF7AF-8BA3-429C-B6AF-E0228F17D3B4"), ProgId("TorriRio.CBereich"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CBereichClass : CBereich, _CBereich
    {
        /// <summary>
        /// The fields start as null, or false for the bool, and hold whatever a client last
        /// assigned. No method of this class reads them, and the constructor does not set them.
        /// </summary>
        private string bereichId;
        private string bereichBez;
        private string empfaengergruppe;
        private string stammdatenLandschaft;
        private string verzeichnis;
        private string menueText;
        private string oleServer;
        private string nameFeld;
        private string name2Feld;
        private string loeschKZFeld;
        private string adressatIdFeld;
        private string keyFeld;
        private string keyLaenge;
        private bool deleteBevoreUpdate;
        private string mdtSelection;
        private string mdtSelectionForVerwAuftraege;

        public CBereichClass()
        {
            // `GetType().FullName` names the runtime type, so a derived class would be logged
            // under its own name. The recorder call runs on every creation, including every
            // instantiation made through COM.
            DmsRecorder.RecordError(OpCodes.LegacyInfrastructureModule.ConstructorCall, this.GetType().FullName);
        }
        
        /// <summary>
        /// Property dispatch IDs run in order from 0x40030000 to 0x4003000f, and each getter and
        /// setter repeats its property's ID. Late-bound callers bind to these numbers, so
        /// renumbering a property would send their reads and writes to a different member.
        /// </summary>
        [DispId(0x40030000)]
        public string m_strBereichId
        {
            [DispId(0x40030000)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                // An unset field returns null, which crosses to COM as a null BSTR rather than as
                // an allocated empty string.
                return this.bereichId;
            }
            [DispId(0x40030000)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                this.bereichId = value;
            }
        }

        [DispId(0x40030001)]
        public string m_strBereichBez
        {
            [DispId(0x40030001)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                return this.bereichBez;
            }
            [DispId(0x40030001)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                this.bereichBez = value;
            }
        }

        [DispId(0x40030002)]
        public string m_strEmpfaengergruppe
        {
            [DispId(0x40030002)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                return this.empfaengergruppe;
            }
            [DispId(0x40030002)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                this.empfaengergruppe = value;
            }
        }

        [DispId(0x40030003)]
        public string m_strStammdatenLandschaft
        {
            [DispId(0x40030003)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                return this.stammdatenLandschaft;
            }
            [DispId(0x40030003)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                this.stammdatenLandschaft = value;
            }
        }

        [DispId(0x40030004)]
        public string m_strVerzeichnis
        {
            [DispId(0x40030004)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                return this.verzeichnis;
            }
            [DispId(0x40030004)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                this.verzeichnis = value;
            }
        }

        [DispId(0x40030005)]
        public string m_strMenueText
        {
            [DispId(0x40030005)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                return this.menueText;
            }
            [DispId(0x40030005)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                this.menueText = value;
            }
        }

        [DispId(0x40030006)]
        public string m_strOleServer
        {
            [DispId(0x40030006)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                return this.oleServer;
            }
            [DispId(0x40030006)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                this.oleServer = value;
            }
        }

        [DispId(0x40030007)]
        public string m_strNameFeld
        {
            [DispId(0x40030007)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                return this.nameFeld;
            }
            [DispId(0x40030007)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                this.nameFeld = value;
            }
        }

        [DispId(0x40030008)]
        public string m_strName2Feld
        {
            [DispId(0x40030008)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                return this.name2Feld;
            }
            [DispId(0x40030008)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                this.name2Feld = value;
            }
        }

        [DispId(0x40030009)]
        public string m_strLoeschKZFeld
        {
            [DispId(0x40030009)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                return this.loeschKZFeld;
            }
            [DispId(0x40030009)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                this.loeschKZFeld = value;
            }
        }

        [DispId(0x4003000a)]
        public string m_strAdressatIdFeld
        {
            [DispId(0x4003000a)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                return this.adressatIdFeld;
            }
            [DispId(0x4003000a)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                this.adressatIdFeld = value;
            }
        }

        [DispId(0x4003000b)]
        public string m_strKeyFeld
        {
            [DispId(0x4003000b)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                return this.keyFeld;
            }
            [DispId(0x4003000b)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                this.keyFeld = value;
            }
        }

        /// <summary>
        /// The key length is kept as a string exactly as assigned, and no number is ever parsed
        /// from it. A value such as "abc" is stored and returned unchanged.
        /// </summary>
        [DispId(0x4003000c)]
        public string m_strKeyLaenge
        {
            [DispId(0x4003000c)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                return this.keyLaenge;
            }
            [DispId(0x4003000c)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                this.keyLaenge = value;
            }
        }

        /// <summary>
        /// This property has no MarshalAs, so it uses the default COM marshaling for bool
        /// (VARIANT_BOOL). It reads false until a client sets it.
        /// </summary>
        [DispId(0x4003000d)]
        public bool m_bDeleteBevoreUpdate
        {
            [DispId(0x4003000d)]
            get
            {
                return this.deleteBevoreUpdate;
            }
            [DispId(0x4003000d)]
            set
            {
                this.deleteBevoreUpdate = value;
            }
        }

        [DispId(0x4003000e)]
        public string m_strMdtSelection
        {
            [DispId(0x4003000e)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                return this.mdtSelection;
            }
            [DispId(0x4003000e)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                this.mdtSelection = value;
            }
        }

        [DispId(0x4003000f)]
        public string m_strMdtSelectionForVerwAuftraege
        {
            [DispId(0x4003000f)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                return this.mdtSelectionForVerwAuftraege;
            }
            [DispId(0x4003000f)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                this.mdtSelectionForVerwAuftraege = value;
            }
        }

        /// <summary>
        /// The method returns true without storing `strBereichId` in `m_strBereichId`. Both ref
        /// arguments come back to the caller holding the same references it passed in.
        /// </summary>
        [DispId(0x60030002)]
        public bool Init([In, MarshalAs(UnmanagedType.BStr)] string strBereichId, [In, MarshalAs(UnmanagedType.Interface), Out] ref CGlobalVars objGlobalVars, [MarshalAs(UnmanagedType.IDispatch), In, Out] ref object objfrmProgress)
        {
            return true;
        }

        /// <summary>
        /// The method returns true, and `strId` comes back exactly as passed, so a caller that
        /// passes an empty ID still holds an empty ID afterwards.
        /// </summary>
        [DispId(0x60030003)]
        public bool Update([In, MarshalAs(UnmanagedType.BStr)] string strBereichId, [In, MarshalAs(UnmanagedType.BStr)] string strKontext, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strId)
        {
            return true;
        }

        /// <summary>
        /// The method returns 0 on every call, and `strSelection` is returned to the caller
        /// unchanged.
        /// </summary>
        [DispId(0x60030004)]
        public short Browse([In, MarshalAs(UnmanagedType.BStr)] string strBereichId, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strSelection)
        {
            return 0;
        }

        /// <summary>
        /// The method returns true, but `lCount` is never assigned. A caller that passes 0 gets 0
        /// back, and one that passes 7 gets 7, so any count the caller reads is its own input.
        /// </summary>
        [DispId(0x60030005)]
        public bool GetFirst([In, MarshalAs(UnmanagedType.BStr)] string strBereichId, [In, Out] ref int lCount)
        {
            return true;
        }

        /// <summary>
        /// The method returns 0 on every call regardless of `strBereichId`. A loop that repeats
        /// until `GetNext` returns a different value would therefore never end.
        /// </summary>
        [DispId(0x60030006)]
        public short GetNext([In, MarshalAs(UnmanagedType.BStr)] string strBereichId)
        {
            return 0;
        }

        /// <summary>
        /// The method returns true, and both `strSelection` and `lCount` keep the values the caller
        /// supplied.
        /// </summary>
        [DispId(0x60030007)]
        public bool GetSelection([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strSelection, [In, MarshalAs(UnmanagedType.BStr)] string strKontext, [In, Out] ref int lCount)
        {
            return true;
        }

        /// <summary>
        /// The method returns true for every instance, whatever the properties hold.
        /// </summary>
        [DispId(0x6003000a)]
        public bool HasMaskAuftragsFelder()
        {
            return true;
        }

        /// <summary>
        /// The return value is explicitly marshaled as a BSTR, so the null result reaches COM
        /// callers as a null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003000d)]
        public string LeadingChars([In, MarshalAs(UnmanagedType.BStr)] string aStr, [In, Out] ref short aMaxLen, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string aLeadChar)
        {
            // The method returns null for any input, and the ref arguments are never assigned. For
            // example, with `aStr` "7", `aMaxLen` 5 and `aLeadChar` "0", the caller gets null back
            // while its variables still hold 5 and "0".
            return null;
        }
    }
}
