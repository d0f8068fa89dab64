namespace Torderel.DocumentViewer.Contracts.Interfaces;

using System.Collections.Generic;

/// <summary>Recieve information about Annotations of a File
/// Donwload DVW plugin changes:
/// Add annotations to the donwloaded file
/// </summary>
public interface IFileWithAnnotations
{
    /// <summary>
    /// Path of the input file
    /// </summary>
    public string InputFilePath { get; set; }
    
    /// <summary>
    /// Path of the annotated file
    /// </summary>
    public string OutputFilePath { get; set; }

    /// <summary>
    /// Holds all Annotations
    /// Dictionary Parameter Int: PageNumber
    /// </summary>
    IDictionary<int, IEnumerable<IAnnotation>> Annotations { get; set; }
}
