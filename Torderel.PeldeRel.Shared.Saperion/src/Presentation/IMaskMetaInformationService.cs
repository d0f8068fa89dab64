/*
 * Declares two queries on a native mask: whether a named field has a fixed preset, and what that
 * preset is.
 */
namespace Torderel.PeldeRel.Shared.Saperion.Presentation
{
    public interface IMaskMetaInformationService
    {
        bool FieldHasFixedPreset(IMask nativeMask, string fieldName);
        string GetFixedPresetFromField(IMask nativeMask, string fieldName);
    }
}
