/*
 * The low-level API's collection of Saperion users and their number.
 */
namespace Torderel.PeldeRel.Shared.Saperion.LowLevel.Api
{
    public interface ISaperionUserCollection
    {
        int Count { get; }
    }
}
