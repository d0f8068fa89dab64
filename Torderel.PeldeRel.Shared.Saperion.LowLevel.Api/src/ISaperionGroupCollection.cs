/*
 * The low-level API's collection of Saperion groups and their number.
 */
namespace Torderel.PeldeRel.Shared.Saperion.LowLevel.Api
{
    public interface ISaperionGroupCollection
    {
        int Count { get; }
    }
}
