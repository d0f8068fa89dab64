/*
 * Wraps a native document composer with argument checks, file-existence guards, recorder scopes
 * and uniform error handling. Each public method validates its arguments, opens a scope, delegates
 * to the composer and, on failure, records the error. System exceptions are rethrown unchanged,
 * and anything else is wrapped in a DmsBusinessException. The only state is the composer, resolved
 * lazily from DmsServiceProvider.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using Torderel.PeldeRel.Shared.Base.Business;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;

namespace Torderel.PeldeRel.Shared.Base.Business
{
  /// <summary>
  /// Registered with the plug-in model as the implementation of IDmsDocumentComposerService.
  /// </summary>
  [Torderel.Framework.PlugInModel.Service(typeof (IDmsDocumentComposerService))]
  public sealed class DmsDocumentComposerService : IDmsDocumentComposerService
  {
    /// <summary>
    /// Null until NativeDocumentComposer first resolves it.
    /// </summary>
    private IDmsNativeDocumentComposer _nativeDocumentComposer;

    public void CreateInitialNativeDocument(IDmsDocument document)
    {
      // A null document fails before any recorder scope is opened.
      if (document == null)
        throw new ArgumentNullException(nameof (document), "NO document given! (<null>)");
      using (DmsRecorder.RecordScope(Reasons.WorkItem, OpCodes.DocumentComposerServiceModule.CreateInitialNativeDocument, (string) null))
      {
        try
        {
          this.NativeDocumentComposer.CreateNewNativeDocument(document);
        }
        catch (Exception ex)
        {
          DmsRecorder.RecordError(OpCodes.DocumentComposerServiceModule.CreateInitialNativeDocument, ex);
          if (DmsExceptionHelper.IsSystemException(ex))
            throw;
          // The message names the document, with "<null>" when Name is null or empty. The error is
          // recorded twice: once as the exception and once as this message.
          string message = string.Format(CultureInfo.CurrentCulture, "error creating native doc: '{0}'", (!string.IsNullOrEmpty(document.Name) ? document.Name : "<null>"));
          DmsRecorder.RecordError(OpCodes.DocumentComposerServiceModule.CreateInitialNativeDocument, message);
          throw new DmsBusinessException(message, ex);
        }
      }
    }

    /// <summary>
    /// The position is passed to the composer unchanged and defaults to 0. A missing file is
    /// detected by GuardPhysicalFile inside the try, so it passes through the same catch as
    /// composer failures.
    /// </summary>
    public void InsertPhysicalFile(IDmsDocument document, string physicalFileName, int position = 0)
    {
      if (document == null)
        throw new ArgumentNullException(nameof (document), "NO document given! (<null>)");
      if (string.IsNullOrEmpty(physicalFileName))
        throw new ArgumentNullException(nameof (physicalFileName), "NO physical file-name");
      using (DmsRecorder.RecordScope(Reasons.Specification, OpCodes.DocumentComposerServiceModule.InsertPhysicalFile, physicalFileName, (string) null, (object) this, Array.Empty<object>()))
      {
        try
        {
          this.GuardPhysicalFile(physicalFileName);
          this.NativeDocumentComposer.InsertPhysicalFile(document, physicalFileName, position);
        }
        catch (Exception ex)
        {
          DmsRecorder.RecordError(Reasons.Specification, OpCodes.DocumentComposerServiceModule.InsertPhysicalFile, (string) null, ex);
          if (DmsExceptionHelper.IsSystemException(ex))
            throw;
          throw new DmsBusinessException("error inserting file", ex);
        }
      }
    }

    /// <summary>
    /// Unlike the single-file methods, no file is checked for existence here, and an empty list is
    /// not rejected. The scope label carries the count, for example "number of files = 3".
    /// </summary>
    public void InsertPhysicalFiles(
      IDmsDocument document,
      IReadOnlyList<string> filesToInsert,
      int position = 0)
    {
      if (document == null)
        throw new ArgumentNullException(nameof (document), "NO document given! (<null>)");
      if (filesToInsert == null)
        throw new ArgumentNullException(nameof (filesToInsert), "NO files to insert!");
      using (DmsRecorder.RecordScope(Reasons.Specification, OpCodes.DocumentComposerServiceModule.InsertPhysicalFiles, string.Format("number of files = {0}", (object) filesToInsert.Count), (string) null, (object) this, Array.Empty<object>()))
      {
        try
        {
          this.NativeDocumentComposer.InsertPhysicalFiles(document, filesToInsert, position);
        }
        catch (Exception ex)
        {
          DmsRecorder.RecordError(Reasons.Specification, OpCodes.DocumentComposerServiceModule.InsertPhysicalFiles, (string) null, ex);
          if (DmsExceptionHelper.IsSystemException(ex))
            throw;
          throw new DmsBusinessException("error inserting multiples files!", ex);
        }
      }
    }

    /// <summary>
    /// A missing file here throws FileNotFoundException before the recorder scope opens, so callers
    /// get it unwrapped, unlike InsertPhysicalFile.
    /// </summary>
    public void ReplacePhysicalFile(IDmsDocument document, string physicalFileName, int position = 0)
    {
      if (document == null)
        throw new ArgumentNullException(nameof (document), "NO document given! (<null>)");
      if (string.IsNullOrEmpty(physicalFileName))
        throw new ArgumentNullException(nameof (physicalFileName), "NO physical file-name");
      if (!File.Exists(physicalFileName))
        throw new FileNotFoundException("specified file does NOT exist!", physicalFileName);
      using (DmsRecorder.RecordScope(Reasons.Specification, OpCodes.DocumentComposerServiceModule.ReplacePhysicalFile, physicalFileName, (string) null, (object) this, Array.Empty<object>()))
      {
        try
        {
          this.GuardPhysicalFile(physicalFileName);
          this.NativeDocumentComposer.ReplacePhysicalFile(document, physicalFileName, position);
        }
        catch (Exception ex)
        {
          DmsRecorder.RecordError(Reasons.Specification, OpCodes.DocumentComposerServiceModule.ReplacePhysicalFile, (string) null, ex);
          if (DmsExceptionHelper.IsSystemException(ex))
            throw;
          throw new DmsBusinessException("error replacing file", ex);
        }
      }
    }

    /// <summary>
    /// Returns the composer's answer on whether subDocument is a structure of rootDocument. The
    /// scope is labelled with the root's Subject.
    /// </summary>
    public bool CheckDmsDocumentIsStructure(
      IDmsDocument rootDocument,
      IDmsDocument subDocument)
    {
      if (rootDocument == null)
        throw new ArgumentNullException(nameof (rootDocument), "NO root-document given!");
      if (subDocument == null)
        throw new ArgumentNullException(nameof (subDocument), "NO sub-document given!");
      bool isStructure;
      using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Specification, OpCodes.DocumentComposerServiceModule.CheckDmsDocumentIsStructure, rootDocument.Subject, (string) null, (object) this, Array.Empty<object>()))
      {
        try
        {
          isStructure = this.NativeDocumentComposer.CheckDmsDocumentIsStructure(rootDocument, subDocument);
        }
        catch (Exception ex)
        {
          // Unlike the other methods, system exceptions are rethrown before anything is recorded,
          // so they are not logged here.
          if (DmsExceptionHelper.IsSystemException(ex))
            throw;
          DmsRecorder.RecordError(Reasons.Specification, OpCodes.DocumentComposerServiceModule.CheckDmsDocumentIsStructure, (string) null, ex);
          throw new DmsBusinessException("Bei der Ermittlung, ob es sich beim Dokument '" + rootDocument.Subject + "' um eine Dokumentenstruktur handelt, ist ein schwerwiegender Fehler (Exception) aufgetreten.", ex);
        }
        recorderScope.SetScopeReturnValue(isStructure);
      }
      // Always assigned when reached, because the catch block never completes normally.
      return isStructure;
    }

    /// <summary>
    /// LazyInitializer.EnsureInitialized publishes only one instance into the field, so concurrent
    /// first callers end up sharing the same composer.
    /// </summary>
    private IDmsNativeDocumentComposer NativeDocumentComposer
    {
      get
      {
        if (this._nativeDocumentComposer == null)
          this._nativeDocumentComposer = LazyInitializer.EnsureInitialized<IDmsNativeDocumentComposer>(ref this._nativeDocumentComposer, () => DmsServiceProvider.GetService<IDmsNativeDocumentComposer>((string) null));
        return this._nativeDocumentComposer;
      }
    }

    /// <summary>
    /// Throws ArgumentNullException for a null or empty name. It returns when the file exists at
    /// this moment; otherwise it records the path and throws DmsBusinessException.
    /// </summary>
    private void GuardPhysicalFile(string physicalFileName)
    {
      if (string.IsNullOrEmpty(physicalFileName))
        throw new ArgumentNullException(nameof (physicalFileName), "NO physical file-name");
      if (File.Exists(physicalFileName))
        return;
      string message = string.Format(CultureInfo.CurrentCulture, "physical file {0} does NOT exist!", physicalFileName);
      DmsRecorder.RecordError(OpCodes.DocumentComposerServiceModule.GuardPhysicalFile, message);
      throw new DmsBusinessException(message);
    }
  }
}
