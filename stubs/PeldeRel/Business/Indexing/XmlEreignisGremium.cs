// Stand-in for the new DMS: an event board of the classic export XML, read with XmlSerializer.
namespace PeldeRel.Business.Indexing
{
    using System;

    public class XmlEreignisGremium
    {
        public string Name { get; set; }
    }
}
