/*
 * The COM interface _CN_KZL_KST of CN_KZL_KSTClass, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using System.Collections;
using System.Runtime.InteropServices;
using System;

namespace TorriRio
{
    [ComVisible(true)]
    public interface _CN_KZL_KST
    {
        [DispId(1073938432)] string m_strTableName { get; set; }

        [DispId(1073938433)] string m_strKZL_KST_BEZ { get; set; }

        [DispId(1073938434)] string m_strKZL_KST_ID { get; set; }

        [DispId(1073938435)] string m_strKZL_KST_NR { get; set; }

        [DispId(1073938436)] string m_strKZL_KST_STATUS { get; set; }

        [DispId(1073938437)] string m_strKZL_UNT_LINK { get; set; }

        [DispId(1073938438)] string m_strSYSTIMESTAMP { get; set; }

        [DispId(1610809345)] bool Clear();
    }
}
