/*
 * The COM interface _CMaskControl of CMaskControlClass, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System;
using Torderel.PeldeRel.Shared.Interfaces.Presentation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using Torderel.PeldeRel.Shared.Saperion.Presentation;
using Torderel.PeldeRel.Shared.Saperion;

namespace TorriRio
{
    [ComVisible(true)]
    public interface _CMaskControl
    {
        [DispId(1073938441)] CFormatter m_objFormatter { get; set; }

        [DispId(1610743809)] void Missing8();

        [DispId(1610809344)] bool SetActSapMask(object objActSapMask);

        [DispId(1610809347)] bool MaskControl(object objActSapMask, int lActControlNr);

        [DispId(1610809351)] bool Clear_m_MaskControlValue();

        [DispId(1610743815)] void Missing14();

        [DispId(1610809381)] bool CheckBETREFF(ref object objActSapMask);
    }
}
