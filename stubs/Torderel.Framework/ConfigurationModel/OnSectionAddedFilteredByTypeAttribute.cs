// Stand-in for the vendor framework: marks a handler (object sender, SectionAddedEventArgs e) that is told of each
// configuration context holding a section of the given type; the object builder calls it, with the configuration manager
// as sender, for each such context when the object is built up.
namespace Torderel.Framework.ConfigurationModel
{
    using System;

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class OnSectionAddedFilteredByTypeAttribute : Attribute
    {
        public OnSectionAddedFilteredByTypeAttribute(Type sectionType)
        {
            this.SectionType = sectionType;
        }

        public Type SectionType { get; }
    }
}
