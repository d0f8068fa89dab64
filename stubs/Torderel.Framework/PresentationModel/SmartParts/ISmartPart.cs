// Stand-in for the vendor framework's smart part: a view made by the smart-part manager; PlatformObject is the control.
namespace Torderel.Framework.PresentationModel.SmartParts
{
    public interface ISmartPart : Torderel.Framework.Collections.IKeyedObject
    {
        string Key { get; }

        object PlatformObject { get; }
    }
}
