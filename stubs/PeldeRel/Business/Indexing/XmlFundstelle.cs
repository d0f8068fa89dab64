// Stand-in for the new DMS: a place of finding of the classic export XML, read with XmlSerializer.
namespace PeldeRel.Business.Indexing
{
    using System;

    public class XmlFundstelle
    {
        public string Name { get; set; }
    }
}
