/*
 * The severity a module's trace codes are recorded with (099's DFL host records its codes at DEBUG). It takes the
 * application slot of the op code.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes
{
    public enum RecorderSeverity
    {
        DEBUG = 0,
    }
}
