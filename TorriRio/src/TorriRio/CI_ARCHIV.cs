/*
 * The COM interface CI_ARCHIV of CI_ARCHIVClass, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using Torderel.PeldeRel.Shared.Saperion.Interfaces;
using global::System.Collections;
using global::System.Diagnostics.CodeAnalysis;
using global::System.Diagnostics;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::System;
using global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using global::Torderel.PeldeRel.Shared.Interfaces.Recorder;
using global::Torderel.PeldeRel.Shared.Interfaces;
using global::Torderel.PeldeRel.Shared.Interop.Adapter;

namespace TorriRio
{
    [ComVisible(true)]
    public interface CI_ARCHIV : _CI_ARCHIV
    {
    }
}
