// The document tray plug-in's public contract (project's own), written from its callers: the tray plug-in (002) and the Fred/PEA clients (122, 039).
namespace Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Business
{
    using System;

    /// <summary>Marks a class as an extender of the tray's filing masks, registered under the extender interface it implements; masks take them in order of priority.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class IndexMaskExtenderAttribute : Attribute
    {
        public IndexMaskExtenderAttribute(Type extenderType)
        {
            this.ExtenderType = extenderType;
        }

        public Type ExtenderType { get; }

        /// <summary>Lower values come first.</summary>
        public int Priority { get; set; }
    }
}
