/*
 * Holder of a COM reference of the given interface (the type of CGlobalVarsClass's unused _oLog field; no member is called).
 */
namespace Torderel.PeldeRel.Shared.Interop.Adapter
{
    public class CComWrapper<TComInterface>
        where TComInterface : class
    {
    }
}
