/*
 * Declares one call taking an untyped mask object and an integer control number.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Services.Presentation
{
    public interface IAssociationMaskControl
    {
        void MaskControl(object saperionMask, int controlNumber);
    }
}
