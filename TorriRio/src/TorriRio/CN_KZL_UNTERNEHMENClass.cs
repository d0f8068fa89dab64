/*
 * Provides a COM-creatable record with seven string properties that store and return
 * caller-supplied values unchanged through private fields. Each instance passes ConstructorCall
 * and its runtime type name to DmsRecorder.RecordError as soon as it is built. The dispatch IDs on
 * the properties form the contract with late-bound clients, so their numbers matter more than the
 * member names.
 */
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;

namespace TorriRio
{
    /// <summary>
    /// Clients reach members only through the implemented interfaces. Registration uses the fixed
    /// Guid and the ProgId string, so neither may change without re-registering every client.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("7F0491B8-ED33-4D3B-9419-0C61106E7065")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ProgId("TorriRio.CN_KZL_UNTERNEHMEN")]
    public class CN_KZL_UNTERNEHMENClass : CN_KZL_UNTERNEHMEN, _CN_KZL_UNTERNEHMEN
    {
        /// <summary>
        /// All fields default to null, and the getters pass null straight through as a null BSTR.
        /// </summary>
        private string _tableName;
        private string _kzlUntId;
        private string _kzlUntBezeichnung;
        private string _kzlUntHkz;
        private string _kzlUntNr;
        private string _kzlUntMdtId;
        private string _systemTimestamp;

        public CN_KZL_UNTERNEHMENClass()
        {
            // The log entry is written before any property is set, so it carries only the type
            // name and no field values.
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
        /// Every property here keeps one DispId across the property and both accessors. The numbers
        /// ascend from the table name's, and reusing one would make two members collide for
        /// late-bound callers.
        /// </summary>
        [DispId(1073938433)]
        public string m_strKZL_UNT_ID
        {
            [DispId(1073938433)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get { return _kzlUntId; }
            [DispId(1073938433)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set { _kzlUntId = value; }
        }

        [DispId(1073938434)]
        public string m_strKZL_UNT_BEZ
        {
            [DispId(1073938434)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get { return _kzlUntBezeichnung; }
            [DispId(1073938434)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set { _kzlUntBezeichnung = value; }
        }

        [DispId(1073938435)]
        public string m_strKZL_UNT_HKZ
        {
            [DispId(1073938435)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get { return _kzlUntHkz; }
            [DispId(1073938435)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set { _kzlUntHkz = value; }
        }

        [DispId(1073938436)]
        public string m_strKZL_UNT_NR
        {
            [DispId(1073938436)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get { return _kzlUntNr; }
            [DispId(1073938436)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set { _kzlUntNr = value; }
        }

        /// <summary>
        /// The setter stores the assigned string as is, without checking it against any other
        /// property.
        /// </summary>
        [DispId(1073938437)]
        public string m_strKZL_UNT_MdtID
        {
            [DispId(1073938437)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get { return _kzlUntMdtId; }
            [DispId(1073938437)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set { _kzlUntMdtId = value; }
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
        /// Succeeds unconditionally, and every property keeps its current value afterwards.
        /// </summary>
        [DispId(1610809345)]
        public bool Clear()
        {
            return true;
        }
    }
}
