/*
 * Where the caption of a DMS record property's pick-list column comes from: an entry (else the column key or
 * "Type.Key") of the named resource set. Read by DmsGridPresentation. Written from its user.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation
{
    using System;

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class DmsLocalizationAttribute : Attribute
    {
        public string ResourceEntry { get; set; }

        public string ResourceHandlerKey { get; set; }
    }
}
