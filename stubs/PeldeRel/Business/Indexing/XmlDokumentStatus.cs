// Stand-in for the new DMS: a document state of the classic export XML (Kontextmenue/Kontextlink 1 = on), read with XmlSerializer.
namespace PeldeRel.Business.Indexing
{
    using System;

    public class XmlDokumentStatus
    {
        public string Bezeichnung { get; set; }

        public int Kontextmenue { get; set; }

        public int Kontextlink { get; set; }
    }
}
