/*
 * The COM interface _CStammdatenEx of CStammdatenExClass, written from its implementation (the type library is not in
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
    [ComVisible(true)]
    public interface _CStammdatenEx
    {
        [DispId(0x60020000)] int ImportMANDANT(string strMANDANT_NR);

        [DispId(0x60020001)] int ImportAUFTRAG(string strAUFTRAG_AJ_NR);

        [DispId(0x60020002)] int ImportAkte(string strAktennummer);
    }
}
