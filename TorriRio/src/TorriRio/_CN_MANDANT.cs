/*
 * The COM interface _CN_MANDANT of CN_MANDANTClass, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using System.Collections;
using System.Runtime.InteropServices;
using System;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interop.Adapter;

namespace TorriRio
{
    /// <summary>
    /// Dual COM interface with 34 string properties at consecutive ids 0x40030000 to 0x40030021
    /// (1073938432 to 1073938465), followed by Clear. Early-bound clients call by vtable slot and
    /// late-bound ones may cache ids, so the declaration order and the ids both have to stay as
    /// they are.
    /// </summary>
    [ComVisible(true)]
    public interface _CN_MANDANT
    {
        [DispId(1073938432)] string m_strTableName { get; set; }

        [DispId(1073938433)] string m_strMANDANT_NR { get; set; }

        [DispId(1073938434)] string m_strMANDANT_ACL { get; set; }

        [DispId(1073938435)] string m_strMANDANT_BEZ { get; set; }

        [DispId(1073938436)] string m_strMANDANT_GRUPPE { get; set; }

        [DispId(1073938437)] string m_strMANDANT_ID { get; set; }

        [DispId(1073938438)] string m_strMANDANT_KATEGORIE { get; set; }

        [DispId(1073938439)] string m_strMANDANT_ORT { get; set; }

        [DispId(1073938440)] string m_strMANDANT_PLZ { get; set; }

        [DispId(1073938441)] string m_strMANDANT_STEUER { get; set; }

        [DispId(1073938442)] string m_strMANDANT_STR { get; set; }

        [DispId(1073938443)] string m_strMANDANT_VERANTW { get; set; }

        [DispId(1073938444)] string m_strMANDANT_V_ABSCHLUSS { get; set; }

        [DispId(1073938445)] string m_strMANDANT_V_FIBU { get; set; }

        [DispId(1073938446)] string m_strMANDANT_V_LOHN { get; set; }

        [DispId(1073938447)] string m_strMANDANT_V_STEUERN { get; set; }

        [DispId(1073938448)] string m_strMANDANT_STATUS { get; set; }

        [DispId(1073938449)] string m_strSYSTIMESTAMP { get; set; }

        /// <summary>
        /// NL and UNTERNEHMEN come after STATUS and SYSTIMESTAMP rather than beside the other
        /// MANDANT_ fields: ids follow declaration order, not the grouping of names. New members
        /// belong at the end, after 1073938465, so that existing ids and slots stay in place.
        /// </summary>
        [DispId(1073938450)] string m_strMANDANT_NL { get; set; }

        [DispId(1073938451)] string m_strMANDANT_UNTERNEHMEN { get; set; }

        /// <summary>
        /// The KZL_ id/number pairs share ids 1073938452 to 1073938457 with the same names on
        /// _CN_AUFTRAG. The interfaces diverge at the next id, 1073938458: here it names
        /// KZL_SG_BEZ, while on _CN_AUFTRAG it names KZL_KST_ID.
        /// </summary>
        [DispId(1073938452)] string m_strKZL_UNT_ID { get; set; }

        [DispId(1073938453)] string m_strKZL_UNT_NR { get; set; }

        [DispId(1073938454)] string m_strKZL_NL_ID { get; set; }

        [DispId(1073938455)] string m_strKZL_NL_NR { get; set; }

        [DispId(1073938456)] string m_strKZL_SG_ID { get; set; }

        [DispId(1073938457)] string m_strKZL_SG_NR { get; set; }

        [DispId(1073938458)] string m_strKZL_SG_BEZ { get; set; }

        [DispId(1073938459)] string m_strMANDANT_PARTNER_ID { get; set; }

        [DispId(1073938460)] string m_strMANDANT_PARTNER_NR { get; set; }

        [DispId(1073938461)] string m_strMANDANT_PARTNER_NAME { get; set; }

        [DispId(1073938462)] string m_strMANDANT_V_STE_BER { get; set; }

        [DispId(1073938463)] string m_strMANDANT_FAX { get; set; }

        [DispId(1073938464)] string m_strMANDANT_EMAIL { get; set; }

        [DispId(1073938465)] string m_strMANDANT_GUID { get; set; }

        /// <summary>
        /// Clear sits at 0x60030001 (1610809345).
        /// </summary>
        [DispId(1610809345)] bool Clear();
    }
}
