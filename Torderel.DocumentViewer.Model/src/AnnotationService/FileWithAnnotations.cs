/*
 * Describes one document as an input path, an output path and its annotations in two shapes.
 * Annotations is the working dictionary keyed by page number and is XML-ignored.
 * SerializedAnnotations is the list form written to XML, rebuilt from Annotations by
 * AnnotationSerializationHelper right before export.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Torderel.DocumentViewer.Contracts.Interfaces;

namespace Torderel.DocumentViewer.Model.AnnotationService
{
    /// <summary>
    /// Registers AnnotationItem with XmlSerializer for serializing this type.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(AnnotationItem))]
    public class FileWithAnnotations : IFileWithAnnotations
    {
        /// <summary>
        /// The annotated files file path.
        /// </summary>
        public string InputFilePath { get; set; }

        /// <summary>
        /// The annotated files file path after the export.
        /// </summary>
        public string OutputFilePath { get; set; }

        /// <summary>
        /// Dictionary of pages and their annotations, which will be annotated during the export.
        /// </summary>
        [XmlIgnore]
        public IDictionary<int, IEnumerable<IAnnotation>> Annotations { get; set; }

        /// <summary>
        /// Used to to serialization (e.g. with the AnnotationSerializationHelper) of the annotations.
        /// </summary>
        public List<AnnotationItem> SerializedAnnotations { get; set; }
    }
}
