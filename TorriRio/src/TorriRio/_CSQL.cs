/*
 * The COM interface _CSQL of CSQLClass, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using Microsoft.CSharp.RuntimeBinder;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.InteropServices;
using System;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using TorriRio;

namespace TorriRio
{
    /// <summary>
    /// Dual COM interface that mixes read-write settings with record and lookup calls. Every method
    /// returns bool and ends with ref CGlobalVars objBasicTools, and lookups hand their results
    /// back through ref parameters. Six members carry no [DispId] (objBasicTools and five Get
    /// methods), so the runtime assigns their ids rather than fixing them. The declaration order
    /// below is also the vtable order, so inserting or moving a member shifts every later slot for
    /// early-bound clients.
    /// </summary>
    [ComVisible(true)]
    public interface _CSQL
    {
        /// <summary>
        /// The AJ number goes in by value and so cannot be changed by the call. The 22 ref strings
        /// are the result slots. The first 14 follow the same order as
        /// GetAUFTR_INFOS_FROM_AJ_AUFTR_NR, followed by eight id/number pairs for KST, NL,
        /// SACHGEBIET and UNTERNEHMEN. Switching a caller from one method to the other therefore
        /// needs those eight extra variables.
        /// </summary>
        [DispId(1610809443)] bool GetAUFTR_INFOS_FROM_AJ_AUFTR_NR_EX(string strAUFTRAG_AJ_NR, ref string strAUFTRAG_ABRECHNUNG, ref string strAUFTRAG_ABWICKLUNG, ref string strAUFTRAG_ANLAGEDATUM, ref string strAUFTRAG_ARTENGRUPPE, ref string strAUFTRAG_BEZ, ref string strAUFTRAG_KST, ref string strAUFTRAG_NL, ref string strAUFTRAG_SACHGEBIET, ref string strAUFTRAG_UNTERNEHMEN, ref string strAUFTRAG_VERANTW, ref string strAUFTRAG_VJ, ref string strAUFTRAG_WJ, ref string strMANDANT_ID, ref string strMANDANT_NR, ref string strAUFTRAG_KST_ID, ref string strAUFTRAG_KST_NR, ref string strAUFTRAG_NL_ID, ref string strAUFTRAG_NL_NR, ref string strAUFTRAG_SACHGEBIET_ID, ref string strAUFTRAG_SACHGEBIET_NR, ref string strAUFTRAG_UNTERNEHMEN_ID, ref string strAUFTRAG_UNTERNEHMEN_NR, ref CGlobalVars objBasicTools);

        /// <summary>
        /// The record object is passed without ref, so the callee cannot make the caller's variable
        /// refer to a different object. The same holds for every Fill, Insert, Update, Create and
        /// Verify method here.
        /// </summary>
        [DispId(1610809446)] bool FillN_ABS_EMPF(CN_ABS_EMPF objN_ABS_EMPF, ref CGlobalVars objBasicTools);

        [DispId(1610809447)] bool InsertN_ABS_EMPF(CN_ABS_EMPF objN_ABS_EMPF, ref CGlobalVars objBasicTools);

        [DispId(1610809448)] bool UpdateN_ABS_EMPF(CN_ABS_EMPF objN_ABS_EMPF, ref CGlobalVars objBasicTools);

        /// <summary>
        /// The BEZ key goes in by value. Of the 16 ref strings, the second slot is MANDANT_NR here,
        /// whereas GetGetMdtInfosFromNr puts MANDANT_BEZ in that slot. Callers passing arguments by
        /// position must swap the two when switching between the lookups.
        /// </summary>
        [DispId(1610809418)] bool GetGetMdtInfosFromBez(string strMANDANT_BEZ, ref string strMANDANT_ID, ref string strMANDANT_NR, ref string strMANDANT_ACL, ref string strMANDANT_GRUPPE, ref string strMANDANT_KATEGORIE, ref string strMANDANT_PLZ, ref string strMANDANT_ORT, ref string strMANDANT_STR, ref string strMANDANT_VERANTW, ref string strMANDANT_V_ABSCHLUSS, ref string strMANDANT_V_FIBU, ref string strMANDANT_V_LOHN, ref string strMANDANT_V_STEUERN, ref string strMANDANT_STATUS, ref string strMANDANT_STEUER, ref string strSYSTIMESTAMP, ref CGlobalVars objBasicTools);

        /// <summary>
        /// This property has no fixed id. It shares its name and type with the ref parameter that
        /// closes every method, but nothing in this interface ties the property to that parameter.
        /// </summary>
        CGlobalVars objBasicTools { get; set; }

        [DispId(1610809421)] bool FillN_PA_ART(CN_PA_ART objN_PA_ART, ref CGlobalVars objBasicTools);

        [DispId(1610809422)] bool FillN_PA_DOKUART(CN_PA_DOKUART objN_PA_DOKUART, ref CGlobalVars objBasicTools);

        [DispId(1610809423)] bool FillN_PE_DOKUART(CN_PE_DOKUART objN_PE_DOKUART, ref CGlobalVars objBasicTools);

        [DispId(1610809424)] bool InsertN_PA_ART(CN_PA_ART objN_PA_ART, ref CGlobalVars objBasicTools);

        [DispId(1610809355)] bool CreateN_KZL_NL(CN_KZL_NL objN_KZL_NL, ref CGlobalVars objBasicTools);

        [DispId(1610809356)] bool CreateN_KZL_SACHGEBIET(CN_KZL_SACHGEBIET objN_KZL_SACHGEBIET, ref CGlobalVars objBasicTools);

        [DispId(1610809357)] bool CreateN_KZL_UNTERNEHMEN(CN_KZL_UNTERNEHMEN objN_KZL_UNTERNEHMEN, ref CGlobalVars objBasicTools);

        [DispId(1610809358)] bool CreateN_MANDANT(CN_MANDANT objN_MANDANT, ref CGlobalVars objBasicTools);

        [DispId(1610809359)] bool CreateN_MANDANT_GRUPPE(CN_MANDANT_GRUPPE objN_MANDANT_GRUPPE, ref CGlobalVars objBasicTools);

        [DispId(1610809360)] bool CreateN_MANDANT_KATEGORIE(CN_MANDANT_KATEGORIE objN_MANDANT_KATEGORIE, ref CGlobalVars objBasicTools);

        /// <summary>
        /// This method takes the table name as a plain string. DeleteTable further down takes it as
        /// ref object instead, so it accepts any variant and can hand a value back through the same
        /// argument.
        /// </summary>
        [DispId(1610809361)] bool DeleteDMS_Table(string strTableName, ref CGlobalVars objBasicTools);

        [DispId(1073938502)] string m_strSTANDARD_UNTERNEHMEN { get; set; }

        [DispId(1073938503)] string m_strSTANDARD_NL { get; set; }

        [DispId(1073938504)] string m_strSTANDARD_KST { get; set; }

        [DispId(1073938505)] string m_strSTANDARD_SACHGEBIET { get; set; }

        /// <summary>
        /// The property ids are not contiguous: after 1073938505 come 1073938526, 1073938532 and
        /// 1073938533. A new id must therefore be checked against the whole list, not just its
        /// neighbours.
        /// </summary>
        [DispId(1073938526)] string m_strPHX_Uebernahmedatum_ab { get; set; }

        [DispId(1073938532)] string m_strDMSModell { get; set; }

        [DispId(1073938533)] string m_strFremdakten { get; set; }

        [DispId(1610809369)] bool FillN_KZL_SACHGEBIET(CN_KZL_SACHGEBIET objN_KZL_SACHGEBIET, ref CGlobalVars objBasicTools);

        [DispId(1610809370)] bool FillN_KZL_KST(CN_KZL_KST objN_KZL_KST, ref CGlobalVars objBasicTools);

        [DispId(1610809371)] bool FillN_PE_ART(CN_PE_ART objN_PE_ART, ref CGlobalVars objBasicTools);

        /// <summary>
        /// The BEZ key goes in by value, and the NR comes back as a string through strABS_EMPF_NR.
        /// _CN_ABS_EMPF types the same number as Int16, so callers moving the value between the two
        /// must convert it.
        /// </summary>
        [DispId(1610809372)] bool GetABS_EMPF_INFOS_FROM_ABS_EMPF_BEZ(string strABS_EMPF_BEZ, ref string strABS_EMPF_NR, ref CGlobalVars objBasicTools);

        /// <summary>
        /// The prefix is passed by ref, so the callee may overwrite the caller's variable; a caller
        /// that still needs the prefix afterwards must keep its own copy. The two Mitarbeiter
        /// lookups below and GetPE_ART_BEZ_FROM_PREFIX have the same shape.
        /// </summary>
        [DispId(1610809373)] bool GetPA_ART_BEZ_FROM_PREFIX(ref string strPA_ART_BEZ_PREFIX, ref CGlobalVars objBasicTools);

        [DispId(1610809374)] bool GetMitarbeiter_LangnameFROM_Mitarbeiter_PNr(ref string strPNR, ref CGlobalVars objBasicTools);

        [DispId(1610809375)] bool GetMitarbeiter_PNrFROM_Mitarbeiter_Langname(ref string strLangname, ref CGlobalVars objBasicTools);

        /// <summary>
        /// The first property id, 0x40030000 (1073938432), belongs to m_bFach even though it is
        /// declared after many methods. Ids come from the attribute, not from position, while
        /// vtable slots still follow position.
        /// </summary>
        [DispId(1073938432)] bool m_bFach { get; set; }

        [DispId(1073938433)] string m_strStammdaten { get; set; }

        [DispId(1073938434)] string m_strAblageMaskeDDMA { get; set; }

        [DispId(1073938435)] string m_strTorderelModellVersion { get; set; }

        [DispId(1073938436)] string m_strTorderelModellBuild { get; set; }

        [DispId(1073938437)] bool m_bFuBPostaus { get; set; }

        [DispId(1073938438)] bool m_bFuBPostein { get; set; }

        [DispId(1610809386)] bool InsertN_MANDANT_KATEGORIE(CN_MANDANT_KATEGORIE objN_MANDANT_KATEGORIE, ref CGlobalVars objBasicTools);

        [DispId(1610809387)] bool InsertN_AUFTRAG(CN_AUFTRAG objN_AUFTRAG, ref CGlobalVars objBasicTools);

        [DispId(1610809388)] bool InsertN_KZL_UNTERNEHMEN(CN_KZL_UNTERNEHMEN objN_KZL_UNTERNEHMEN, ref CGlobalVars objBasicTools);

        [DispId(1610809389)] bool InsertN_KZL_SACHGEBIET(CN_KZL_SACHGEBIET objN_KZL_SACHGEBIET, ref CGlobalVars objBasicTools);

        [DispId(1610809390)] bool InsertN_KZL_NL(CN_KZL_NL objN_KZL_NL, ref CGlobalVars objBasicTools);

        [DispId(1610809391)] bool InsertN_PE_ART(CN_PE_ART objN_PE_ART, ref CGlobalVars objBasicTools);

        [DispId(1610809392)] bool InsertN_KZL_KST(CN_KZL_KST objN_KZL_KST, ref CGlobalVars objBasicTools);

        bool GetPE_ART_BEZ_FROM_PREFIX(ref string strPE_ART_BEZ_PREFIX, ref CGlobalVars objBasicTools);

        /// <summary>
        /// The only by-ref parameter is objBasicTools. Unlike the BEZ lookup above, no string slot
        /// carries a value back.
        /// </summary>
        bool GetABS_EMPF_INFOS_FROM_ABS_EMPF_NR(string strABS_EMPF_NR, ref CGlobalVars objBasicTools);

        bool GetAUFTR_INFOS_FROM_AJ_AUFTR_NR(string strAUFTRAG_AJ_NR, ref string strAUFTRAG_ABRECHNUNG, ref string strAUFTRAG_ABWICKLUNG, ref string strAUFTRAG_ANLAGEDATUM, ref string strAUFTRAG_ARTENGRUPPE, ref string strAUFTRAG_BEZ, ref string strAUFTRAG_KST, ref string strAUFTRAG_NL, ref string strAUFTRAG_SACHGEBIET, ref string strAUFTRAG_UNTERNEHMEN, ref string strAUFTRAG_VERANTW, ref string strAUFTRAG_VJ, ref string strAUFTRAG_WJ, ref string strMANDANT_ID, ref string strMANDANT_NR, ref CGlobalVars objBasicTools);

        /// <summary>
        /// Both PE_DOKUART lookups take their key by ref, so the call may change the key variable
        /// itself. The BEZ form adds a ref NR slot; the NR form has none.
        /// </summary>
        bool GetPE_DOKUART_INFOS_FROM_PE_DOKUART_BEZ(ref string strPE_DOKUART_BEZ, ref string strPE_DOKUART_NR, ref CGlobalVars objBasicTools);

        bool GetPE_DOKUART_INFOS_FROM_PE_DOKUART_NR(ref string strPE_DOKUART_NR, ref CGlobalVars objBasicTools);

        [DispId(1073938535)] string m_strph_MandantId { get; set; }

        [DispId(1073938536)] string m_strph_AuftragAjNr { get; set; }

        [DispId(1073938537)] string m_strph_MandantBez { get; set; }

        [DispId(1073938538)] string m_strph_AuftragBez { get; set; }

        [DispId(1073938539)] string m_strCopyGerBezeichnung1 { get; set; }

        /// <summary>
        /// Although named strBereichId, the parameter is ref object. Callers pass a variant and
        /// must expect it may come back changed or holding a value of another type.
        /// </summary>
        [DispId(1610809393)] bool ReadSYS_BEREICHE(ref object strBereichId, ref CGlobalVars objBasicTools);

        [DispId(1610809394)] bool ReadSYS_TORDERELInfos(ref CGlobalVars objBasicTools);

        [DispId(1610809395)] bool UpdateN_AUFTRAG(CN_AUFTRAG objN_AUFTRAG, ref CGlobalVars objBasicTools);

        [DispId(1610809396)] bool UpdateN_KZL_KST(CN_KZL_KST objN_KZL_KST, ref CGlobalVars objBasicTools);

        [DispId(1610809397)] bool UpdateN_PE_ART(CN_PE_ART objN_PE_ART, ref CGlobalVars objBasicTools);

        [DispId(1610809398)] bool UpdateN_KZL_NL(CN_KZL_NL objN_KZL_NL, ref CGlobalVars objBasicTools);

        [DispId(1610809399)] bool UpdateN_KZL_SACHGEBIET(CN_KZL_SACHGEBIET objN_KZL_SACHGEBIET, ref CGlobalVars objBasicTools);

        [DispId(1610809400)] bool UpdateN_KZL_UNTERNEHMEN(CN_KZL_UNTERNEHMEN objN_KZL_UNTERNEHMEN, ref CGlobalVars objBasicTools);

        /// <summary>
        /// Verify methods yield two booleans: the return value and bVorhanden, which the callee
        /// sets through ref. These are separate outputs, so a caller must check each one.
        /// </summary>
        [DispId(1610809432)] bool VerifyN_PE_DOKUART(CN_PE_DOKUART objN_PE_DOKUART, ref bool bVorhanden, ref CGlobalVars objBasicTools);

        /// <summary>
        /// The three RA lookups leave their own key out of the ref list and order the remaining
        /// slots differently. This one has 16 slots (12 string, 4 int); GetRAInfosFromRA_PROJEKT_NR
        /// also has 16, with strRA_AKTEN_NR first; GetRAInfosFromRA_AZ has 15 and no project
        /// number. Arguments therefore cannot be reused by position across the three.
        /// </summary>
        [DispId(1610809435)] bool GetRAInfosFromRA_AKTEN_NR(string strRA_AKTEN_NR, ref string strAUFTRAG_AJ_NR, ref string strMANDANT_ID, ref string strMANDANT_NR, ref string strRA_AZ, ref string strRA_PARTNER, ref int lngRA_PARTNER_NR, ref string strRA_PROJEKT_NR, ref string strRA_REFERAT, ref string strRA_ROLLE, ref string strRA_RUBRUM, ref string strRA_SB, ref int lngRA_SB_NR, ref string strRA_STANDORT, ref int lngREGISTER_JAHR, ref int lngREGISTER_NR, ref string strSYSTIMESTAMP, ref CGlobalVars objBasicTools);

        [DispId(1610809436)] bool GetRAInfosFromRA_PROJEKT_NR(string strRA_PROJEKT_NR, ref string strRA_AKTEN_NR, ref string strAUFTRAG_AJ_NR, ref string strMANDANT_ID, ref string strMANDANT_NR, ref string strRA_AZ, ref string strRA_PARTNER, ref int lngRA_PARTNER_NR, ref string strRA_REFERAT, ref string strRA_ROLLE, ref string strRA_RUBRUM, ref string strRA_SB, ref int lngRA_SB_NR, ref string strRA_STANDORT, ref int lngREGISTER_JAHR, ref int lngREGISTER_NR, ref string strSYSTIMESTAMP, ref CGlobalVars objBasicTools);

        [DispId(1610809437)] bool GetRAInfosFromRA_AZ(string strRA_AZ, ref string strRA_AKTEN_NR, ref string strAUFTRAG_AJ_NR, ref string strMANDANT_ID, ref string strMANDANT_NR, ref string strRA_PARTNER, ref int lngRA_PARTNER_NR, ref string strRA_REFERAT, ref string strRA_ROLLE, ref string strRA_RUBRUM, ref string strRA_SB, ref int lngRA_SB_NR, ref string strRA_STANDORT, ref int lngREGISTER_JAHR, ref int lngREGISTER_NR, ref string strSYSTIMESTAMP, ref CGlobalVars objBasicTools);

        /// <summary>
        /// Takes only objBasicTools. Late-bound callers that resolve members by name need the exact
        /// spelling UuebernahmeDatum, which differs from that of the m_strPHX_Uebernahmedatum_ab
        /// property.
        /// </summary>
        [DispId(1610809440)] bool UpdateSYS_TORDEREL_PHX_UuebernahmeDatum(ref CGlobalVars objBasicTools);

        [DispId(1610809408)] bool VerifyN_AUFTRAG(CN_AUFTRAG objN_AUFTRAG, ref bool bVorhanden, ref CGlobalVars objBasicTools);

        [DispId(1610809409)] bool VerifyN_KZL_UNTERNEHMEN(CN_KZL_UNTERNEHMEN objN_KZL_UNTERNEHMEN, ref bool bVorhanden, ref CGlobalVars objBasicTools);

        [DispId(1610809410)] bool VerifyN_KZL_SACHGEBIET(CN_KZL_SACHGEBIET objN_KZL_SACHGEBIET, ref bool bVorhanden, ref CGlobalVars objBasicTools);

        [DispId(1610809411)] bool VerifyN_KZL_NL(CN_KZL_NL objN_KZL_NL, ref bool bVorhanden, ref CGlobalVars objBasicTools);

        [DispId(1610809412)] bool VerifyN_KZL_KST(CN_KZL_KST objN_KZL_KST, ref bool bVorhanden, ref CGlobalVars objBasicTools);

        [DispId(1610809413)] bool VerifyN_PE_ART(CN_PE_ART objN_PE_ART, ref bool bVorhanden, ref CGlobalVars objBasicTools);

        [DispId(1610809449)] bool VerifyN_ABS_EMPF(CN_ABS_EMPF objN_ABS_EMPF, ref bool bVorhanden, ref CGlobalVars objBasicTools);

        /// <summary>
        /// The ids continue at 1073938439 from m_bFuBPostein above. The block from m_bFach through
        /// m_bRead_SYS_TORDEREL is therefore contiguous, even though it is split across the
        /// declaration.
        /// </summary>
        [DispId(1073938439)] bool m_bPA_ReadOnly { get; set; }

        [DispId(1073938440)] bool m_bPA_Zentral { get; set; }

        [DispId(1073938441)] bool m_bREIHENFOLGE_AUFTRAG_VERANTW_NACHNAME_VORNAME { get; set; }

        [DispId(1073938442)] bool m_bMITARBEITER_NAME_ZWEI_BLANKS { get; set; }

        [DispId(1073938443)] string m_strAktDDC { get; set; }

        [DispId(1073938444)] bool m_bRead_SYS_TORDEREL { get; set; }

        [DispId(1610809425)] bool InsertN_PA_DOKUART(CN_PA_DOKUART objN_PA_DOKUART, ref CGlobalVars objBasicTools);

        [DispId(1610809426)] bool InsertN_PE_DOKUART(CN_PE_DOKUART objN_PE_DOKUART, ref CGlobalVars objBasicTools);

        [DispId(1610809427)] bool UpdateN_PA_ART(CN_PA_ART objN_PA_ART, ref CGlobalVars objBasicTools);

        [DispId(1610809428)] bool UpdateN_PA_DOKUART(CN_PA_DOKUART objN_PA_DOKUART, ref CGlobalVars objBasicTools);

        [DispId(1610809429)] bool UpdateN_PE_DOKUART(CN_PE_DOKUART objN_PE_DOKUART, ref CGlobalVars objBasicTools);

        [DispId(1610809430)] bool VerifyN_PA_ART(CN_PA_ART objN_PA_ART, ref bool bVorhanden, ref CGlobalVars objBasicTools);

        [DispId(1610809431)] bool VerifyN_PA_DOKUART(CN_PA_DOKUART objN_PA_DOKUART, ref bool bVorhanden, ref CGlobalVars objBasicTools);

        [DispId(1610809381)] bool GetPA_DOKUART_INFOS_FROM_PA_DOKUART_BEZ(ref string strPA_DOKUART_BEZ, ref string strPA_DOKUART_NR, ref CGlobalVars objBasicTools);

        [DispId(1610809382)] bool GetGetMdtInfosFromNr(string strMANDANT_NR, ref string strMANDANT_ID, ref string strMANDANT_BEZ, ref string strMANDANT_ACL, ref string strMANDANT_GRUPPE, ref string strMANDANT_KATEGORIE, ref string strMANDANT_PLZ, ref string strMANDANT_ORT, ref string strMANDANT_STR, ref string strMANDANT_VERANTW, ref string strMANDANT_V_ABSCHLUSS, ref string strMANDANT_V_FIBU, ref string strMANDANT_V_LOHN, ref string strMANDANT_V_STEUERN, ref string strMANDANT_STATUS, ref string strMANDANT_STEUER, ref string strSYSTIMESTAMP, ref CGlobalVars objBasicTools);

        /// <summary>
        /// Unlike the record objects elsewhere, the CBereich argument is passed by ref. The callee
        /// may therefore leave a different CBereich instance in the caller's variable.
        /// </summary>
        [DispId(1610809383)] bool GetSYS_BEREICH_INFOS_FROM_BEREICH_ID(string strBEREICH_ID, ref CBereich objBereich, ref CGlobalVars objBasicTools);

        [DispId(1610809384)] bool InsertN_MANDANT(CN_MANDANT objN_MANDANT, ref CGlobalVars objBasicTools);

        [DispId(1610809385)] bool InsertN_MANDANT_GRUPPE(CN_MANDANT_GRUPPE objN_MANDANT_GRUPPE, ref CGlobalVars objBasicTools);

        [DispId(1610809362)] bool DeleteTable(ref object m_strDMS_TABLENAME, ref CGlobalVars objBasicTools);

        [DispId(1610809363)] bool FillN_MANDANT(CN_MANDANT objN_MANDANT, ref CGlobalVars objBasicTools);

        [DispId(1610809364)] bool FillN_MANDANT_GRUPPE(CN_MANDANT_GRUPPE objN_MANDANT_GRUPPE, ref CGlobalVars objBasicTools);

        [DispId(1610809365)] bool FillN_MANDANT_KATEGORIE(CN_MANDANT_KATEGORIE objN_MANDANT_KATEGORIE, ref CGlobalVars objBasicTools);

        [DispId(1610809366)] bool FillN_AUFTRAG(CN_AUFTRAG objN_AUFTRAG, ref CGlobalVars objBasicTools);

        [DispId(1610809367)] bool FillN_KZL_UNTERNEHMEN(CN_KZL_UNTERNEHMEN objN_KZL_UNTERNEHMEN, ref CGlobalVars objBasicTools);

        /// <summary>
        /// The method ids run from 0x6003000B (1610809355) to 0x60030069 (1610809449) with gaps and
        /// in no declaration order. A new method needs an id checked against every one already
        /// used.
        /// </summary>
        [DispId(1610809368)] bool FillN_KZL_NL(CN_KZL_NL objN_KZL_NL, ref CGlobalVars objBasicTools);
    }
}
