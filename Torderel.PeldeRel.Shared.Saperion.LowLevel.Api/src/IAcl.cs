/*
 * The low-level API's handle of a Saperion access control list.
 */
namespace Torderel.PeldeRel.Shared.Saperion.LowLevel.Api
{
    public interface IAcl
    {
    }
}
