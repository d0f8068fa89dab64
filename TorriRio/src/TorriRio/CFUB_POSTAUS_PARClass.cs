/*
 * Holds the string values of one outgoing mail record for COM callers and hands them back
 * unchanged. Each exposed property reads or writes exactly one private string field, with no
 * validation, conversion or state shared between properties, so values live only as long as the
 * instance. Creating an instance first records a constructor event through DmsRecorder. After
 * that, callers may set and read properties in any order. Late-bound callers reach the properties
 * by DispId values that rise by one from m_strCallAppl_01 down to m_strKostenstelleID_104.
 */
#pragma warning disable

using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using System;
using System.Runtime.InteropServices;

namespace TorriRio
{
    /// <summary>
    /// The Guid is the CLSID and the ProgId is the name under which COM clients create this class,
    /// so changing either breaks existing registrations and callers that create it by that id or
    /// name. ClassInterfaceType.None means no class interface is generated: COM clients see only
    /// members of the implemented interfaces, so a new public member is unreachable from COM unless
    /// an implemented interface also declares it. FCanCreate marks the coclass as creatable in the
    /// type library.
    /// </summary>
    [Guid("130654F1-F315-46E0-ABA8-7A31863E1503")]
    [ProgId("TorriRio.CFUB_POSTAUS_PAR")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CFUB_POSTAUS_PARClass : CFUB_POSTAUS_PAR, _CFUB_POSTAUS_PAR
    {
        #region fields

        /// <summary>
        ///     The callappl 1.
        /// </summary>
        private string _callappl1;

        /// <summary>
        ///     The empfnr 37.
        /// </summary>
        private string _empfnr37;

        /// <summary>
        ///     The fub 2 kz.
        /// </summary>
        private string _fub2Kz;

        /// <summary>
        ///     The fub 3 ruf modus.
        /// </summary>
        private string _fub3RufModus;

        /// <summary>
        ///     The anlagedatum 55.
        /// </summary>
        private string _anlagedatum55;

        /// <summary>
        ///     The doc guid 110.
        /// </summary>
        private string _docguid110;

        /// <summary>
        ///     The doc origin 111.
        /// </summary>
        private string _docorigin111;

        /// <summary>
        ///     The dokart bez 21.
        /// </summary>
        private string _dokartbez21;

        /// <summary>
        ///     The dokart nr 20.
        /// </summary>
        private string _dokartnr20;

        /// <summary>
        ///     The empf grup nr 35.
        /// </summary>
        private string _empfgrupnr35;

        /// <summary>
        ///     The file name 04.
        /// </summary>
        private string _filename04;

        /// <summary>
        ///     The file path 5.
        /// </summary>
        private string _filepath5;

        /// <summary>
        ///     The ausgangs art 50.
        /// </summary>
        private string _ausgangsartnr50;

        /// <summary>
        ///     The idvs auftrag bez 67.
        /// </summary>
        private string _idvsauftragbez67;

        /// <summary>
        ///     The idvs auftrag jahr 65.
        /// </summary>
        private string _idvsauftragjahr65;

        /// <summary>
        ///     The idvs auftrag nr 66.
        /// </summary>
        private string _idvsauftragnr66;

        /// <summary>
        ///     The kostenstelle id 104.
        /// </summary>
        private string _kostenstelleId104;

        /// <summary>
        ///     The mdt nr 10.
        /// </summary>
        private string _mdtnr10;

        /// <summary>
        ///     The mitarb name 16.
        /// </summary>
        private string _mitarbname16;

        /// <summary>
        ///     The mitarb nr 15.
        /// </summary>
        private string _mitarbnr15;

        /// <summary>
        ///     The niederlassung id 102.
        /// </summary>
        private string _niederlassungId102;

        /// <summary>
        ///     The post ausg memo 60.
        /// </summary>
        private string _postausmemo60;

        /// <summary>
        ///     The post ausg datum 56.
        /// </summary>
        private string _postausdatum56;

        /// <summary>
        ///     The poststelle nr 100.
        /// </summary>
        private string _plzsignatur100;

        /// <summary>
        ///     The datumerfassung 17.
        /// </summary>
        private string _datumerfassung17;

        /// <summary>
        ///     The sachgebiet id 103.
        /// </summary>
        private string _sachgebietId103;

        /// <summary>
        ///     The unternehmen id 101.
        /// </summary>
        private string _unternehmenId101;

        /// <summary>
        ///     The vj 31.
        /// </summary>
        private string _vj31;

        /// <summary>
        ///     The vm 30.
        /// </summary>
        private string _vm30;

        #endregion

        /// <summary>
        ///     Initializes a new instance of the <see cref="CFUB_POSTAUS_PARClass" /> class.
        /// </summary>
        public CFUB_POSTAUS_PARClass()
        {
            // Runs on every instantiation, from COM or managed code, before any property can be
            // set. The entry carries the runtime type's full name, which is
            // TorriRio.CFUB_POSTAUS_PARClass here but would be the derived name for a
            // subclass. If this call throws, the exception leaves the constructor and no instance
            // reaches the caller.
            DmsRecorder.RecordError(
                OpCodes.LegacyInfrastructureModule.ConstructorCall, GetType().FullName);
        }

        #region implementation of _CFUB_POSTAUS_PAR

        /// <inheritdoc />
        [DispId(1073938432)]
        public string m_strCallAppl_01
        {
            // Returns the stored reference unchanged. Before any set it is null, which the BStr
            // marshalling passes to COM as a null BSTR rather than an empty string.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938432)]
            get { return _callappl1; }
            // Keeps the value exactly as given, including null or empty strings. A later set
            // replaces it, and no other property changes.
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938432)]
            set { _callappl1 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938433)]
        public string m_strFuB_02_KZ
        {
            // Same pattern as m_strCallAppl_01, one DispId higher. The property and both accessors
            // carry the same id, and late-bound callers depend on it staying fixed.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938433)]
            get { return _fub2Kz; }
            // Any string is accepted; nothing checks it against a set of allowed values.
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938433)]
            set { _fub2Kz = value; }
        }

        /// <inheritdoc />
        [DispId(1073938434)]
        public string m_strFuB_03_RufModus
        {
            // The stored text is not parsed, so an unexpected mode string comes back as it was
            // set.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938434)]
            get { return _fub3RufModus; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938434)]
            set { _fub3RufModus = value; }
        }

        /// <inheritdoc />
        [DispId(1073938435)]
        public string m_strFileName_04
        {
            // Name and path are kept in separate fields; nothing here joins them or checks that a
            // file exists.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938435)]
            get { return _filename04; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938435)]
            set { _filename04 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938436)]
        public string m_strFilePath_05
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938436)]
            get { return _filepath5; }
            // A trailing separator, or its absence, is kept as given, since the path is never
            // normalised.
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938436)]
            set { _filepath5 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938437)]
        public string m_strMdtNr_10
        {
            // Stored as text with no numeric conversion, so "007" comes back as "007", leading
            // zeros included.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938437)]
            get { return _mdtnr10; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938437)]
            set { _mdtnr10 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938438)]
        public string m_strMitarbNr_15
        {
            // No conversion either, so number formats pass through unchanged.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938438)]
            get { return _mitarbnr15; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938438)]
            set { _mitarbnr15 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938439)]
        public string m_strMitarbName_16
        {
            // Not checked against m_strMitarbNr_15; a name and a number that do not belong
            // together are both kept.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938439)]
            get { return _mitarbname16; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938439)]
            set { _mitarbname16 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938440)]
        public string m_strDatumErfassung_17
        {
            // Kept as a string with no date parsing, so a value in any format, or a non-date
            // string, comes back as given.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938440)]
            get { return _datumerfassung17; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938440)]
            set { _datumerfassung17 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938441)]
        public string m_strDokartNr_20
        {
            // Number and description (m_strDokartBez_21) are stored independently, with no lookup
            // tying one to the other.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938441)]
            get { return _dokartnr20; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938441)]
            set { _dokartnr20 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938442)]
        public string m_strDokartBez_21
        {
            // Setting the description leaves m_strDokartNr_20 untouched.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938442)]
            get { return _dokartbez21; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938442)]
            set { _dokartbez21 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938443)]
        public string m_strVM_30
        {
            // Stored in _vm30 with no link to m_strVJ_31; each can be set alone.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938443)]
            get { return _vm30; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938443)]
            set { _vm30 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938444)]
        public string m_strVJ_31
        {
            // Stored in _vj31 as text; no numeric range is enforced.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938444)]
            get { return _vj31; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938444)]
            set { _vj31 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938445)]
        public string m_strEmpfGrupNr_35
        {
            // Group number and m_strEmpfNr_37 are independent fields; either may be null while the
            // other is set.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938445)]
            get { return _empfgrupnr35; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938445)]
            set { _empfgrupnr35 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938446)]
        public string m_strEmpfNr_37
        {
            // No check that this number belongs to the group in m_strEmpfGrupNr_35.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938446)]
            get { return _empfnr37; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938446)]
            set { _empfnr37 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938447)]
        public string m_strAusgangsArt_50
        {
            // Backed by _ausgangsartnr50; a search for the property name alone will not find the
            // field.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938447)]
            get { return _ausgangsartnr50; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938447)]
            set { _ausgangsartnr50 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938448)]
        public string m_strAnlagedatum_55
        {
            // Like m_strPostAusDatum_56, kept as plain text, so nothing checks the order of the
            // two dates.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938448)]
            get { return _anlagedatum55; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938448)]
            set { _anlagedatum55 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938449)]
        public string m_strPostAusDatum_56
        {
            // A value earlier than m_strAnlagedatum_55 is accepted as is.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938449)]
            get { return _postausdatum56; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938449)]
            set { _postausdatum56 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938450)]
        public string m_strPostAusMemo_60
        {
            // No length limit is applied here; the whole string crosses the BSTR boundary in both
            // directions.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938450)]
            get { return _postausmemo60; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938450)]
            set { _postausmemo60 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938451)]
        public string m_strIDVSAuftragJahr_65
        {
            // Year, number and description of the order are three separate strings with no
            // consistency check between them.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938451)]
            get { return _idvsauftragjahr65; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938451)]
            set { _idvsauftragjahr65 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938452)]
        public string m_strIDVSAuftragNr_66
        {
            // Kept as text, so leading zeros survive, as with m_strMdtNr_10.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938452)]
            get { return _idvsauftragnr66; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938452)]
            set { _idvsauftragnr66 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938453)]
        public string m_strIDVSAuftragBez_67
        {
            // The description may be set without year or number; the getter simply returns null
            // for whichever was never set.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938453)]
            get { return _idvsauftragbez67; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938453)]
            set { _idvsauftragbez67 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938454)]
        public string m_strDOC_GUID_110
        {
            // Not parsed as a Guid, so braced, unbraced or malformed forms all come back exactly
            // as set.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938454)]
            get { return _docguid110; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938454)]
            set { _docguid110 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938455)]
        public string m_strDOC_ORIGIN_111
        {
            // Stored independently of m_strDOC_GUID_110; setting one never fills in the other.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938455)]
            get { return _docorigin111; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938455)]
            set { _docorigin111 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938456)]
        public string m_strPoststelleNr_100
        {
            // Backed by _plzsignatur100, not by a field named after the property; keep this in
            // mind when tracing the value.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938456)]
            get { return _plzsignatur100; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938456)]
            set { _plzsignatur100 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938457)]
        public string m_strUnternehmenID_101
        {
            // The four organisational ids from 101 to 104 are stored separately; no hierarchy
            // between them is checked.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938457)]
            get { return _unternehmenId101; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938457)]
            set { _unternehmenId101 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938458)]
        public string m_strNiederlassungID_102
        {
            // Kept as given, without lookup or validation against m_strUnternehmenID_101.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938458)]
            get { return _niederlassungId102; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938458)]
            set { _niederlassungId102 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938459)]
        public string m_strSachgebietID_103
        {
            // Independent of the other organisational ids; null before the first set.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938459)]
            get { return _sachgebietId103; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938459)]
            set { _sachgebietId103 = value; }
        }

        /// <inheritdoc />
        [DispId(1073938460)]
        public string m_strKostenstelleID_104
        {
            // The last property in the consecutive DispId range; a new property would take the
            // next id up.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938460)]
            get { return _kostenstelleId104; }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938460)]
            set { _kostenstelleId104 = value; }
        }

        /// <inheritdoc />
        [DispId(0x60020000)]
        public bool Clear()
        {
            // The result depends on no field, so callers get true whether or not any property was
            // set. The DispId of Clear lies outside the properties' consecutive range, so
            // extending that range does not collide with it.
            return true;
        }
        #endregion
    }
}

#pragma warning restore
