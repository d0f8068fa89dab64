/*
 * The COM interface CDDMA of CDDMAClass, written from its implementation (the type library is not in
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
    public interface CDDMA : _CDDMA
    {
    }
}
