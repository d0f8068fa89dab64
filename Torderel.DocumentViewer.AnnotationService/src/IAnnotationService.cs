/*
 * Defines the two steps the bootstrapper calls in order: Deserialize a path into a list, then
 * SaveAnnotationsToFile with that list.
 */
using System.Collections.Generic;
using Torderel.DocumentViewer.Model.AnnotationService;

namespace Torderel.DocumentViewer.AnnotationService;

public interface IAnnotationService
{
    void SaveAnnotationsToFile(List<FileWithAnnotations> deserializedAnnotations, bool printAdditionalInformation);
    List<FileWithAnnotations> Deserialize(string path);
}
