/*
 * Represents one file of a document as a list of pages, with per-page dictionaries of markers,
 * full-text markers, search markers and annotations keyed by zero-based page index. When a
 * dictionary or the Pages collection is assigned, the setters copy each page's entry into that
 * page's own collection, so the dictionaries stay the source and the pages hold copies. Realize
 * loads pages through LoadPart and Virtualize unloads them, with IsLoaded guarding both.
 * Annotation edits, added or removed annotations and rotations record one ModifiedPage per page,
 * which also makes IsDirty true. Disposal frees the pages and deletes the temporary files,
 * retrying in the background when a delete fails.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.DocumentViewer.Model.Annotations;
using Torderel.DocumentViewer.Model.Pages;
using Torderel.DocumentViewer.OpCodes;
using Torderel.DocumentViewer.Utils;
using Torderel.DocumentViewer.Utils.Configuration;
using Torderel.DocumentViewer.Utils.FileManagement;
using Torderel.DocumentViewer.Utils.FileSystem;
using Path = System.IO.Path;

namespace Torderel.DocumentViewer.Model
{
	public class DocumentPartBase : ModelBase, IDocumentPart, IVirtualizedItem
	{
		/// <summary>
		/// Background deletion tries at most 50 times, 100 ms apart, so a temporary file that
		/// cannot be deleted gets roughly five seconds before it is left on disk.
		/// </summary>
		private const int DeleteTempFileMaxNumberOfTries = 50;
		private const int DeleteTempFileWaitMillisecondsBetweenTries = 100;
		/// <summary>
		/// May be null; OnPageRotated then neither forwards the rotation nor records the page as
		/// modified.
		/// </summary>
		protected readonly DocumentBase OwnerDocument;
		/// <summary>
		/// Produces the target path for the read-only copy made in OpenInDefaultApplication.
		/// </summary>
		private readonly DirectoryFilepathGenerator _filepathGenerator;
		private FileDefinition _fileDefinition;
		private int _firstPageNumber;
		private string _guid;
		/// <summary>
		/// The four dictionaries map a zero-based page index to that page's items; only the setters
		/// of their properties, and the Pages setter, push entries into the pages.
		/// </summary>
		private IDictionary<int, IEnumerable<IMarker>> _markers;
		private IDictionary<int, IEnumerable<IMarker>> _fullTextMarkers;
		private IDictionary<int, IEnumerable<IMarker>> _searchMarkers;
		private string _note;
		private IEnumerable<IPage> _pages;
		private IList<IModifiedPage> _modifiedPages;
		private IDocumentInfo _documentInfo;
		private IDictionary<int, IEnumerable<IAnnotation>> _annotations;
		private bool _readOnly;
		private string _readOnlyMessage;
		private bool _readOnlyMessageVisible;
		/// <summary>
		/// Explicit dirty flag; IsDirty also reports true whenever ModifiedPages is not empty.
		/// </summary>
		private bool _isDirty;

		/// <summary>
		/// Page number of first page of document part
		/// </summary>
		public int FirstPageNumber
		{
			get => _firstPageNumber;
			// Numbers the pages consecutively from the given value, e.g. 5 over three pages gives
			// 5, 6, 7; a page that is not a PageBase still uses up a number but keeps its own.
			set
			{
				_firstPageNumber = value;
				var pageNumber = value;
				foreach (var page in Pages)
				{
					if (page is PageBase standardPage)
					{
						standardPage.PageNumber = pageNumber;
					}

					pageNumber++;
				}

				RaisePropertyChanged(() => FirstPageNumber);
			}
		}

		public bool IsAttachment { get; private set; }
		protected int RequestedDpi { get; private set; }
		protected bool ShowPagesOfAttachments { get; private set; }

		protected int ConversionQuality { get; private set; }
		protected FileType ConversionFormat { get; private set; }
		protected FileType PdfConversionFormat { get; private set; }
		protected TiffConversionMethod TiffConversionMethod { get; private set; }
		public IEnumerable<KeyValuePair<ConfigurationSubOptionKeys, object>> ConvertingOptimizations { protected get; set; }
		public bool IsSecondImageOverlayActivated { protected get; set; }
		public double SecondImageOverlayOpacity { protected get; set; }

		/// <summary>
		/// Reads the conversion settings from the configuration file once per instance and starts
		/// read-only. Markers and FullTextMarkers are assigned before any pages exist, so their
		/// setters walk the empty default Pages; SearchMarkers stays null until assigned, which
		/// GetPageCollection treats as no markers.
		/// </summary>
		protected internal DocumentPartBase(DocumentBase ownerDocument)
		{
			OwnerDocument = ownerDocument;
			Markers = new Dictionary<int, IEnumerable<IMarker>>();
			FullTextMarkers = new Dictionary<int, IEnumerable<IMarker>>();
			_filepathGenerator = new DirectoryFilepathGenerator();

			ConversionQuality = ConfigurationFile.GetOptionValue<int>(ConfigurationOptionKeys.Conversion_Format_Jpeg_Quality);
			ConversionFormat = ConfigurationFile.GetOptionValue<FileType>(ConfigurationOptionKeys.Conversion_Format);
			TiffConversionMethod = ConfigurationFile.GetOptionValue<TiffConversionMethod>(ConfigurationOptionKeys.Tiff_Conversion_Method);
			PdfConversionFormat = ConfigurationFile.GetOptionValue<FileType>(ConfigurationOptionKeys.Pdf_Conversion_Format);

			ConvertingOptimizations = Enumerable.Empty<KeyValuePair<ConfigurationSubOptionKeys, object>>();
			IsSecondImageOverlayActivated = false;
			SecondImageOverlayOpacity = 0.7;

			Annotations = new Dictionary<int, IEnumerable<IAnnotation>>();
			ModifiedPages = new ObservableCollection<IModifiedPage>();

			ReadOnly = true;
		}

		/// <summary>
		/// Creates the part through the owner's factory for a local file and flags it as an
		/// attachment; filePath must be absolute, because new Uri rejects a relative path.
		/// </summary>
		internal static DocumentPartBase FromAttachment(string filePath, DocumentBase ownerDocument)
		{
			var documentPart = (DocumentPartBase) ownerDocument.CreateDocumentPartForFile(new FileDefinition
			{
				FileUrl = new Uri(filePath),
				FileType = FileTypeHelper.GetFileType(filePath),
				FileSourceType = FileSourceType.Filesystem
			}, ownerDocument);
			documentPart.IsAttachment = true;

			return documentPart;
		}

		#region Public Methods and Operators / Events

		public override string ToString()
		{
			return string.Format("{0}[{1}]", GetType(), FileDefinition.FileName);
		}

		/// <summary>
		/// Replaces all pages with one error page. The assignment is queued on the calling thread's
		/// dispatcher at Normal priority, so Pages still holds the old pages when this returns and
		/// changes only when that dispatcher runs the queue; the Pages setter then disposes the old
		/// pages.
		/// </summary>
		public void SetErrorPage()
		{
			var pages = new ObservableCollection<IPage>
			{
				new ConvertingErrorPage(FileDefinition) {PageNumber = FirstPageNumber}
			};

			Dispatcher.CurrentDispatcher.BeginInvoke(
				new Action(() =>
				{
					Pages = pages;
				}), DispatcherPriority.Normal);
		}

		/// <summary>
		/// Returns a new list on each call; its entries match the file types LoadPart shows as a
		/// BitmapPage.
		/// </summary>
		public static IList<FileType> GetSupportedFormats()
		{
			return new List<FileType>(
				new[]
				{
				FileType.Tiff,
				FileType.Tiff,
				FileType.Jpeg,
				FileType.Jpeg
		});
		}

		/// <summary>
		/// Gets page collection for given page index. If component contains only one page, this page is returned for all page indexes
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="dictionary"></param>
		/// <param name="pageIndex"></param>
		/// <returns></returns>
		private ObservableCollection<T> GetPageCollection<T>(IDictionary<int, IEnumerable<T>> dictionary, int pageIndex)
		{
			// A page reporting index -1 therefore receives the entry of page 0.
			if (pageIndex == -1) //-1 represents all pages
			{
				pageIndex = 0;
			}

			// A missing dictionary, key or null entry yields null rather than an empty collection,
			// so page collections can be null.
			if (dictionary == null || !dictionary.ContainsKey(pageIndex) || dictionary[pageIndex] == null)
			{
				return null;
			}
			// A copy is returned, so adding to a page's collection does not change the dictionary;
			// AddAnnotation therefore updates both.
			return new ObservableCollection<T>(dictionary[pageIndex]);
		}

		/// <summary>
		/// Overwrites every page's marker collection from Markers and notifies listeners of
		/// AllMarkers, which is computed from the pages.
		/// </summary>
		private void SetPageMarkers()
		{
			foreach (var page in Pages)
			{
				page.Markers = GetPageCollection(Markers, page.PageIndex);
			}
			RaisePropertyChanged(() => AllMarkers);
		}

		private void SetPageFullTextMarkers()
		{
			foreach (var page in Pages)
			{
				page.FullTextMarkers = GetPageCollection(FullTextMarkers, page.PageIndex);
			}
			RaisePropertyChanged(() => AllFullTextMarkers);
		}

		/// <summary>
		/// The Pages setter does not call this, so new pages get no search markers until
		/// SearchMarkers is assigned again.
		/// </summary>
		private void SetPageSearchMarkers()
		{
			foreach (var page in Pages)
			{
				page.SearchMarkers = GetPageCollection(SearchMarkers, page.PageIndex);
			}
			RaisePropertyChanged(() => AllSearchMarkers);
		}

		/// <summary>
		/// Iterates a snapshot of the pages. Only the Pages setter calls this, so changing ReadOnly
		/// later does not reach pages already set.
		/// </summary>
		private void SetReadOnlyMode(bool active)
		{
			foreach (var page in Pages.ToList())
			{
				page.ReadOnly = active;
			}
		}

		/// <summary>
		/// Pushes each page's entry from Annotations and subscribes to each annotation's
		/// PropertyChanged so a dirty annotation marks its page as modified. Every annotation must
		/// be an AnnotationBase or the loop cast throws. A repeated call subscribes again; the
		/// handler adds a page only once, so the recorded pages stay the same.
		/// </summary>
		public void SetPageAnnotations()
		{
			using var traceScope = new DispatchedTraceScope(DocumentPartBaseModule.SetPageAnnotations, $"DocumentPartBase SetPageAnnotations - Dispatcher Loaded");
			foreach (var page in Pages)
			{
				page.Annotations = GetPageCollection(Annotations, page.PageIndex);
				if (page.Annotations != null)
				{
					foreach (AnnotationBase annotation in page.Annotations)
					{
						annotation.PropertyChanged += DocumentPartBase_PropertyChanged;
					}
				}
			}
			RaisePropertyChanged(() => AllAnnotations);
		}

		/// <summary>
		/// Reacts to any property whose name contains IsDirty, and only when the annotation is now
		/// dirty; the owning page is found by searching all pages. An annotation becoming clean
		/// never removes its page from ModifiedPages.
		/// </summary>
		private void DocumentPartBase_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Contains(nameof(IsDirty)) && ((IAnnotation)sender).IsDirty)
			{
				var annotation = (IAnnotation)sender;
				var page = Pages.FirstOrDefault(x => x.Annotations.Contains(annotation));
				if (page == null) return;
				AddModifiedPage(page);
			}
		}

		/// <summary>
		/// Keeps at most one ModifiedPage per page, matched by reference; a second call for the
		/// same page does nothing.
		/// </summary>
		private void AddModifiedPage(IPage page)
		{
			var modifiedPage = ModifiedPages.FirstOrDefault(x => x.Page == page);
			if (modifiedPage == null)
			{
				modifiedPage = new ModifiedPage(page);
				ModifiedPages.Add(modifiedPage);
			}
		}

		#endregion

		#region Override methods / events

		/// <summary>
		/// Temporary files are deleted whatever the value of disposing, while pages are disposed
		/// only when disposing is true.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeManagedResources();
			}

			DisposeUnmanagedResources();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Unsubscribes FileError so a disposed BitmapPage can no longer replace the pages with an
		/// error page.
		/// </summary>
		private void DisposeManagedResources()
		{
			foreach (var page in Pages.OfType<IDisposable>())
			{
				page.Dispose();
				if (page is BitmapPage bitmapPage)
				{
					bitmapPage.FileError -= PageFileError;
				}
			}
		}

		/// <summary>
		/// Deletes the current temporary file and, if present, the converted file; File.Exists
		/// returns false for an empty path, so a part without a converted file skips that delete.
		/// On failure the whole deletion is retried on a thread-pool thread through the delegate's
		/// BeginInvoke, so Dispose returns without waiting.
		/// </summary>
		private void DisposeUnmanagedResources()
		{
			using var traceScope = new DispatchedTraceScope(DocumentPartBaseModule.DisposeUnmanagedResources, "Exception while deleting file, wait try again " + TempFilePath);
			try
			{
				File.Delete(TempFilePath);

				if (File.Exists(OptionalConvertedTempFilePath))
					File.Delete(OptionalConvertedTempFilePath);
			}
			catch (Exception e)
			{
				traceScope.TraceError(e);

				// Try to delete in background
				new Action(() =>
				{
					// Each attempt repeats both deletions; success breaks out, failure is traced,
					// waits and tries again, and after the last try the loop ends without further
					// notice.
					for (int i = 0; i < DeleteTempFileMaxNumberOfTries; i++)
					{
						try
						{
							File.Delete(TempFilePath);
							if (File.Exists(OptionalConvertedTempFilePath))
								File.Delete(OptionalConvertedTempFilePath);
						}
						catch (Exception exception)
						{
							using var abortDeletionTraceScope = new DispatchedTraceScope(DocumentPartBaseModule.DisposeUnmanagedResources, "Exception while deleting file, wait try again " + TempFilePath);
							abortDeletionTraceScope.TraceError(exception);

							Thread.Sleep(DeleteTempFileWaitMillisecondsBetweenTries);

							continue;
						}

						break;
					}
				}).BeginInvoke(null, null);
			}
		}

		#endregion 

		// Open in default application => Dokumentenansicht
		public void OpenInDefaultApplication()
		{
			try
			{
				string filename = ExtractPathFromUrl(FileDefinitonContainsConvertedXml() ? FileDefinition.OriginalFileUrl : FileDefinition.FileUrl);

				if (FileDefinition.UseOriginalFileForOpenInExternalApplication)
				{
					ProcessWrapper.OpenInDefaultApplicationWithExecutableCheck(filename);
				}
				else
				{
					string tmpFileName = _filepathGenerator.Generate(GetFilename(filename));

					//perhaps directory was removed between tmp files are written 
				   //(in this case tmpFileName is "" and an exception is thrown while trying to copy the file to "")
					if(!File.Exists(tmpFileName))
					{
						File.Copy(filename, tmpFileName);
						File.SetAttributes(tmpFileName, FileAttributes.ReadOnly);
					}

					ProcessWrapper.OpenInDefaultApplicationWithExecutableCheck(tmpFileName);
				}
			}
			catch (NullReferenceException nre)
			{
				LoggingCodeForTfsid535011(nre);
				throw;
			}
		}

		/// <summary>
		/// True only when the part is of type Kopf, its original file name ends in .xml in any
		/// letter case, and that original file exists on the local disk.
		/// </summary>
		protected bool FileDefinitonContainsConvertedXml()
		{
			if (FileDefinition.FileType == FileType.Kopf)
			{
				if (Path.GetExtension(FileDefinition.OriginalFileName)?.ToLowerInvariant() == ".xml")
				{
					return File.Exists(FileDefinition.OriginalFileUrl.LocalPath);
				}
			}

			return false;
		}

		protected static string ExtractPathFromUrl(Uri fileUrl)
		{
			if (fileUrl == null)
			{
				throw new FileNotFoundException("Es wurde kein Dateipfad angegeben");
			}
			if (!fileUrl.Scheme.ToLower().Equals("file"))
			{
				// webserver, kein lokal gespeichertes File => somit Uri übergeben, da es keinen Pfad gibt
				return fileUrl.AbsoluteUri;
			}
			return fileUrl.OriginalString;
		}

		/// <summary>
		/// Tfsid 535011: new exception inside exception handler => logging code to get aditional informations
		/// </summary>
		/// <param name="nre"></param>
		private void LoggingCodeForTfsid535011(NullReferenceException nre)
		{
			using (var traceScope = new DispatchedTraceScope(DocumentPartBaseModule.LoggingCodeForTfsid535011,
																$"nre: {nre}"))
			{
				traceScope.TraceInfo(nre.Message);
			}
			using (var traceScope = new DispatchedTraceScope(DocumentPartBaseModule.LoggingCodeForTfsid535011,
																$"nre: {nre}"))
			{
				traceScope.TraceInfo(nre.StackTrace);
			}
			if (_filepathGenerator == null)
			{
				using (var traceScope = new DispatchedTraceScope(DocumentPartBaseModule.LoggingCodeForTfsid535011,
																$"nre: {nre}"))
				{
					traceScope.TraceInfo("_filePathGenerator is null");
				}
			}
			if (FileDefinition == null)
			{
				using (var traceScope = new DispatchedTraceScope(DocumentPartBaseModule.LoggingCodeForTfsid535011,
																$"nre: {nre}"))
				{
					traceScope.TraceInfo("Property FileDefinition is null");
				}
			}
			else
			{
				if (FileDefinition.FileUrl == null)
				{
					using (var traceScope = new DispatchedTraceScope(DocumentPartBaseModule.LoggingCodeForTfsid535011,
																	$"nre: {nre}"))
					{
						traceScope.TraceInfo("FileDefinition.FileName is " + FileDefinition.FileName);
					}
					using (var traceScope = new DispatchedTraceScope(DocumentPartBaseModule.LoggingCodeForTfsid535011,
																	$"nre: {nre}"))
					{
						traceScope.TraceInfo($"FileDefinition.FileSourceType is {FileDefinition.FileSourceType}");
					}
					using (var traceScope = new DispatchedTraceScope(DocumentPartBaseModule.LoggingCodeForTfsid535011,
																	$"nre: {nre}"))
					{
						traceScope.TraceInfo($"FileDefinition.FileType is {FileDefinition.FileType}");
					}
					using (var traceScope = new DispatchedTraceScope(DocumentPartBaseModule.LoggingCodeForTfsid535011,
																	$"nre: {nre}"))
					{
						traceScope.TraceInfo($"FileDefinition.IsDtaSepa is {FileDefinition.IsDtaSepa}");
					}
					using (var traceScope = new DispatchedTraceScope(DocumentPartBaseModule.LoggingCodeForTfsid535011,
																	$"nre: {nre}"))
					{
						traceScope.TraceInfo("Property FileDefinition.FileUrl is null");
					}
				}
				else
				{
					using (var traceScope = new DispatchedTraceScope(DocumentPartBaseModule.LoggingCodeForTfsid535011,
																	$"nre: {nre}"))
					{
						traceScope.TraceInfo($"FileDefinition.FileUrl is {FileDefinition.FileUrl}");
					}
					using (var traceScope = new DispatchedTraceScope(DocumentPartBaseModule.LoggingCodeForTfsid535011,
																	$"nre: {nre}"))
					{
						traceScope.TraceInfo("FileDefinition.FileUrl.Scheme is " + FileDefinition.FileUrl.Scheme);
					}
					using (var traceScope = new DispatchedTraceScope(DocumentPartBaseModule.LoggingCodeForTfsid535011,
																	$"nre: {nre}"))
					{
						traceScope.TraceInfo("FileDefinition.FileUrl.OriginalString is " + FileDefinition.FileUrl.OriginalString);
					}
					using (var traceScope = new DispatchedTraceScope(DocumentPartBaseModule.LoggingCodeForTfsid535011,
																	$"nre: {nre}"))
					{
						traceScope.TraceInfo("FileDefinition.FileUrl.AbsoluteUri is " + FileDefinition.FileUrl.AbsoluteUri);
					}
				}
			}
		}

		private static string GetFilename(string fileUri)
		{
			var filename = Path.GetFileName(fileUri);

			if (!string.IsNullOrEmpty(filename))
			{
				return filename;
			}

			return CreateFilename();
		}

		private static string CreateFilename()
		{
			return Path.GetFileName(PrefixFilepathGenerator.FromEmptyPrefix().Generate(".unknown"));
		}

		#region Properties

		/// <summary>
		/// Unique identifier of document part used when document is saved.
		/// Tooltip: `Document part id annotation`
		/// </summary>
		public string Guid
		{
			get
			{
				return _guid;
			}
			set
			{
				_guid = value;
				RaisePropertyChanged(() => Guid);
			}
		}

		/// <summary>
		/// While no pages are set the getter returns a fresh empty collection that is not stored,
		/// so anything added to it is lost.
		/// </summary>
		public IEnumerable<IPage> Pages
		{
			get { return _pages ?? (new ObservableCollection<IPage>()); }
			set
			{
				// Disposes the previous pages, each of which must derive from ModelBase, then
				// pushes markers, full-text markers and annotations into the new pages, applies
				// ReadOnly and subscribes to FileError of bitmap pages. The value must not be
				// null, because the FileError loop enumerates it directly.
				using var traceScope = new DispatchedTraceScope(DocumentPartBaseModule.PagesSetter, $"DocumentPartBase Pages.Set - Dispatcher Loaded");
				if (_pages != null)
				{
					foreach (var page in _pages)
					{
						((ModelBase)page).Dispose();
					}
				}
				_pages = value;
				SetPageMarkers();
				SetPageFullTextMarkers();
				SetPageAnnotations();
				SetReadOnlyMode(ReadOnly);
				foreach (var page in _pages.OfType<BitmapPage>())
				{
					page.FileError += PageFileError;
				}

				RaisePropertyChanged(() => Pages);
			}
		}

		/// <summary>
		/// Like Pages, falls back to a new list that is not stored while the field is null; the
		/// constructor sets an ObservableCollection.
		/// </summary>
		public IList<IModifiedPage> ModifiedPages
		{
			get => _modifiedPages ?? (new List<IModifiedPage>());
			internal set => _modifiedPages = value;
		}

		/// <summary>
		/// Additional information about document part used when document is saved.
		/// Tooltip: `Annotations Document part class`
		/// </summary>
		public string Note
		{
			get
			{
				// Defaults to the file type's name on first read and keeps it; FileDefinition must
				// be set by then.
				return _note ?? (_note = FileDefinition.FileType.ToString());
			}
			set
			{
				_note = value;
				RaisePropertyChanged(() => Note);
			}
		}

		public IDocumentInfo DocumentInfo
		{
			get { return _documentInfo ?? (_documentInfo = new DocumentInfo()); }
			set
			{
				_documentInfo = value;
				RaisePropertyChanged(() => DocumentInfo);
			}
		}

		/// <summary>
		/// Url to the file of the document part
		/// </summary>
		public FileDefinition FileDefinition
		{
			get
			{
				return _fileDefinition;
			}
			set
			{
				// The value must not be null. Each assignment generates a new temporary path with
				// the file type's extension and recomputes the converted path; only the latest
				// pair is deleted on dispose.
				_fileDefinition = value;
				TempFilePath = PrefixFilepathGenerator.FromEmptyPrefix().Generate(_fileDefinition.FileType.ToFileExtension());
				OptionalConvertedTempFilePath = GetOptionalConvertedTempFilePath(_fileDefinition);
				RaisePropertyChanged(() => FileDefinition);
			}
		}

		/// <summary>
		/// Path of temporary file extracted from document stream
		/// </summary>
		protected string TempFilePath { get; set; }

		/// <summary>
		/// Path of optional converted temporary file extracted from document stream
		/// </summary>
		protected string OptionalConvertedTempFilePath { get; set; }

		/// <summary>
		/// Returns FileUrl's local path only for a Kopf part whose FileUrl differs from
		/// OriginalFileUrl and whose original has the XML file type; that converted file is then
		/// deleted along with the temporary file. All other cases give an empty string, which
		/// deletion skips.
		/// </summary>
		protected string GetOptionalConvertedTempFilePath(FileDefinition fileDefinition)
		{
			if (fileDefinition?.FileUrl == null ||
				fileDefinition.FileUrl == fileDefinition.OriginalFileUrl)
				return string.Empty;

			FileType originalFileType = FileTypeHelper.GetFileType(fileDefinition.OriginalFileUrl.LocalPath);

			if (fileDefinition.FileType == FileType.Kopf && originalFileType == FileType.Xml)
			{
				using var traceScope = new DispatchedTraceScope(DocumentPartBaseModule.GetOptionalConvertedTempFilePath, $"fileDefinition: {fileDefinition}");

				traceScope.TraceInfo("FileDefinition contains converted XInvoice");

				return fileDefinition.FileUrl?.LocalPath;
			}

			return string.Empty;
		}
		#endregion

		/// <summary>
		/// Falls back to the temporary path when no usable URL is set; otherwise returns the URL's
		/// original string.
		/// </summary>
		internal string GetFilePath()
		{
			if (FileDefinition == null || FileDefinition.FileUrl == null || string.IsNullOrEmpty(FileDefinition.FileUrl.OriginalString))
			{
				return TempFilePath;
			}
			return FileDefinition.FileUrl.OriginalString;
		}

		/// <summary>
		/// Chooses the path as GetFilePath does and compares it with the attachment's FilePath by
		/// exact, case-sensitive string equality.
		/// </summary>
		public bool IsEqualTo(AttachmentBase heftungBase)
		{
			if (FileDefinition == null || FileDefinition.FileUrl == null || string.IsNullOrEmpty(FileDefinition.FileUrl.OriginalString))
			{
				return TempFilePath == heftungBase.FilePath;
			}
			return FileDefinition.FileUrl.OriginalString == heftungBase.FilePath;
		}

		#region Markers/Annotations

		/// <summary>
		/// Adds a marker for the page with given page index
		/// </summary>
		/// <param name = "marker">Marker that gets added</param>
		/// <param name = "pageIndex">Index of the page the marker belongs to</param>
		/// <exception cref="ArgumentNullException">marker == null</exception>
		/// <exception cref="ArgumentOutOfRangeException">pageIndex is smaller 0</exception>
		public void AddMarker(IMarker marker, int pageIndex)
		{
			if (marker == null)
			{
				throw new ArgumentNullException("marker");
			}
			if (pageIndex < 0)
			{
				throw new ArgumentOutOfRangeException("pageIndex");
			}
			// Wraps the marker in a one-element list, so the empty-list check in AddMarkers never
			// fires from here.
			AddMarkers(new List<IMarker> { marker }, pageIndex);
		}

		/// <summary>
		/// Adds markers for the page with given page index
		/// </summary>
		/// <param name = "markersToAdd">Marker that gets added</param>
		/// <param name = "pageIndex">Index of the page the marker belongs to</param>
		/// <exception cref="ArgumentNullException">markersToAdd == null</exception>
		/// <exception cref="ArgumentException">markersToAdd is empty</exception>
		/// <exception cref="ArgumentOutOfRangeException">pageIndex is smaller 0</exception>
		private void AddMarkers(IEnumerable<IMarker> markersToAdd, int pageIndex)
		{
			if (markersToAdd == null)
			{
				throw new ArgumentNullException("markersToAdd");
			}
			if (!markersToAdd.Any())
			{
				throw new ArgumentException("List is empty", "markersToAdd");
			}
			if (pageIndex < 0)
			{
				throw new ArgumentOutOfRangeException("pageIndex");
			}
			var dictionary = Markers;

			if (!dictionary.ContainsKey(pageIndex))
			{
				dictionary.Add(pageIndex, markersToAdd);
			}
			else if (dictionary[pageIndex] == null)
			{
				dictionary[pageIndex] = markersToAdd;
			}
			else
			{
				// Union returns a deferred query that drops duplicates by equality, so adding a
				// marker already on the page keeps one copy; repeated adds stack Union queries on
				// the entry.
				dictionary[pageIndex] = dictionary[pageIndex].Union(markersToAdd);
			}

			// Assigning the same dictionary back runs the Markers setter, which pushes the entries
			// into the pages and raises change notifications.
			Markers = dictionary;
		}

		/// <summary>
		/// Adds a marker for the page with given page index
		/// </summary>
		/// <param name = "marker">Marker that gets added</param>
		/// <param name = "pageIndex">Index of the page the marker belongs to</param>
		/// <exception cref="ArgumentNullException">marker == null</exception>
		/// <exception cref="ArgumentOutOfRangeException">pageIndex is smaller 0</exception>
		public void AddFullTextMarker(IMarker marker, int pageIndex)
		{
			if (marker == null)
			{
				throw new ArgumentNullException("marker");
			}
			if (pageIndex < 0)
			{
				throw new ArgumentOutOfRangeException("pageIndex");
			}
			AddFullTextMarkers(new List<IMarker> { marker }, pageIndex);
		}

		/// <summary>
		/// Adds markers for the page with given page index
		/// </summary>
		/// <param name = "markersToAdd">Marker that gets added</param>
		/// <param name = "pageIndex">Index of the page the marker belongs to</param>
		/// <exception cref="ArgumentNullException">markersToAdd == null</exception>
		/// <exception cref="ArgumentException">markersToAdd is empty</exception>
		/// <exception cref="ArgumentOutOfRangeException">pageIndex is smaller 0</exception>
		private void AddFullTextMarkers(List<IMarker> markersToAdd, int pageIndex)
		{
			if (markersToAdd == null)
			{
				throw new ArgumentNullException("markersToAdd");
			}
			if (!markersToAdd.Any())
			{
				throw new ArgumentException("List is empty", "markersToAdd");
			}
			if (pageIndex < 0)
			{
				throw new ArgumentOutOfRangeException("pageIndex");
			}
			// Follows AddMarkers step by step for FullTextMarkers, with the same Union and
			// reassignment behaviour.
			var dictionary = FullTextMarkers;
			if (!dictionary.ContainsKey(pageIndex))
			{
				dictionary.Add(pageIndex, markersToAdd);
			}
			else if (dictionary[pageIndex] == null)
			{
				dictionary[pageIndex] = markersToAdd;
			}
			else
			{
				dictionary[pageIndex] = dictionary[pageIndex].Union(markersToAdd);
			}
			FullTextMarkers = dictionary;
		}

		/// <summary>
		/// Adds a annotation for the page with given page index
		/// </summary>
		/// <param name = "annotation">Annotation that gets added</param>
		/// <param name = "pageIndex">Index of the page the annotation belongs to</param>
		/// <exception cref="ArgumentNullException">annotation == null</exception>
		/// <exception cref="ArgumentOutOfRangeException">pageIndex is smaller 0 or urtemid is smaller 0</exception>
		public void AddAnnotation(IAnnotation annotation, int pageIndex)
		{
			// Pages is materialised first because the page is addressed by list position, which
			// must equal pageIndex.
			var pages = Pages.ToList();
			if (annotation == null)
			{
				throw new ArgumentNullException("annotation");
			}
			if (pageIndex < 0)
			{
				throw new ArgumentOutOfRangeException("pageIndex");
			}
			if (annotation.TemplateId < 0)
			{
				throw new ArgumentOutOfRangeException("TemplateId");
			}

			var dictionary = Annotations;
			if (!dictionary.ContainsKey(pageIndex))
			{
				dictionary.Add(pageIndex, new List<IAnnotation> { annotation });
			}
			else if (dictionary[pageIndex] == null)
			{
				dictionary[pageIndex] = new List<IAnnotation> { annotation };
			}
			else
			{
				dictionary[pageIndex] = dictionary[pageIndex].Union(new List<IAnnotation> { annotation });
			}
			// Assigning Annotations does not update the pages, so the annotation is also added to
			// the page's own collection, which must not be null; an out-of-range pageIndex throws
			// only after the dictionary has changed. The page is then recorded as modified.
			Annotations = dictionary;
			pages[pageIndex].Annotations.Add(annotation);

			AddModifiedPage(pages[pageIndex]);
		}

		/// <summary>
		/// Removes a  marker
		/// </summary>
		/// <param name = "marker">Marker that gets removed</param>
		/// <exception cref="ArgumentNullException">marker == null</exception>
		public void RemoveMarker(IMarker marker)
		{
			if (marker == null)
			{
				throw new ArgumentNullException("marker");
			}
			if (Markers.Count == 0)
			{
				return;
			}
			// Visits keys from 0 up to the largest key, skipping gaps, e.g. keys {0, 3} check 0
			// and 3; negative keys are never visited. Each matching entry becomes a list without
			// the first occurrence of the marker, and the reassignment refreshes the pages.
			var dictionary = Markers;
			for (var i = 0; i <= Markers.Keys.Max(); ++i)
			{
				if (Markers.ContainsKey(i) && Markers[i] != null && Markers[i].Contains(marker))
				{
					var newList = dictionary[i].ToList();
					newList.Remove(marker);
					dictionary[i] = newList;
				}
			}
			Markers = dictionary;
		}

		/// <summary>
		/// Removes a full-text marker
		/// </summary>
		/// <param name = "marker">Marker that gets removed</param>
		/// <exception cref="ArgumentNullException">marker == null</exception>
		public void RemoveFullTextMarker(IMarker marker)
		{
			if (marker == null)
			{
				throw new ArgumentNullException("marker");
			}
			if (FullTextMarkers.Count == 0)
			{
				return;
			}
			// Same traversal as RemoveMarker, applied to FullTextMarkers.
			var dictionary = FullTextMarkers;
			for (var i = 0; i <= FullTextMarkers.Keys.Max(); ++i)
			{
				if (FullTextMarkers.ContainsKey(i) && FullTextMarkers[i] != null && FullTextMarkers[i].Contains(marker))
				{
					var newList = dictionary[i].ToList();
					newList.Remove(marker);
					dictionary[i] = newList;
				}
			}
			FullTextMarkers = dictionary;
		}

		/// <summary>
		/// Removes an annotation
		/// </summary>
		/// <param name = "annotation">Annotation that gets removed</param>
		/// <exception cref="ArgumentNullException">annotation == null</exception>
		public void RemoveAnnotation(IAnnotation annotation)
		{
			if (annotation == null)
			{
				throw new ArgumentNullException("annotation");
			}
			if (Annotations.Count == 0)
			{
				return;
			}
			var dictionary = Annotations;
			for (var i = 0; i <= Annotations.Keys.Max(); ++i)
			{
				if (Annotations.ContainsKey(i) && Annotations[i] != null && Annotations[i].Contains(annotation))
				{
					var newList = dictionary[i].ToList();
					newList.Remove(annotation);
					dictionary[i] = newList;
				}
			}
			Annotations = dictionary;
			// The Annotations setter does not refresh the pages, so the annotation is removed from
			// the first page that holds it as well.
			var page = Pages.FirstOrDefault(x => x.Annotations.Contains(annotation));
			if (page != null)
			{
				page.Annotations.Remove(annotation);
				var modifiedPage = ModifiedPages.FirstOrDefault(x => x.Page == page);
				if (modifiedPage != null)
				{
					// check if page is new created, then just remove annotation from modified pages
					if (annotation.Id == -1)
					{
						// For such an annotation the ModifiedPage is dropped only when the helper
						// reports nothing else changed on the page, and no deletion is recorded.
						if (!ModifiedPageHelper.IsPageModified(modifiedPage))
							ModifiedPages.Remove(modifiedPage);
						return;
					}
					// Any other annotation is listed in DeletedAnnotations, so its deletion is
					// kept with the modified page.
					modifiedPage.DeletedAnnotations.Add(annotation);
				}
				else
				{
					// Without an existing entry one is created and the annotation is recorded as
					// deleted, whatever its Id.
					AddModifiedPage(page);
					modifiedPage = ModifiedPages.FirstOrDefault(x => x.Page == page);
					if (modifiedPage != null)
						modifiedPage.DeletedAnnotations.Add(annotation);
				}
			}
		}

		#region Properties

		public IDictionary<int, IEnumerable<IMarker>> Markers
		{
			get { return _markers; }
			set
			{
				// Null becomes an empty dictionary, so the field is never null after assignment;
				// every assignment, including the same instance, rewrites all page marker
				// collections.
				if (value == null)
				{
					value = new Dictionary<int, IEnumerable<IMarker>>();
				}
				_markers = value;
				SetPageMarkers();
				RaisePropertyChanged(() => Markers);
			}
		}

		public IDictionary<int, IEnumerable<IMarker>> FullTextMarkers
		{
			get { return _fullTextMarkers; }
			set
			{
				if (value == null)
				{
					value = new Dictionary<int, IEnumerable<IMarker>>();
				}
				_fullTextMarkers = value;
				SetPageFullTextMarkers();
				RaisePropertyChanged(() => FullTextMarkers);
			}
		}

		public IDictionary<int, IEnumerable<IMarker>> SearchMarkers
		{
			get { return _searchMarkers; }
			set
			{
				if (value == null)
				{
					value = new Dictionary<int, IEnumerable<IMarker>>();
				}
				_searchMarkers = value;
				SetPageSearchMarkers();
				RaisePropertyChanged(() => SearchMarkers);
			}
		}

		public IDictionary<int, IEnumerable<IAnnotation>> Annotations
		{
			get { return _annotations; }
			set
			{
				// Unlike the marker setters, this does not push entries into the pages;
				// SetPageAnnotations or the Pages setter does that.
				if (value == null)
				{
					value = new Dictionary<int, IEnumerable<IAnnotation>>();
				}
				_annotations = value;
				RaisePropertyChanged(() => Annotations);
			}
		}

		/// <summary>
		/// Computed from the pages' collections on every read, so they reflect what the pages hold
		/// rather than the dictionaries.
		/// </summary>
		public IEnumerable<IMarker> AllMarkers => Pages.SelectMany(page => page.Markers);
		public IEnumerable<IMarker> AllFullTextMarkers => Pages.SelectMany(page => page.FullTextMarkers);
		public IEnumerable<IMarker> AllSearchMarkers => Pages.SelectMany(page => page.SearchMarkers);
		public IEnumerable<IAnnotation> AllAnnotations => Pages.SelectMany(page => page.Annotations);

		public bool IsDirty
		{
			// Setting false clears only the flag; the getter stays true while ModifiedPages has
			// entries.
			get => _isDirty || ModifiedPages.Any();
			set
			{
				_isDirty = value;
				RaisePropertyChanged(() => IsDirty);
			}
		}

		#endregion
		#endregion

		public bool ReadOnly
		{
			// Starts true from the constructor; a change here raises notification but reaches the
			// pages only on the next Pages assignment.
			get { return _readOnly; }
			set
			{
				_readOnly = value;
				RaisePropertyChanged(() => ReadOnly);
			}
		}

		public string ReadOnlyMessage
		{
			get { return _readOnlyMessage; }
			set
			{
				_readOnlyMessage = value;
				RaisePropertyChanged(() => ReadOnlyMessage);
			}
		}

		public bool ReadOnlyMessageVisible
		{
			get { return _readOnlyMessageVisible; }
			set
			{
				_readOnlyMessageVisible = value;
				RaisePropertyChanged(() => ReadOnlyMessageVisible);
			}
		}

		public IList<FileType> SupportedFormats
		{
			get { return GetSupportedFormats(); }
		}

		#region Virtualization

		public virtual Stream GetDocumentPartStream()
		{
			// The caller owns the returned stream. A stream source is rewound when seekable and
			// copied into a new MemoryStream positioned at 0, leaving the input stream at its end.
			if (FileDefinition.FileSourceType == FileSourceType.Stream)
			{
				if (FileDefinition.InputStream.CanSeek)
				{
					FileDefinition.InputStream.Seek(0, SeekOrigin.Begin);
				}

				var result = new MemoryStream();
				FileDefinition.InputStream.CopyTo(result);
				result.Seek(0, SeekOrigin.Begin);

				return result;
			}

			// URLs containing ;component are read as application resources, falling through when
			// none is found; local files are opened for reading, and anything else is read through
			// WebClient.
			if (FileDefinition.FileUrl.OriginalString.Contains(";component"))
			{
				var res = Application.GetResourceStream(FileDefinition.FileUrl);
				if (res != null)
				{
					return res.Stream;
				}
			}

			if (FileDefinition.FileSourceType == FileSourceType.Filesystem)
			{
				return File.OpenRead(FileDefinition.FileUrl.OriginalString);
			}

			var webClient = new WebClient();
			return webClient.OpenRead(FileDefinition.FileUrl);
		}

		/// <summary>
		/// Builds a single BitmapPage for TIFF and JPEG files, passing OnPageRotated as callback
		/// and the DPI stored by Realize, and an UnknownPage otherwise. IsLoaded is set only after
		/// Pages is assigned, so an exception leaves it false and the next Realize tries again.
		/// </summary>
		protected virtual void LoadPart()
		{
			if (FileDefinition == null)
				return;

			BitmapPage page;
			switch (FileDefinition.FileType)
			{
				case FileType.Tiff:
				case FileType.Jpeg:
					page = new BitmapPage(OnPageRotated, FileDefinition, RequestedDpi)
					{
						PageNumber = FirstPageNumber,
						IsSecondImageOverlayActivated = IsSecondImageOverlayActivated,
						SecondImageOverlayOpacity = SecondImageOverlayOpacity
					};
					Pages = new ObservableCollection<IPage> { page };
					break;
				default:
					Pages = new ObservableCollection<IPage>
					{
						new UnknownPage(FileDefinition)
						{
							PageNumber = FirstPageNumber
						}
					};
					break;
			}

			IsLoaded = true;
		}

		/// <summary>
		/// Handles FileError of a BitmapPage by replacing the pages with the error page.
		/// </summary>
		private void PageFileError(object sender, EventArgs e)
		{
			SetErrorPage();
		}

		/// <summary>
		/// Clears marker image areas and virtualizes and disposes each PageBase, but keeps the
		/// Pages collection and the dictionaries, so markers and annotations are pushed again when
		/// a reload assigns new pages.
		/// </summary>
		protected virtual void UnloadPart()
		{
			foreach (var page in Pages)
			{
				foreach (MarkerBase marker in page.Markers.OfType<MarkerBase>())
				{
					marker.ImageArea = null;
				}
				foreach (MarkerBase fullTextMarker in page.FullTextMarkers.OfType<MarkerBase>())
				{
					fullTextMarker.ImageArea = null;
				}

				if (page is PageBase standardPage)
				{
					standardPage.Virtualize(RequestedFields.PageContentAndThumbnail);
					standardPage.Dispose();
				}
			}
		}

		/// <summary>
		/// Ignored without an owner document; otherwise the owner is told first and the page is
		/// then recorded as modified.
		/// </summary>
		internal void OnPageRotated(IPage page, int rotationAngle)
		{
			if (OwnerDocument != null)
			{
				OwnerDocument.OnPageRotated(page, rotationAngle);
				AddModifiedPage(page);
			}
		}

		public bool IsLoaded { get; set; }

		/// <summary>
		/// The parameter must be a RealizeDocParam or the cast throws. DPI and the attachment
		/// setting are stored on every call, even when the part is already loaded and no load
		/// follows; load errors are traced and swallowed, leaving IsLoaded false.
		/// </summary>
		public void Realize(Object param)
		{
			using var traceScope = new DispatchedTraceScope(DocumentPartBaseModule.Realize, $"Error occurs while downloading {GetType().Name} param: {param}");
			var para = (RealizeDocParam)param;

			RequestedDpi = para.RequestedDpi;
			ShowPagesOfAttachments = para.ShowPagesOfAttachments;

			if (!IsLoaded)
			{
				try
				{
					LoadPart();
				}
				catch (Exception e)
				{
					traceScope.TraceError(e);
				}
			}
		}

		public void Virtualize(Object sender)
		{
			// Unloads only a loaded part, and always leaves IsLoaded false so the next Realize
			// loads again.
			if (IsLoaded)
			{
				UnloadPart();
			}
			IsLoaded = false;
		}
		#endregion
	}
}
