/*
 * The COM interface _CBereich of CBereichClass, written from its implementation (the type library is not in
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
    /// Late-bound COM clients find each member by its dispatch id, so every id below must stay
    /// unique within the interface and unchanged.
    /// </summary>
    [ComVisible(true)]
    public interface _CBereich
    {
        /// <summary>
        /// The sixteen properties use consecutive ids from 0x40030000 to 0x4003000f, and each holds
        /// a string except m_bDeleteBevoreUpdate, which is a bool.
        /// </summary>
        [DispId(0x40030000)] string m_strBereichId { get; set; }

        [DispId(0x40030001)] string m_strBereichBez { get; set; }

        [DispId(0x40030002)] string m_strEmpfaengergruppe { get; set; }

        [DispId(0x40030003)] string m_strStammdatenLandschaft { get; set; }

        [DispId(0x40030004)] string m_strVerzeichnis { get; set; }

        [DispId(0x40030005)] string m_strMenueText { get; set; }

        [DispId(0x40030006)] string m_strOleServer { get; set; }

        [DispId(0x40030007)] string m_strNameFeld { get; set; }

        [DispId(0x40030008)] string m_strName2Feld { get; set; }

        [DispId(0x40030009)] string m_strLoeschKZFeld { get; set; }

        [DispId(0x4003000a)] string m_strAdressatIdFeld { get; set; }

        [DispId(0x4003000b)] string m_strKeyFeld { get; set; }

        [DispId(0x4003000c)] string m_strKeyLaenge { get; set; }

        [DispId(0x4003000d)] bool m_bDeleteBevoreUpdate { get; set; }

        [DispId(0x4003000e)] string m_strMdtSelection { get; set; }

        [DispId(0x4003000f)] string m_strMdtSelectionForVerwAuftraege { get; set; }

        /// <summary>
        /// Method ids start at 0x60030002 and skip some values, so a new member needs an id not
        /// used here. objGlobalVars and objfrmProgress are passed by ref, so the implementation may
        /// replace the caller's references.
        /// </summary>
        [DispId(0x60030002)] bool Init(string strBereichId, ref CGlobalVars objGlobalVars, ref object objfrmProgress);

        [DispId(0x60030003)] bool Update(string strBereichId, string strKontext, ref string strId);

        /// <summary>
        /// Browse and GetNext return short while the other calls return bool, so callers receive a
        /// numeric code from them.
        /// </summary>
        [DispId(0x60030004)] short Browse(string strBereichId, ref string strSelection);

        [DispId(0x60030005)] bool GetFirst(string strBereichId, ref int lCount);

        [DispId(0x60030006)] short GetNext(string strBereichId);

        [DispId(0x60030007)] bool GetSelection(ref string strSelection, string strKontext, ref int lCount);

        [DispId(0x6003000a)] bool HasMaskAuftragsFelder();

        /// <summary>
        /// LeadingChars returns a string, and aMaxLen and aLeadChar are passed by ref, so the
        /// caller may see changed values afterwards.
        /// </summary>
        [DispId(0x6003000d)] string LeadingChars(string aStr, ref short aMaxLen, ref string aLeadChar);
    }
}
