/*
 * The COM interface _CN_MANDANT_GRUPPE of CN_MANDANT_GRUPPEClass, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using System.Collections;
using System.Runtime.InteropServices;
using System;
using global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using global::Torderel.PeldeRel.Shared.Interfaces.Recorder;
using global::Torderel.PeldeRel.Shared.Interfaces;

namespace TorriRio
{
    [ComVisible(true)]
    public interface _CN_MANDANT_GRUPPE
    {
        [DispId(1073938432)] string m_strTableName { get; set; }

        [DispId(1073938433)] string m_strMANDANT_GRUPPE_ACL { get; set; }

        [DispId(1073938434)] string m_strMANDANT_GRUPPE { get; set; }

        [DispId(1073938435)] string m_strSYSTIMESTAMP { get; set; }

        [DispId(1610809345)] bool Clear();
    }
}
