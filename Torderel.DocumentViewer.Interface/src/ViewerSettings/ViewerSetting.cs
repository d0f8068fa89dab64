/*
 * A viewer setting held in memory; a new setting may be replaced from the registry.
 */
namespace Torderel.DocumentViewer.Interface.ViewerSettings
{
    public class ViewerSetting<T> : IViewerSetting<T>
    {
        public ViewerSetting(T value)
        {
            Value = value;
        }

        public T Value { get; set; }

        public bool CanOverrideRegistry { get; set; } = true;
    }
}
