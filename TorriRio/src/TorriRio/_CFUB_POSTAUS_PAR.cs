/*
 * The COM interface _CFUB_POSTAUS_PAR of CFUB_POSTAUS_PARClass, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using System.Collections;
using System.Runtime.InteropServices;
using System;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;

namespace TorriRio
{
    /// <summary>
    /// Dual COM interface: without an [InterfaceType] attribute the runtime default applies.
    /// Early-bound clients reach members through vtable slots in declaration order, so inserting,
    /// removing or reordering members shifts those slots. Late-bound clients reach members through
    /// IDispatch by the ids below, so changing an id breaks any client that has cached it.
    /// </summary>
    [ComVisible(true)]
    public interface _CFUB_POSTAUS_PAR
    {
        /// <summary>
        /// Each property's get and set share one id. The 28 properties run from 0x40030001
        /// (1073938433) to 0x4003001C (1073938460) in steps of one.
        /// </summary>
        [DispId(1073938433)] string m_strFuB_02_KZ { get; set; }

        [DispId(1073938434)] string m_strFuB_03_RufModus { get; set; }

        [DispId(1073938435)] string m_strFileName_04 { get; set; }

        [DispId(1073938436)] string m_strFilePath_05 { get; set; }

        [DispId(1073938437)] string m_strMdtNr_10 { get; set; }

        [DispId(1073938438)] string m_strMitarbNr_15 { get; set; }

        [DispId(1073938439)] string m_strMitarbName_16 { get; set; }

        /// <summary>
        /// Date-named members such as this one, _55 and _56 are typed string. Their values cross
        /// COM as text, and no date parsing or format check happens at this boundary.
        /// </summary>
        [DispId(1073938440)] string m_strDatumErfassung_17 { get; set; }

        [DispId(1073938441)] string m_strDokartNr_20 { get; set; }

        [DispId(1073938442)] string m_strDokartBez_21 { get; set; }

        [DispId(1073938443)] string m_strVM_30 { get; set; }

        [DispId(1073938444)] string m_strVJ_31 { get; set; }

        [DispId(1073938445)] string m_strEmpfGrupNr_35 { get; set; }

        [DispId(1073938446)] string m_strEmpfNr_37 { get; set; }

        [DispId(1073938447)] string m_strAusgangsArt_50 { get; set; }

        [DispId(1073938448)] string m_strAnlagedatum_55 { get; set; }

        [DispId(1073938449)] string m_strPostAusDatum_56 { get; set; }

        [DispId(1073938450)] string m_strPostAusMemo_60 { get; set; }

        [DispId(1073938451)] string m_strIDVSAuftragJahr_65 { get; set; }

        [DispId(1073938452)] string m_strIDVSAuftragNr_66 { get; set; }

        [DispId(1073938453)] string m_strIDVSAuftragBez_67 { get; set; }

        /// <summary>
        /// The numeric suffixes do not follow the id order: _110 and _111 come before _100 to _104.
        /// A suffix therefore cannot be used to work out a member's id.
        /// </summary>
        [DispId(1073938454)] string m_strDOC_GUID_110 { get; set; }

        [DispId(1073938455)] string m_strDOC_ORIGIN_111 { get; set; }

        [DispId(1073938456)] string m_strPoststelleNr_100 { get; set; }

        [DispId(1073938457)] string m_strUnternehmenID_101 { get; set; }

        [DispId(1073938458)] string m_strNiederlassungID_102 { get; set; }

        [DispId(1073938459)] string m_strSachgebietID_103 { get; set; }

        [DispId(1073938460)] string m_strKostenstelleID_104 { get; set; }

        /// <summary>
        /// Clear here uses 0x60020000 (1610743808). On _CN_AUFTRAG and _CN_MANDANT, Clear takes
        /// 0x60030001, so callers binding by id need this interface's own value.
        /// </summary>
        [DispId(0x60020000)] bool Clear();
    }
}
