/*
 * Export pipeline that runs in a fixed order. ExportFilesWithAnnotations casts the inputs to
 * FileWithAnnotations and regroups each file's per-page annotations into AnnotationItem lists. It
 * then writes all files to a temporary XML file and runs the helper program on that path, blocking
 * until it exits. Only SerializedAnnotations reaches the XML, so the regrouping must come before
 * writing. The file must be complete before the process starts. Afterwards the exit code is cast
 * to ExitCode and the file is deleted.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Model.Annotations;
using Torderel.DocumentViewer.Utils;
using Torderel.DocumentViewer.Utils.Extensions;
using Torderel.DocumentViewer.Utils.FileManagement;

namespace Torderel.DocumentViewer.Model.AnnotationService
{
    /// <summary>
    /// Helper class to trigger the rendering process of PDF and EMAIL documents after all annotations are set.
    /// All file and annotation information is serialized to XML. This file is passed to the AnnotationService.
    /// After the files are rendered, the method returns an according information about the operation's result.
    /// </summary>
    public static class AnnotationSerializationHelper
    {
        private static int StartAnnotationServiceProcess(string generatedTempPath, bool printAdditionalInformation)
        {
            // start another process to render all files with their annotations
            using (Process process = new Process())
            {
                process.StartInfo.FileName = PathConstants.AnnotationServiceHostApplication;
                process.StartInfo.WorkingDirectory = PathConstants.BasePath;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                // The path is wrapped in quotes so spaces in it stay one argument; the flag, when
                // requested, follows as a second argument.
                process.StartInfo.Arguments = printAdditionalInformation ? $"\"{generatedTempPath}\" -printAdditionalInformation" : $"\"{generatedTempPath}\"";
                process.Start();
                // Blocks the calling thread until the helper exits; ExitCode can only be read
                // after that.
                process.WaitForExit();

                return process.ExitCode;
            }
        }

        /// <summary>
        /// Serializes interesting data.
        /// </summary>
        private static void SerializeAnnotationsToXml(IList<FileWithAnnotations> filesWithAnnotations, string generatedTempPath)
        {
            using (StreamWriter file = new StreamWriter(generatedTempPath))
            {
                // serializer
                XmlSerializer serializer = new XmlSerializer(typeof(List<FileWithAnnotations>));
                // The serializer is built for List<FileWithAnnotations>, so the argument must be
                // that type at runtime; ExportFilesWithAnnotations guarantees this through ToList.
                serializer.Serialize(file, filesWithAnnotations);
                file.Flush();
            }
        }

        private static string GenerateTempPathForSerialization()
        {
            // generate temporary file path
            var pathGenerator = new PrefixFilepathGenerator("AnnotationService_");
            // The name starts with AnnotationService_ and ends in .xml; the generator decides the
            // rest.
            string generatedTempPath = pathGenerator.Generate(".xml");

            return generatedTempPath;
        }

        /// <summary>
        /// Overwrites SerializedAnnotations on the caller's own objects, building one
        /// AnnotationItem per dictionary entry.
        /// </summary>
        private static void PrepareFilesWithAnnotationForSerialization(IList<FileWithAnnotations> filesWithAnnotations)
        {
            foreach (var fileWithAnnotations in filesWithAnnotations)
            {
                var serializedAnnotations = new List<AnnotationItem>();
                foreach (var page in fileWithAnnotations.Annotations)
                {
                    var annotationItem = new AnnotationItem();
                    annotationItem.Page = page.Key;
                    
                    // Materialized once, so the annotation sequence is enumerated a single time.
                    var annotations = page.Value.ToList();
                    annotationItem.Haftnotizen = new List<Haftnotiz>();
                    annotationItem.Stempel = new List<StempelAnnotation>();
                    annotationItem.TextMarker = new List<Textmarker>();
                    foreach (var annotation in annotations)
                    {
                        // Exact type comparison: subclasses of these three types and any other
                        // IAnnotation type match no branch and are left out of the export.
                        if (annotation.GetType() == typeof(Haftnotiz))
                        {
                            annotationItem.Haftnotizen.Add((Haftnotiz)annotation);
                        }
                        else if (annotation.GetType() == typeof(StempelAnnotation))
                        {
                            var stempelAnnotation = (StempelAnnotation)annotation;
                            // Image is XML-ignored, so its PNG bytes are stored on the stamp
                            // itself and stay there after the export.
                            stempelAnnotation.BitmapBytes = stempelAnnotation.Image.ToPngBytes();
                            annotationItem.Stempel.Add(stempelAnnotation);
                        }
                        else if (annotation.GetType() == typeof(Textmarker))
                        {
                            annotationItem.TextMarker.Add((Textmarker)annotation);
                        }
                    }
                    // A page whose sequence is empty still yields an item with three empty lists.
                    serializedAnnotations.Add(annotationItem);
                }
                fileWithAnnotations.SerializedAnnotations = serializedAnnotations;
            }
        }

        /// <summary>
        /// Exports files with their annotatinos.
        /// </summary>
        /// <param name="filesWithAnnotations">Files with their associated annotations (per page). If a file has no annotations, the dictionary with the Dictionary[pageNumber, List[annotation]] can contain no values.</param>
        /// <param name="printAdditionalInformation">States, if additional information regarding the annotations should be placed on the document.</param>
        /// <returns><see cref="ExitCode"/>.</returns>
        public static ExitCode ExportFilesWithAnnotations(IEnumerable<IFileWithAnnotations> filesWithAnnotations, bool printAdditionalInformation)
        {
            // The cast throws InvalidCastException if any element is a different
            // IFileWithAnnotations type; ToList supplies the List the serializer requires.
            var files = filesWithAnnotations.Cast<FileWithAnnotations>().ToList();
            PrepareFilesWithAnnotationForSerialization(files);

            string generatedTempPath = GenerateTempPathForSerialization();

            SerializeAnnotationsToXml(files, generatedTempPath);

            // A plain enum cast, so exit codes without a matching ExitCode member are returned
            // unchanged as numeric values.
            ExitCode exitCode = (ExitCode)StartAnnotationServiceProcess(generatedTempPath, printAdditionalInformation);

            // Deleted only after the helper has exited, because the helper reads this file.
            File.Delete(generatedTempPath);

            return exitCode;
        }
    }
}
