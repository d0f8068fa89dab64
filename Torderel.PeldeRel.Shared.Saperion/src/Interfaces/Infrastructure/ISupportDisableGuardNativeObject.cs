/*
 * Declares one read-write bool property, DisableGuarding, for types that let callers switch
 * guarding.
 */
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.Shared.Saperion.Interfaces.Infrastructure
{
    public interface ISupportDisableGuardNativeObject
    {
        bool DisableGuarding { get; set; }
    }
}
