/*
 * The low-level API's handle of a Saperion user group.
 */
namespace Torderel.PeldeRel.Shared.Saperion.LowLevel.Api
{
    public interface IGroup
    {
    }
}
