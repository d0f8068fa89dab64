/*
 * Declares one correction step that initialises a temporary topic on a native IMask.
 */
namespace Torderel.PeldeRel.Shared.Saperion.Presentation
{
    public interface IMaskSemanticInitialValuesCorrection
    {
        void InitializeTemporaryTopic(IMask nativeMask);
    }
}
