/*
 * Win32 GetWindowLong indexes the mask handler reads.
 */
namespace Torderel.PeldeRel.Shared.Presentation
{
    internal enum WindowLongSetting
    {
        GWL_STYLE = -16
    }
}
