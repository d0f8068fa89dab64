/*
 * The COM interface _CDDMA of CDDMAClass, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;

namespace TorriRio
{
    [ComVisible(true)]
    public interface _CDDMA
    {
        [DispId(1073938432)] CGlobalVars m_objBasicTools { get; set; }

        [DispId(1073938433)] string m_strIndex { get; set; }

        [DispId(1073938434)] string m_strStammdatenLandschaft { get; set; }

        [DispId(1610743809)] void Missing8();

        [DispId(1610809346)] bool Init();

        [DispId(1610809347)] bool TryIndexTORDEREL(object objSapDokument);
    }
}
