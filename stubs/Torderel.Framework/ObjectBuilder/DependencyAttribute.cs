// Stand-in for the vendor framework's object builder: the parameter or property gets the object registered in the
// work-item tree under Name (or its type), found up the parent chain; NotPresentBehavior says what happens otherwise.
namespace Torderel.Framework.ObjectBuilder
{
    using System;

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class DependencyAttribute : Attribute
    {
        public string Name { get; set; }

        public Type CreateType { get; set; }

        public NotPresentBehavior NotPresentBehavior { get; set; } = NotPresentBehavior.CreateNew;
    }
}
