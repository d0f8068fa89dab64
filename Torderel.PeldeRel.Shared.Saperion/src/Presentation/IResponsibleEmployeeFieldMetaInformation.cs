/*
 * Declares a preset check and a preset value for the responsible-employee field of a mask.
 */
namespace Torderel.PeldeRel.Shared.Saperion.Presentation
{
    public interface IResponsibleEmployeeFieldMetaInformation
    {
        string ResponsibleEmployeePreset(IMask mask);
        bool ResponsibleEmployeeHasPreset(IMask mask);
    }
}
