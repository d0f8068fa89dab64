/*
 * Exposes a COM-creatable record of seven string values that COM clients read and write by
 * dispatch ID. Each property is a plain pass-through to one private field, with no validation or
 * conversion. Each new instance reports its construction to DmsRecorder before any property can be
 * used. Properties may be set in any order, and instances share no state.
 */
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;

namespace TorriRio
{
    /// <summary>
    /// With ClassInterfaceType.None, COM sees only members of the implemented interfaces.
    /// Registered clients locate the class by its Guid and ProgId, so changing either breaks them.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("734DD2F0-0C85-47BB-8476-C24A79586172")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ProgId("TorriRio.CN_KZL_NL")]
    public class CN_KZL_NLClass : CN_KZL_NL, _CN_KZL_NL
    {
        /// <summary>
        /// Every field starts null, so a getter called before its setter returns a null BSTR.
        /// </summary>
        private string _tableName;
        private string _kzlNlBezeichnung;
        private string _kzlNlId;
        private string _kzlNlNummer;
        private string _kzlNlStatus;
        private string _kzlUntLink;
        private string _systemTimestamp;

        public CN_KZL_NLClass()
        {
            // GetType().FullName gives the runtime type, so a derived class would be logged under
            // its own name.
            DmsRecorder.RecordError(LegacyInfrastructureModule.ConstructorCall, GetType().FullName);
        }

        /// <summary>
        /// Late-bound callers address this member by DispId, which the property and both accessors
        /// share. The number must stay fixed and distinct from the other properties' numbers even
        /// if the property is renamed.
        /// </summary>
        [DispId(1073938432)]
        public string m_strTableName
        {
            [DispId(1073938432)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get { return _tableName; }
            [DispId(1073938432)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set { _tableName = value; }
        }

        [DispId(1073938433)]
        public string m_strKZL_NL_BEZ
        {
            [DispId(1073938433)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get { return _kzlNlBezeichnung; }
            [DispId(1073938433)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set { _kzlNlBezeichnung = value; }
        }

        [DispId(1073938434)]
        public string m_strKZL_NL_ID
        {
            [DispId(1073938434)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get { return _kzlNlId; }
            [DispId(1073938434)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set { _kzlNlId = value; }
        }

        [DispId(1073938435)]
        public string m_strKZL_NL_NR
        {
            [DispId(1073938435)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get { return _kzlNlNummer; }
            [DispId(1073938435)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set { _kzlNlNummer = value; }
        }

        [DispId(1073938436)]
        public string m_strKZL_NL_STATUS
        {
            [DispId(1073938436)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get { return _kzlNlStatus; }
            [DispId(1073938436)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set { _kzlNlStatus = value; }
        }

        [DispId(1073938437)]
        public string m_strKZL_UNT_LINK
        {
            [DispId(1073938437)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get { return _kzlUntLink; }
            [DispId(1073938437)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set { _kzlUntLink = value; }
        }

        [DispId(1073938438)]
        public string m_strSYSTIMESTAMP
        {
            [DispId(1073938438)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get { return _systemTimestamp; }
            [DispId(1073938438)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set { _systemTimestamp = value; }
        }

        /// <summary>
        /// Always returns true and leaves every field unchanged, so values written before the call
        /// are still returned afterwards.
        /// </summary>
        [DispId(1610809345)]
        public bool Clear()
        {
            return true;
        }
    }
}
