/*
 * The COM interface _CStammdaten of CStammdatenClass, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using System.Collections;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;
using Torderel.PeldeRel.Shared.Interfaces.MasterDataTransfer;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using Torderel.PeldeRel.Shared.Saperion.Interfaces.Presentation;

namespace TorriRio
{
    /// <summary>
    /// No InterfaceType attribute is set, so this interface is exposed as dual. Early-bound COM
    /// clients reach each member by its position in this declaration, and late-bound clients reach
    /// it by its DispId, so reordering members or changing an id breaks one kind of caller or the
    /// other.
    /// </summary>
    [ComVisible(true)]
    public interface _CStammdaten
    {
        /// <summary>
        /// The m_ members are exposed as COM properties with both get and set, so any caller can
        /// read and overwrite these flags. The ids skip 0x40030005, so an id does not follow from a
        /// member's position and cannot be recomputed from it.
        /// </summary>
        [DispId(0x40030000)] bool m_bInaktiveMDT { get; set; }

        [DispId(0x40030001)] bool m_bInaktiveUNT { get; set; }

        [DispId(0x40030002)] bool m_bInaktiveNL { get; set; }

        [DispId(0x40030003)] bool m_bInaktiveKST { get; set; }

        [DispId(0x40030004)] bool m_bInaktiveSG { get; set; }

        [DispId(0x40030006)] CGlobalVars m_objBasicTools { get; set; }

        [DispId(0x68030000)] CBereich CBereich { get; set; }

        [DispId(0x40030059)] bool m_bCustN_AKTE_PROZESSGER_BEZ { get; set; }

        [DispId(0x4003005E)] bool m_AkteIsFremdAkte { get; set; }

        [DispId(0x4003005F)] bool m_AkteAuftragfehlt { get; set; }

        [DispId(0x40030066)] bool m_FieldExchangServer_Mandant_Init { get; set; }

        [DispId(0x40030067)] bool m_FieldExchangServer_Auftrag_Init { get; set; }

        [DispId(0x40030068)] bool m_bPHXGeanderte { get; set; }

        [DispId(0x4003006F)] bool m_Fremdakten { get; set; }

        [DispId(0x6002000B)] void Missing18();

        [DispId(0x60030003)] bool NeedsUpdate();

        /// <summary>
        /// UpdateGesamt, UpdateMandantSelectiv, UpdateAuftragSelectiv and UpdateAkteSelectiv take
        /// the same fourteen parameters in the same order. The two short counts are 16-bit, so no
        /// value above 32767 can be passed, and by default each bool crosses COM as a VARIANT_BOOL.
        /// </summary>
        [DispId(0x60030004)] bool UpdateGesamt(bool bInaktiveMDT, short iMdtenDerLetztenNTage, bool bErledigteAuftraegeUebernehmen, short iAuftrDerLetztenNTage, string strAuftragAJ, string strAuftragVJ, bool bInaktiveUNT, bool bInaktiveNL, bool bInaktiveKST, bool bInaktiveSG, bool bBatch, string strTitleProgress, bool bREIHENFOLGE_AUFTRAG_VERANTW_NACHNAME_VORNAME, bool bMITARBEITER_NAME_ZWEI_BLANKS);

        [DispId(0x60030005)] bool UpdateMandantSelectiv(bool bInaktiveMDT, short iMdtenDerLetztenNTage, bool bErledigteAuftraegeUebernehmen, short iAuftrDerLetztenNTage, string strAuftragAJ, string strAuftragVJ, bool bInaktiveUNT, bool bInaktiveNL, bool bInaktiveKST, bool bInaktiveSG, bool bBatch, string strTitleProgress, bool bREIHENFOLGE_AUFTRAG_VERANTW_NACHNAME_VORNAME, bool bMITARBEITER_NAME_ZWEI_BLANKS);

        [DispId(0x60030006)] bool UpdateAuftragSelectiv(bool bInaktiveMDT, short iMdtenDerLetztenNTage, bool bErledigteAuftraegeUebernehmen, short iAuftrDerLetztenNTage, string strAuftragAJ, string strAuftragVJ, bool bInaktiveUNT, bool bInaktiveNL, bool bInaktiveKST, bool bInaktiveSG, bool bBatch, string strTitleProgress, bool bREIHENFOLGE_AUFTRAG_VERANTW_NACHNAME_VORNAME, bool bMITARBEITER_NAME_ZWEI_BLANKS);

        /// <summary>
        /// This method, the eight after it and Update_Abs_Empf each take a single string by value,
        /// marshaled as a BSTR, and return only a bool.
        /// </summary>
        [DispId(0x60030007)] bool Update_MANDANT_SDV(string strUpdateArt);

        [DispId(0x60030008)] bool Update_FuB_ALL(string strUpdateArt);

        [DispId(0x60030009)] bool Update_FuBEingArt(string strUpdateArt);

        [DispId(0x6003000A)] bool Update_FuBAusgArt(string strUpdateArt);

        [DispId(0x6003000B)] bool Update_FuBDokArt(string strUpdateArt);

        [DispId(0x6003000C)] bool Update_AUFTRAG_SDV(string strUpdateArt);

        [DispId(0x6003000D)] bool Update_AUFTRAG_VERW_SDV(string strUpdateArt);

        [DispId(0x6003000E)] bool Update_UNTERNEHMEN_SDV(string strUpdateArt);

        [DispId(0x6003000F)] bool Update_MANDANT_ZMSD(string strUpdateArt);

        [DispId(0x60030010)] bool DeleteDMS_Table(string strTableName);

        [DispId(0x60030011)] bool Erstarchivierungen(int lAnzahlDokumente);

        [DispId(0x60030012)] bool ToolDokumenteErzeugen(string strStammdatenLandschaft);

        /// <summary>
        /// An object parameter marshals as a VARIANT, so a caller may pass any COM value here,
        /// including an object reference.
        /// </summary>
        [DispId(0x60030013)] bool SetActSapMask(object objActSapMask);

        [DispId(0x60030014)] bool UpdateStammdatenLandschaft(string strStammdatenLandschaft, string strUpdateArt);

        [DispId(0x60030017)] bool Update_Abs_Empf(string strUpdateArt);

        /// <summary>
        /// ref object marshals as a VARIANT pointer, so the caller must pass a variable, and the
        /// callee may replace what that variable holds.
        /// </summary>
        [DispId(0x60030018)] bool FileExists(ref object Filename);

        [DispId(0x60030021)] bool UpdateGesamtPhantasy();

        [DispId(0x60030022)] bool UpdatePhantasyAll();

        [DispId(0x60030037)] bool UpdateAkteSelectiv(bool bInaktiveMDT, short iMdtenDerLetztenNTage, bool bErledigteAuftraegeUebernehmen, short iAuftrDerLetztenNTage, string strAuftragAJ, string strAuftragVJ, bool bInaktiveUNT, bool bInaktiveNL, bool bInaktiveKST, bool bInaktiveSG, bool bBatch, string strTitleProgress, bool bREIHENFOLGE_AUFTRAG_VERANTW_NACHNAME_VORNAME, bool bMITARBEITER_NAME_ZWEI_BLANKS);

        [DispId(0x60030051)] string GetDMS_Modell();

        /// <summary>
        /// These three Ex methods share parameter names and types with ImportAkte, ImportAUFTRAG
        /// and ImportMANDANT of _CStammdatenEx but use their own DispIds, and each returns a 32-bit
        /// int.
        /// </summary>
        [DispId(0x60030052)] int ImportAkteEx(string strAktennummer);

        [DispId(0x60030053)] int ImportAUFTRAGEx(string strAUFTRAG_AJ_NR);

        [DispId(0x60030054)] int ImportMANDANTEx(string strMANDANT_NR);

        /// <summary>
        /// bGeaenderte is passed by reference, so the callee can hand a second bool back besides
        /// the return value.
        /// </summary>
        [DispId(0x6003005D)] bool UpdateAktenPhantasy(ref bool bGeaenderte);

        [DispId(0x6003007E)] bool UpdateAbsenderEmpfaenger();

        [DispId(0x6003007F)] bool UpdateAbsenderEmpfaengerAll();
    }
}
