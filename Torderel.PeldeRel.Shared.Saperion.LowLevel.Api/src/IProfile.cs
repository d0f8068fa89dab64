/*
 * The low-level API's handle of a Saperion profile (role).
 */
namespace Torderel.PeldeRel.Shared.Saperion.LowLevel.Api
{
    public interface IProfile
    {
    }
}
