/*
 * One viewer setting: its value, and whether the value saved in the user's registry may replace
 * it (a host that sets it through the builder fixes it).
 */
namespace Torderel.DocumentViewer.Interface.ViewerSettings
{
    public interface IViewerSetting<T>
    {
        T Value { get; set; }

        bool CanOverrideRegistry { get; set; }
    }
}
