// Stand-in for the vendor framework's [SmartPart("key")]: names the view type that ISmartPartManager.AddNewSmartPart
// builds for that type key.
namespace Torderel.Framework.PresentationModel.SmartParts
{
    using System;

    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    public sealed class SmartPartAttribute : Attribute
    {
        public SmartPartAttribute()
        {
        }

        public SmartPartAttribute(string typeKey)
        {
            this.TypeKey = typeKey;
        }

        public string TypeKey { get; }
    }
}
