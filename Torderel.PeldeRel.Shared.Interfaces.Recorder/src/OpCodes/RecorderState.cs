/*
 * The state a module's trace codes start in (099's DFL host starts its codes OFF). It takes the component slot of
 * the op code.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes
{
    public enum RecorderState
    {
        OFF = 0,
    }
}
