/*
 * Holds the counts and the result path of an export, mapped to XML elements for XmlSerializer
 * under the root ExportResult.
 */
using System.Xml.Serialization;

namespace PeldeRel.Migration.Service.Interface.BusinessObjects;

[XmlRoot("ExportResult")]
public class ExportResult
{
    [XmlElement("DocumentsToExport")]
    public int DocumentsToExport { get; set; }

    [XmlElement("ExportedDocuments")]
    public int ExportedDocuments { get; set; }

    [XmlElement("NotExportedDocuments")]
    public int NotExportedDocuments { get; set; }

    /// <summary>
    /// The element name differs from the property name, so renaming the property keeps the XML
    /// format unchanged.
    /// </summary>
    [XmlElement("ImportResultPathForTorderelProSt")]
    public string ImportResultPath { get; set; }

    [XmlElement("ExportedFiles")]
    public int ExportedFiles { get; set; }
}
