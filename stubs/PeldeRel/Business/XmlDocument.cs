// Stand-in for the new DMS: a document's metadata as read from the classic export XML.
namespace PeldeRel.Business
{
    using System;

    public class XmlDocument
    {
        public Guid Uniquedokid { get; set; }

        public int Externedokid { get; set; }

        public DateTime Aenderungsdatum { get; set; }

        public DateTime Erstelldatum { get; set; }

        /// <summary>The document's id in the new DMS (0 before its import).</summary>
        [System.Xml.Serialization.XmlElement("DokumenteId")]
        public int Dokumenteid { get; set; }

        /// <summary>The document's id in the classic archive (its XHDOC), which the document export reads it by.</summary>
        public string XhDoc { get; set; }

        public string Beschreibung { get; set; }

        public XmlBereich XmlBereich { get; set; }

        public XmlProbject XmlProbject { get; set; }
    }
}
