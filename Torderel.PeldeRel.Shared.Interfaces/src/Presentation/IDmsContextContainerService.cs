/*
 * Keeps the work context (IContextContainer) a native mask was opened in, by mask object.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Presentation
{
    public interface IDmsContextContainerService
    {
        IContextContainer GetContextContainerBasedOnMask(object saperionMask);

        void DeleteContextContainerBasedOnMask(object saperionMask);
    }
}
