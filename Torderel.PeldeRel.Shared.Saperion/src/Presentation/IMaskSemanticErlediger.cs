/*
 * Declares the Erlediger mask rule: it runs for a mask given as object and a control id, takes a
 * context container, and checks a format rule on an IMask.
 */
namespace Torderel.PeldeRel.Shared.Saperion.Presentation
{
    using Torderel.PeldeRel.Shared.Interfaces;

    public interface IMaskSemanticErlediger
    {
        void PerformErledigerSemantic(object saperionMask, int currentControlId);
        void SetContextContainer(IContextContainer contextContainer);
        bool CheckErledigerFormatRule(IMask nativeMask);
    }
}
