/*
 * One value-initialization step of a native mask (registered with the arguments "ExternalInformation",
 * "ResponsibleEmployee" and "InitializeMissingValues").
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Presentation
{
    public interface IDmsMaskInitializationStrategy
    {
        void Execute(object saperionMask, int hwndChildControl);
    }
}
