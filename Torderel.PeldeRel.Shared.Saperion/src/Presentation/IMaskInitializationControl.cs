/*
 * Declares a mask initialisation step run on a mask passed as object, with its context container
 * supplied through a separate setter.
 */
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.Shared.Saperion.Presentation
{
    public interface IMaskInitializationControl
    {
        void Execute(object saperionMask);
        void SetContextContainer(IContextContainer contextContainer);
    }
}
