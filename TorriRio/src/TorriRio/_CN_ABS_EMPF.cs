/*
 * The COM interface _CN_ABS_EMPF of CN_ABS_EMPFClass, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using System.Collections;
using System.Runtime.InteropServices;
using System;

namespace TorriRio
{
    [ComVisible(true)]
    public interface _CN_ABS_EMPF
    {
        [DispId(0x40030000)] string m_strTableName { get; set; }

        [DispId(0x40030001)] string m_strABS_EMPF_BEZ { get; set; }

        [DispId(0x40030002)] Int16 m_strABS_EMPF_NR { get; set; }

        [DispId(0x40030003)] string m_strSYSTIMESTAMP { get; set; }
    }
}
