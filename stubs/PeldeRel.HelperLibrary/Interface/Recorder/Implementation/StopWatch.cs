// Stand-in for the helper library's recorder: when a scope is timed (IfSlow: recorded where it ran long).
namespace PeldeRel.HelperLibrary.Interface.Recorder.Implementation
{
    public enum StopWatch
    {
        Always,
        IfSlow,
    }
}
