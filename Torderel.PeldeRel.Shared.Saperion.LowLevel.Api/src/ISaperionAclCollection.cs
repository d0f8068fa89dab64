/*
 * The low-level API's collection of Saperion acls and their number.
 */
namespace Torderel.PeldeRel.Shared.Saperion.LowLevel.Api
{
    public interface ISaperionAclCollection
    {
        int Count { get; }
    }
}
