/*
 * Holds one session's shared values as plain read/write properties and exposes them to late-bound
 * COM automation clients. The COM attributes on the class make it creatable from COM and reachable
 * through IDispatch, with no vtable interface generated for it. CGlobalVars sets the members that
 * callers use: the session properties, plus five methods with fixed dispatch ids that report
 * results through ref parameters and int return values. _CGlobalVars is an empty automation
 * interface, and its GUID string is the same as the class's.
 */
namespace TorriRio
{
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interop.Adapter;
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using S = Torderel.PeldeRel.Shared.Interfaces;

    
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("CD4A2480-B9F6-4A76-91AB-892D8DD12B92")]
    [ProgId("TorriRio.CGlobalVars")]
    [DmsLegacyProgId("DvBStdDMSBLegacy.CGlobalVars")]
    public partial class CGlobalVarsClass : BaseCoClass, CGlobalVars, _CGlobalVars
    {
        private string _strGlobalUser;
        private short _sGlobalDBID;
        private short _sGlobalMandant;
        private int _lMongotID;
        private int _lGlobalSachbearbeiterID;
        private string _strGlobalLoginName;
        private string _strGlobalLoginPassword;
        private string _strKindOfUser;
        private bool _bGlobalUseMandant;
        private string _strGlobalGUID;
        private int _lImportErrorCode;
        private string _strImportErrorString;
        private object _DocHandleList;
        private string _strzVorlageName;
        private CComWrapper<LogAccess> _oLog;
        private string _strGlobalAktMandantName;
        private string _strGlobalAktMandantGuid;
        private string _strGlobalAktMandantGuidEncoded;
        private string _strGlobalVorlauf;
        /// <summary>
        /// Each property is a virtual auto-property with no checks, so null, empty strings,
        /// negative numbers and any other value are stored and returned exactly as given. A
        /// subclass may override any of them.
        /// </summary>
        public virtual string GlobalUser { get; set; }
        public virtual short GlobalDBID { get; set; }
        public virtual int MongotID { get; set; }
        public virtual int GlobalSachbearbeiterID { get; set; }
        public virtual string GlobalLoginName { get; set; }
        public virtual string GlobalLoginPassword { get; set; }
        public virtual string KindOfUser { get; set; }
        public virtual bool GlobalUseMandant { get; set; }
        public virtual string GlobalGUID { get; set; }
        public virtual int ImportErrorCode { get; set; }
        public virtual string ImportErrorString { get; set; }
        /// <summary>
        /// This property has no initializer, so it stays null until a caller assigns a list. An
        /// ArrayList holds untyped objects, so readers must cast each element.
        /// </summary>
        public virtual System.Collections.ArrayList DocHandleList { get; set; }
        public virtual string zVorlageName { get; set; }
        public virtual LogAccess oLog { get; set; }
        /// <summary>
        /// GlobalMandant is declared as a string.
        /// </summary>
        public virtual string GlobalMandant { get; set; }
        public virtual string GlobalAktMandantName { get; set; }
        public virtual string GlobalAktMandantGuid { get; set; }
        public virtual string GlobalAktMandantGuidEncoded { get; set; }
        public virtual string GlobalVorlauf { get; set; }
    }
    
    
    [ComVisible(false)]
    public partial interface CGlobalVars
    {
        /// <summary>
        /// The interface is marked ComVisible(false), so it is left out of COM type export. COM
        /// clients reach these members by name through the class's dispatch interface instead.
        /// </summary>
        string GlobalUser
        {
            get;
            set;
        }

        short GlobalDBID
        {
            get;
            set;
        }

        int MongotID
        {
            get;
            set;
        }

        int GlobalSachbearbeiterID
        {
            get;
            set;
        }

        string GlobalLoginName
        {
            get;
            set;
        }

        string GlobalLoginPassword
        {
            get;
            set;
        }

        string KindOfUser
        {
            get;
            set;
        }

        bool GlobalUseMandant
        {
            get;
            set;
        }

        string GlobalGUID
        {
            get;
            set;
        }

        int ImportErrorCode
        {
            get;
            set;
        }

        string ImportErrorString
        {
            get;
            set;
        }

        System.Collections.ArrayList DocHandleList
        {
            get;
            set;
        }

        string zVorlageName
        {
            get;
            set;
        }

        LogAccess oLog
        {
            get;
            set;
        }

        string GlobalMandant
        {
            get;
            set;
        }

        string GlobalAktMandantName
        {
            get;
            set;
        }

        string GlobalAktMandantGuid
        {
            get;
            set;
        }

        string GlobalAktMandantGuidEncoded
        {
            get;
            set;
        }

        string GlobalVorlauf
        {
            get;
            set;
        }

        /// <summary>
        /// The entry is passed by ref, so through COM the caller supplies a variable, and the
        /// method can write a new value back into it.
        /// </summary>
        [DispId(14)]
        [DebuggerHidden()]
        void AddImportError(ref string strFehlerEintrag);

        /// <summary>
        /// The method returns void. Callers get the outcome through lReturn, lErrorCode and
        /// strErrorDesc, so they must pass variables they can read after the call.
        /// </summary>
        [DispId(15)]
        void AddDocHandle(string strDokument_ID, string strDateiname, string strIndexsatz, ref int lReturn, ref int lErrorCode, ref string strErrorDesc);

        /// <summary>
        /// Both arguments are passed by ref, and the result comes back as an int.
        /// </summary>
        [DispId(16)]
        [DebuggerHidden()]
        int InitErrorLog(ref int lStatusBar, ref bool bShowDialog);

        /// <summary>
        /// Passes the user as a plain string and gets the import status and error message back
        /// through the two ref strings.
        /// </summary>
        [DispId(17)]
        [DebuggerHidden()]
        int ParseGlobalVars(string strUser, ref string strImportstatus, ref string strFehlermeldung);

        /// <summary>
        /// The name looks like a property setter, but this is an ordinary method with DispId 18. It
        /// returns an int and reports failures through lErrorNum and strErrorDescr. Setting the
        /// zVorlageName property does not call it.
        /// </summary>
        [DispId(18)]
        int set_strzVorlageName(ref string strArchivname, ref int lErrorNum, ref string strErrorDescr);
    }
    
    
    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [Guid("CD4A2480-B9F6-4A76-91AB-892D8DD12B92")]
    public partial interface _CGlobalVars
    {
    }
}
