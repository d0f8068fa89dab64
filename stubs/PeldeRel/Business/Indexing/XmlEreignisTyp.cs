// Stand-in for the new DMS: an event type of the classic export XML, read with XmlSerializer.
namespace PeldeRel.Business.Indexing
{
    using System;

    public class XmlEreignisTyp
    {
        public string Name { get; set; }
    }
}
