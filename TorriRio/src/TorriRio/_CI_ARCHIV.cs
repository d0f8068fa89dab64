/*
 * The COM interface _CI_ARCHIV of CI_ARCHIVClass, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using Torderel.PeldeRel.Shared.Saperion.Interfaces;
using global::System.Collections;
using global::System.Diagnostics.CodeAnalysis;
using global::System.Diagnostics;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::System;
using global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using global::Torderel.PeldeRel.Shared.Interfaces.Recorder;
using global::Torderel.PeldeRel.Shared.Interfaces;
using global::Torderel.PeldeRel.Shared.Interop.Adapter;

namespace TorriRio
{
    /// <summary>
    /// Declares a COM surface of 83 read-write properties and a Clear method that returns bool;
    /// every property is a string except two of type short. The interface sets no InterfaceType, so
    /// the runtime exposes it as dual. Late-bound callers reach each member by its DispId, and
    /// early-bound callers rely on the order of declaration. The ids are not declared in numeric
    /// order, so changing either the file order or any DispId can break existing callers in
    /// different ways.
    /// </summary>
    [ComVisible(true)]
    public interface _CI_ARCHIV
    {
        /// <summary>
        /// Every property id is 0x40030000 (1073938432) plus an offset, and this one is offset 0.
        /// The offsets in use run up to 89 and no two members share one, so a new member needs an
        /// unused id.
        /// </summary>
        [DispId(1073938432)] string m_strTableName { get; set; }

        [DispId(1073938433)] string m_strXHDOC { get; set; }

        [DispId(1073938434)] string m_strXXUSER { get; set; }

        /// <summary>
        /// This is typed short despite the m_str prefix, so COM callers pass and receive a 16-bit
        /// integer here, and the same holds for m_strXXFLAGS below.
        /// </summary>
        [DispId(1073938435)] short m_strXXLEVEL { get; set; }

        [DispId(1073938436)] short m_strXXFLAGS { get; set; }

        [DispId(1073938437)] string m_strALTDOKUMENT_CHECK { get; set; }

        [DispId(1073938438)] string m_strARP_BEREICH_BEZ { get; set; }

        /// <summary>
        /// The ids jump here from offset 6 to offset 70; offsets 7 to 69 are declared further down
        /// in mixed order, so the file order is no guide to the id order.
        /// </summary>
        [DispId(1073938502)] string m_strREADONLY_CHECK { get; set; }

        [DispId(1073938503)] string m_strSYSACLLIST { get; set; }

        [DispId(1073938504)] string m_strSYSDOCFLOWDATA { get; set; }

        [DispId(1073938505)] string m_strSYSMODIFYUSER { get; set; }

        [DispId(1073938506)] string m_strSYSOUTLINERDATA { get; set; }

        [DispId(1073938507)] string m_strSYSTIMESTAMP { get; set; }

        [DispId(1073938508)] string m_strVJ { get; set; }

        /// <summary>
        /// This is offset 49 (1073938481); its block of seven runs to offset 55 and is followed in
        /// the file by offsets 63 to 69.
        /// </summary>
        [DispId(1073938481)] string m_strPA_CHECK { get; set; }

        [DispId(1073938482)] string m_strPA_DATUM { get; set; }

        [DispId(1073938483)] string m_strPA_DOKUART_BEZ { get; set; }

        [DispId(1073938484)] string m_strPA_EMPFAENGER_BEZ { get; set; }

        [DispId(1073938485)] string m_strPA_FUB_CALL { get; set; }

        [DispId(1073938486)] string m_strPA_FUB_CALLED { get; set; }

        [DispId(1073938487)] string m_strPE_ABSENDER_BEZ { get; set; }

        /// <summary>
        /// The id is written in hex but uses the same base: 0x4003003F is 1073938432 plus 63, which
        /// places it right after m_strPERSONAL_NAME at offset 62.
        /// </summary>
        [DispId(0x4003003F)] string m_strPERSONAL_NR { get; set; }

        [DispId(0x40030040)] string m_strPRIVAT_CHECK { get; set; }

        [DispId(0x40030041)] string m_strRA_AKTEN_NR { get; set; }

        [DispId(0x40030042)] string m_strRA_AZ { get; set; }

        [DispId(0x40030043)] string m_strRA_REFERAT { get; set; }

        [DispId(0x40030044)] string m_strRA_ROLLE { get; set; }

        [DispId(0x40030045)] string m_strRA_RUBRUM { get; set; }

        /// <summary>
        /// The ids return to decimal: 1073938488 is offset 56, which fills the range between the
        /// earlier block's 55 and the hex block's 63.
        /// </summary>
        [DispId(1073938488)] string m_strPE_ART_BEZ { get; set; }

        [DispId(1073938489)] string m_strPE_CHECK { get; set; }

        [DispId(1073938490)] string m_strPE_DATUM { get; set; }

        [DispId(1073938491)] string m_strPE_DOKUART_BEZ { get; set; }

        [DispId(1073938492)] string m_strPE_FUB_CALL { get; set; }

        [DispId(1073938493)] string m_strPE_FUB_CALLED { get; set; }

        [DispId(1073938494)] string m_strPERSONAL_NAME { get; set; }

        [DispId(1073938509)] string m_strVM { get; set; }

        [DispId(1073938510)] string m_strVOLLTEXT { get; set; }

        [DispId(1073938511)] string m_strWV_CHECK { get; set; }

        [DispId(1073938512)] string m_strWV_DATUM { get; set; }

        [DispId(1073938513)] string m_strZDATEV { get; set; }

        [DispId(1073938514)] string m_strUNTERSCHRIFT_BEZ { get; set; }

        [DispId(1073938515)] string m_strAUFTRAG_STATUS { get; set; }

        /// <summary>
        /// This is offset 42 (1073938474), and the three OBJEKT pairs take offsets 42 to 47.
        /// </summary>
        [DispId(1073938474)] string m_strOBJEKT_01_BEZ { get; set; }

        [DispId(1073938475)] string m_strOBJEKT_01_ID { get; set; }

        [DispId(1073938476)] string m_strOBJEKT_02_BEZ { get; set; }

        [DispId(1073938477)] string m_strOBJEKT_02_ID { get; set; }

        [DispId(1073938478)] string m_strOBJEKT_03_BEZ { get; set; }

        [DispId(1073938479)] string m_strOBJEKT_03_ID { get; set; }

        [DispId(1073938480)] string m_strPA_ART_BEZ { get; set; }

        /// <summary>
        /// This is offset 28 (1073938460), which starts a block of seven ending at offset 34 with
        /// m_strKZL_SACHGEBIET_BEZ.
        /// </summary>
        [DispId(1073938460)] string m_strFRIST_DATUM { get; set; }

        [DispId(1073938461)] string m_strHANDAKTE_CHECK { get; set; }

        [DispId(1073938462)] string m_strIMPORT_FILES { get; set; }

        [DispId(1073938463)] string m_strKENNTNIS_BEZ { get; set; }

        [DispId(1073938464)] string m_strKZL_KST_BEZ { get; set; }

        [DispId(1073938465)] string m_strKZL_NL_BEZ { get; set; }

        [DispId(1073938466)] string m_strKZL_SACHGEBIET_BEZ { get; set; }

        /// <summary>
        /// This is offset 7 (1073938439), the next id after m_strARP_BEREICH_BEZ; this block of
        /// fourteen runs to m_strDOKU_DATUM at offset 20.
        /// </summary>
        [DispId(1073938439)] string m_strARP_FACH_BEZ { get; set; }

        [DispId(1073938440)] string m_strARP_ORDNER_BEZ { get; set; }

        [DispId(1073938441)] string m_strARP_REGISTER_BEZ { get; set; }

        [DispId(1073938442)] string m_strAUFTRAG_AJ_NR { get; set; }

        [DispId(1073938443)] string m_strAUFTRAG_BEZ { get; set; }

        [DispId(1073938444)] string m_strAUFTRAG_VERANTW { get; set; }

        [DispId(1073938445)] string m_strAUSWERTUNG_BEZ { get; set; }

        [DispId(1073938446)] string m_strAUSWERTUNG_NR { get; set; }

        [DispId(1073938447)] string m_strAUTOR_BEZ { get; set; }

        [DispId(1073938448)] string m_strBEMERKUNG { get; set; }

        [DispId(1073938449)] string m_strBEST_PRACTICE { get; set; }

        [DispId(1073938450)] string m_strBETREFF { get; set; }

        [DispId(1073938451)] string m_strTORDEREL_ANWENDUNG { get; set; }

        [DispId(1073938452)] string m_strDOKU_DATUM { get; set; }

        /// <summary>
        /// This is offset 35 (1073938467), continuing directly from m_strKZL_SACHGEBIET_BEZ at 34.
        /// </summary>
        [DispId(1073938467)] string m_strKZL_UNTERNEHMEN_BEZ { get; set; }

        [DispId(1073938468)] string m_strKRANKENKASSE_BEZ { get; set; }

        [DispId(1073938469)] string m_strMANDANT_BEZ { get; set; }

        [DispId(1073938470)] string m_strMANDANT_GRUPPE { get; set; }

        [DispId(1073938471)] string m_strMANDANT_ID { get; set; }

        [DispId(1073938472)] string m_strMANDANT_KATEGORIE { get; set; }

        [DispId(1073938473)] string m_strMANDANT_NR { get; set; }

        /// <summary>
        /// Offsets 84 to 89 follow m_strAUFTRAG_STATUS at 83 and are the highest property ids.
        /// </summary>
        [DispId(1073938516)] string m_strWI_ID { get; set; }

        [DispId(1073938517)] string m_strWI_BEZ { get; set; }

        [DispId(1073938518)] string m_strFileFullName { get; set; }

        [DispId(1073938519)] string m_strFileName { get; set; }

        [DispId(1073938520)] string m_strPE_MITARBEITER_NR { get; set; }

        [DispId(1073938521)] string m_strUNIQUE_DOK_ID { get; set; }

        /// <summary>
        /// Its id is 1610809345, which is 0x60030001 and uses a different base from the properties,
        /// so it cannot collide with any property offset.
        /// </summary>
        [DispId(1610809345)] bool Clear();
    }
}
