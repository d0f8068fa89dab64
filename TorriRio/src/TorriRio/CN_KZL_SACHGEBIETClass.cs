/*
 * Backs a COM-creatable record whose seven string properties each read and write one private
 * field, addressed by late-bound clients through fixed dispatch IDs. Constructing an instance
 * immediately passes its type name to DmsRecorder.RecordError. Values are stored exactly as
 * received, null included, and nothing links one property to another or one instance to another.
 */
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;

namespace TorriRio
{
    /// <summary>
    /// Only interface members are visible to COM because no class interface is generated. The Guid
    /// and FCanCreate flag let clients create the class through its registration.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0B1030DC-D01F-4EB0-A634-443341EA98B5")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ProgId("TorriRio.CN_KZL_SACHGEBIET")]
    public class CN_KZL_SACHGEBIETClass : CN_KZL_SACHGEBIET, _CN_KZL_SACHGEBIET
    {
        /// <summary>
        /// None of these fields is initialised, so each reads as null until a COM client assigns
        /// it.
        /// </summary>
        private string _tableName;
        private string _kzlSgBezeichnung;
        private string _kzlSgId;
        private string _kzlSgNr;
        private string _kzlSgStatus;
        private string _kzlUntLink;
        private string _systemTimestamp;

        public CN_KZL_SACHGEBIETClass()
        {
            // The constructor's only work is this log call, sent with the ConstructorCall code and
            // the runtime type's full name.
            DmsRecorder.RecordError(LegacyInfrastructureModule.ConstructorCall, GetType().FullName);
        }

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

        /// <summary>
        /// The get and set accessors repeat the property's DispId. A client invoking by number
        /// reaches this field only while all three stay equal.
        /// </summary>
        [DispId(1073938433)]
        public string m_strKZL_SG_BEZ
        {
            [DispId(1073938433)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get { return _kzlSgBezeichnung; }
            [DispId(1073938433)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set { _kzlSgBezeichnung = value; }
        }

        [DispId(1073938434)]
        public string m_strKZL_SG_ID
        {
            [DispId(1073938434)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get { return _kzlSgId; }
            [DispId(1073938434)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set { _kzlSgId = value; }
        }

        [DispId(1073938435)]
        public string m_strKZL_SG_NR
        {
            [DispId(1073938435)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get { return _kzlSgNr; }
            [DispId(1073938435)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set { _kzlSgNr = value; }
        }

        [DispId(1073938436)]
        public string m_strKZL_SG_STATUS
        {
            [DispId(1073938436)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get { return _kzlSgStatus; }
            [DispId(1073938436)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set { _kzlSgStatus = value; }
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

        /// <summary>
        /// The value is kept as the caller's string and is never parsed or compared here.
        /// </summary>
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
        /// Returns true without inspecting or resetting any field.
        /// </summary>
        [DispId(1610809345)]
        public bool Clear()
        {
            return true;
        }
    }
}
