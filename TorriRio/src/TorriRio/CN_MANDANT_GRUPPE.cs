/*
 * The COM interface CN_MANDANT_GRUPPE of CN_MANDANT_GRUPPEClass, written from its implementation (the type library is not in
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
    public interface CN_MANDANT_GRUPPE : _CN_MANDANT_GRUPPE
    {
    }
}
