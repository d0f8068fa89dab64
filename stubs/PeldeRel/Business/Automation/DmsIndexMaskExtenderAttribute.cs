// Stand-in for the new DMS's marker of an index-mask extender: names the extender contract the class is found under.
namespace PeldeRel.Business.Automation
{
    using System;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class DmsIndexMaskExtenderAttribute : Attribute
    {
        public DmsIndexMaskExtenderAttribute(Type extenderType)
        {
            this.ExtenderType = extenderType;
        }

        public Type ExtenderType { get; }
    }
}
