/*
 * Declares one mask rule that runs for a source field name on a native IMask.
 */
namespace Torderel.PeldeRel.Shared.Saperion.Presentation
{
    public interface IMaskSemanticBase
    {
        void Execute(string sourceField, IMask nativeMask);
    }
}
