/*
 * The low-level API's handle of a Saperion user.
 */
namespace Torderel.PeldeRel.Shared.Saperion.LowLevel.Api
{
    public interface IUser
    {
    }
}
