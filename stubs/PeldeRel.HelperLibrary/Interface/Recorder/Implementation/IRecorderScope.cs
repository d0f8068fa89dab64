// Stand-in for the vendor's helper library's recorder: a recorded scope (lines recorded inside it, its return value).
namespace PeldeRel.HelperLibrary.Interface.Recorder.Implementation
{
    using System;

    public interface IRecorderScope : IDisposable
    {
        void RecordInformation(string text, params object[] arguments);

        void SetScopeReturnValue(object value);

        T ReturnValue<T>(T value);
    }
}
