/*
 * Declares two ways to synchronise a mask's state, by control id or by child window handle, each
 * reporting a bool.
 */
namespace Torderel.PeldeRel.Shared.Saperion.Presentation
{
    public interface IMaskSynchronizerService
    {
        bool SynchronizeMaskState(object saperionMask, int currentControlId);
        bool SynchronizeMaskStateByWindowHandle(object saperionMask, int hwndChildControl);
    }
}
