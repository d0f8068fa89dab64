/*
 * Filters a list of file paths down to the ones that may be imported. GetImportableFiles first
 * drops hidden files and files that vanish before their attributes can be read. Then, depending on
 * the parameter, GetSupportedFiles keeps only included extensions or removes excluded ones.
 * ConvertToFileTypes turns a semicolon list of wildcard patterns into bare extensions, and
 * IncludedExtensions treats .tif and .tiff as one type.
 */
using Torderel.Framework.Diagnostics;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataTier = PeldeRel.Pea.DocTrayData;
using PeaClient = PeldeRel.Pea.Client.Base.InternalInterface;
// ReSharper disable SuggestBaseTypeForParameter

namespace PeldeRel.Pea.FileSystemWatcher.PlugIn.Business
{
  /// <summary>
  /// Helps to get the filenames of importable documents.
  /// </summary>
  static public class FileImportHelper
  {
    /// <summary>
    /// Gets the filenames of importable documents in the specifed import folder.
    /// Hidden files will be omitted.
    /// </summary>
    /// <param name="myDocuments">The my documents.</param>
    /// <param name="parameter">Parameter FileSystemWatcher Pea plugin.</param>
    /// <returns>
    /// A list of file names.
    /// </returns>
    static public List<string> GetImportableFiles(List<string> myDocuments, Interface.FileSystemWatcherParameter parameter)
    {
      List<string> importableDocuments = new List<string>();
      // A null input gives an empty list rather than an exception.
      if (myDocuments == null) { return importableDocuments; }
      foreach (var file in myDocuments)
      {
        try
        {
          // A file that no longer exists when its attributes are read raises FileNotFoundException
          // and is left out of the result.
          if ((File.GetAttributes(file) & FileAttributes.Hidden) != FileAttributes.Hidden) { importableDocuments.Add(file); }
        }
        catch (System.IO.FileNotFoundException)
        {
          Tracer.Information(Namespace.TraceCategory, "EXC <<< File not found -> not completely copied to file system?");
        }
      }

      // Without a parameter, only the hidden-file filter applies.
      if (parameter == null) { return importableDocuments; }

      if (!string.IsNullOrEmpty(parameter.IncludedFileTypes))
      {
        // A "*.*" anywhere in the included list, such as "*.*;*.pdf", means every type is
        // included. In that case only the excluded list is applied, and the other included entries
        // are ignored.
        if (parameter.IncludedFileTypes.Contains("*.*")) { importableDocuments = GetSupportedFiles(importableDocuments, string.IsNullOrEmpty(parameter.ExcludedFileTypes) ? null : ConvertToFileTypes(parameter.ExcludedFileTypes), includedExtensions: null); }
        else { importableDocuments = GetSupportedFiles(importableDocuments, excludedExtensions: null, includedExtensions: IncludedExtensions(parameter)); }
      }
      else if (!string.IsNullOrEmpty(parameter.ExcludedFileTypes))
      {
        // The excluded list is used only when no included list is configured.
        importableDocuments = GetSupportedFiles(importableDocuments, ConvertToFileTypes(parameter.ExcludedFileTypes), includedExtensions: null);
      }

      return importableDocuments;
    }



    /// <summary>
    /// Gets all supported files by excluding unsupported files, defined at <paramref name="excludedExtensions"/>, or by including file filter, defined at <paramref name="includedExtensions"/>
    /// </summary>
    /// <param name="filePaths">The file paths.</param>
    /// <param name="excludedExtensions">The excluded extensions; maybe <c>null</c> </param>
    /// <param name="includedExtensions">The included extensions; maybe <c>null</c></param>
    /// <returns> List of file paths </returns>
    static private List<string> GetSupportedFiles(List<string> filePaths, ICollection<string> excludedExtensions, ICollection<string> includedExtensions)
    {
      List<string> supportedFiles = new List<string>();

      // The result starts as a copy of all paths, and rejected paths are removed from it, so the
      // loop can iterate the untouched input.
      supportedFiles.AddRange(filePaths);
      foreach (var path in filePaths)
      {
        // Extension includes the leading dot, so "C:\in\Scan.PDF" gives ".PDF". Both sides are
        // lower-cased before comparing, so the match ignores case.
        var file = new DirectoryInfo(path);

        // The continue skips the included check, so an excluded path is not removed a second time.
        if (excludedExtensions != null && excludedExtensions.Select(x => x.ToLowerInvariant()).Contains(file.Extension.ToLowerInvariant())) { supportedFiles.Remove(path); continue; }
        if (includedExtensions != null && !includedExtensions.Select(x => x.ToLowerInvariant()).Contains(file.Extension.ToLowerInvariant())) { supportedFiles.Remove(path); }
      }

      return supportedFiles;
    }



    static private List<string> ConvertToFileTypes(string parameterValues)
    {
      // For example, "*.pdf;*.TIF;" becomes [".pdf", ".TIF"]. Asterisks are removed, empty entries
      // from trailing or doubled semicolons are dropped, and case is kept.
      return parameterValues.Replace("*", "").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
    }

    static private List<string> IncludedExtensions(Interface.FileSystemWatcherParameter parameter)
    {
      var includedExtensions = ConvertToFileTypes(parameter.IncludedFileTypes);
      // If only one of the two TIFF spellings is listed, the other is added, so [".pdf", ".TIF"]
      // becomes [".pdf", ".TIF", ".tiff"].
      if (includedExtensions.Select(x => x.ToLowerInvariant()).Contains(".tif") && !includedExtensions.Select(x => x.ToLowerInvariant()).Contains(".tiff")) { includedExtensions.Add(".tiff"); }
      if (includedExtensions.Select(x => x.ToLowerInvariant()).Contains(".tiff") && !includedExtensions.Select(x => x.ToLowerInvariant()).Contains(".tif")) { includedExtensions.Add(".tif"); }

      return includedExtensions;
    }
  }
}
