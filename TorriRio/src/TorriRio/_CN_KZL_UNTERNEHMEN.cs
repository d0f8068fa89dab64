/*
 * The COM interface _CN_KZL_UNTERNEHMEN of CN_KZL_UNTERNEHMENClass, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using System.Collections;
using System.Runtime.InteropServices;
using System;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;

namespace TorriRio
{
    [ComVisible(true)]
    public interface _CN_KZL_UNTERNEHMEN
    {
        [DispId(1073938432)] string m_strTableName { get; set; }

        [DispId(1073938433)] string m_strKZL_UNT_ID { get; set; }

        [DispId(1073938434)] string m_strKZL_UNT_BEZ { get; set; }

        [DispId(1073938435)] string m_strKZL_UNT_HKZ { get; set; }

        [DispId(1073938436)] string m_strKZL_UNT_NR { get; set; }

        [DispId(1073938437)] string m_strKZL_UNT_MdtID { get; set; }

        [DispId(1073938438)] string m_strSYSTIMESTAMP { get; set; }

        [DispId(1610809345)] bool Clear();
    }
}
