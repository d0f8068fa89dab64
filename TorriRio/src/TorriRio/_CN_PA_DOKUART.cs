/*
 * The COM interface _CN_PA_DOKUART of CN_PA_DOKUARTClass, written from its implementation (the type library is not in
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
    [ComVisible(true)]
    public interface _CN_PA_DOKUART
    {
        [DispId(1073938432)] string m_strTableName { get; set; }

        [DispId(1073938433)] short m_strPA_DOKUART_NR { get; set; }

        [DispId(1073938434)] string m_strPA_DOKUART_BEZ { get; set; }

        [DispId(1073938435)] string m_strSYSTIMESTAMP { get; set; }

        [DispId(1610809345)] bool Clear();
    }
}
