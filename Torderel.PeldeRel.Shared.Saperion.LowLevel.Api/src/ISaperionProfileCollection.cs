/*
 * The low-level API's collection of Saperion profiles and their number.
 */
namespace Torderel.PeldeRel.Shared.Saperion.LowLevel.Api
{
    public interface ISaperionProfileCollection
    {
        int Count { get; }
    }
}
