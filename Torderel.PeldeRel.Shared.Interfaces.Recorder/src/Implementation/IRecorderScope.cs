/*
 * One recorded scope: opened by DmsRecorder.RecordScope, it writes its entry at once, the lines recorded inside it,
 * its return value and, when disposed, its exit with the time it took.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation
{
    public interface IRecorderScope : IDisposable
    {
        object ReturnValue { get; }

        void RecordInformation(string text, params object[] arguments);

        void SetScopeReturnValue(object returnValue);
    }
}
