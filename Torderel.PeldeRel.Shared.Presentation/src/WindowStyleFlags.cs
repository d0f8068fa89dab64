/*
 * Win32 window style bits the mask handler checks.
 */
namespace Torderel.PeldeRel.Shared.Presentation
{
    internal enum WindowStyleFlags : uint
    {
        WS_POPUP = 0x80000000
    }
}
