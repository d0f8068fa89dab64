// Stand-in for the vendor framework's smart part: the key it was added under and the built view; as a window, an
// adapter around that view.
namespace Torderel.Framework.PresentationModel.SmartParts
{
    public class SmartPart : ISmartPart, IWindow
    {
        public SmartPart(string key, object platformObject)
        {
            this.Key = key;
            this.PlatformObject = platformObject;
        }

        public string Key { get; }

        public object PlatformObject { get; }

        public bool IsAdapter => true;
    }
}
