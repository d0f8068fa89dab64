/*
 * Assembles a document from one part per file definition, picking the part class from the file
 * type, and combines the parts' pages, markers, search hits and annotations into document-wide
 * views. The DocumentParts setter subscribes to each part's property and page-collection changes,
 * so any page change raises Pages and renumbers every part's first page in order. Pages, Markers
 * and FullTextMarkers each keep one collection instance and sync it in place on every read, while
 * SearchMarkers and Annotations build a new list each time. Realize loads all parts once;
 * Virtualize drops attachments and attachment parts, then unloads. PdfAnnotationBase turns a
 * PdfAnnotation into a marker.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Controls;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Converting;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.Model.DocumentParts;
using Torderel.DocumentViewer.Utils.Extensions;
using Torderel.DocumentViewer.Utils.FileManagement;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using System;
using System.Linq;

namespace Torderel.DocumentViewer.Model
{
	/// <summary>
	/// PdfAnnotation
	/// </summary>
	public class PdfAnnotationBase : IMarker, ISelectable
	{
		/// <summary>
		/// Builds a PdfAnnotationBase from the given annotation.
		/// </summary>
		public static PdfAnnotationBase FromPdfAnnotation(PdfAnnotation annotation)
		{
			// Position becomes the relative rectangle, and the annotation's color is lightened by
			// 0.9 before it is wrapped in a brush and passed through TryFreeze, so the fill is
			// paler than the stored color.
			return new PdfAnnotationBase
			{
				Content = annotation.Content,
				RelativeRectangle = annotation.Position,
				Author = annotation.Author,
				ColorBrush = new System.Windows.Media.SolidColorBrush(annotation.ArgbColor.ToLightenedColor(0.9f)).TryFreeze()
			};
		}

		#region IMarker
		/// <inheritdoc/>
		public int PageNumber { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
		/// <inheritdoc/>
		public bool PageNumberVisible { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
		/// <inheritdoc/>
		public string Id => throw new NotImplementedException();
		/// <inheritdoc/>
		public MarkerType Type => throw new NotImplementedException();
		/// <inheritdoc/>
		public MarkerConfidence Confidence => throw new NotImplementedException();
		/// <inheritdoc/>
		public System.Windows.Size PageSize => throw new NotImplementedException();
		/// <inheritdoc/>
		public System.Windows.Rect Rectangle => throw new NotImplementedException();
		/// <inheritdoc/>
		public System.Windows.Rect RelativeRectangle { get; set; }
		/// <inheritdoc/>
		public System.Windows.Int32Rect GetRenderedAbsoluteRect(System.Windows.Size imageSizeToRenderTo) { throw new NotImplementedException(); }
		/// <inheritdoc/>
		public MarkerCursorPosition CursorPosition => throw new NotImplementedException();
		/// <inheritdoc/>
		public string MarkerName => "PdfAnnotation";
		/// <inheritdoc/>
		public string MarkerValue => throw new NotImplementedException();
		/// <inheritdoc/>
		public string MarkerDescription => throw new NotImplementedException();
		/// <inheritdoc/>
		public string ToolTip => throw new NotImplementedException();
		/// <inheritdoc/>
		public bool IsSelected { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
		/// <inheritdoc/>
		public string Content { get; set; }
		/// <inheritdoc/>
		public string Author { get; set; }
		/// <inheritdoc/>
		public System.Windows.Media.Brush ColorBrush { get; set; }
		#endregion
	}

	/// <summary>
	/// Document
	/// </summary>
	public class DocumentBase : ModelBase, IDocument, IVirtualizedItem
	{
		#region Private Fields

		private int _dokId;
		/// <summary>
		/// Single page collection handed out by Pages; it stays the same instance and is synced in
		/// place, so bindings to it stay valid while parts change.
		/// </summary>
		private readonly ObservableCollection<IPage> _pages = new ObservableCollection<IPage>();
		/// <summary>
		/// Null until first read or set; the getter then creates an empty collection, so
		/// DocumentParts never returns null.
		/// </summary>
		private IEnumerable<IDocumentPart> _documentParts;

		// Needs to be identical for one document.
		private readonly ObservableCollection<IMarker> _markers = new ObservableCollection<IMarker>();
		/// <summary>
		/// Same stable-instance role as _markers, for full-text markers.
		/// </summary>
		private readonly ObservableCollection<IMarker> _fullTextMarkers = new ObservableCollection<IMarker>();
		private AttachmentsModel _attachmentsModel;

		private bool _isLoaded;
		private string _belegGuid = null;
		private bool _readOnly;
		private Stempel _stempel;

		#endregion

		/// <summary>
		/// Occurs when a page is rotated.
		/// </summary>
		public event PageRotatedEventHandler PageRotated;

		#region Constructors

		public DocumentBase()
		{
			// Only this constructor leaves DocumentParts unset; the getter fills it lazily on
			// first read.
			Attachments = new AttachmentsModel();
		}

		/// <summary>
		/// Constructor that creates the document with one part
		/// of the given FileType.
		/// </summary>
		/// <param name="fileType"></param>
		public DocumentBase(FileDefinition fileType)
		{
			// Going through the DocumentParts setter wires the part's change handlers and sets its
			// FirstPageNumber to 1.
			DocumentParts =
				new ObservableCollection<IDocumentPart>
				{
					CreateDocumentPartForFile(fileType, this)
				};
			Attachments = new AttachmentsModel();

		}

		/// <summary>
		/// Constructor that creates the document with one part
		/// of the given FileType.
		/// </summary>
		/// <param name="fileTypes"></param>
		public DocumentBase(IEnumerable<FileDefinition> fileTypes)
		{
			ObservableCollection<IDocumentPart> parts = new ObservableCollection<IDocumentPart>();
			// Parts that an override returns as null are dropped, so the parts keep input order
			// minus those entries.
			foreach (IDocumentPart newDocumentPart in fileTypes
											   .Select(fileType => CreateDocumentPartForFile(fileType, this))
											   .Where(newDocumentPart => newDocumentPart != null))
			{
				parts.Add(newDocumentPart);
			}
			DocumentParts = parts;
			Attachments = new AttachmentsModel();

		}

		#endregion

		#region Building

		/// <summary>
		/// Builds a document
		/// </summary>
		/// <returns></returns>
		public static IDocument Build(int docId, IList<FileDefinition> fileDefinitions, IList<string> guids)
		{
			// Definitions and guids are paired by index, so differing counts are rejected before
			// any part is built.
			if (fileDefinitions.Count() != guids.Count())
				throw new ArgumentException("Number of file definitions must equal number of guids");

			// The parameterless constructor already creates Attachments; parts are collected first
			// and assigned once, so handlers are wired and pages numbered in a single pass.
			DocumentBase documentBase = new DocumentBase { DokID = docId };
			ObservableCollection<IDocumentPart> docParts = new ObservableCollection<IDocumentPart>();
			for (int i = 0; i < fileDefinitions.Count(); i++)
			{
				IDocumentPart part = documentBase.CreateDocumentPartForFile(fileDefinitions[i], documentBase);
				// The guid at index i goes to the part built from definition i.
				part.Guid = guids[i];
				docParts.Add(part);
			}
			documentBase.DocumentParts = docParts;
			return documentBase;
		}

		/// <summary>
		/// Creates the document part by file type. Can be overridden
		/// to support additional fileTypes.
		/// </summary>
		/// <param name="fileDefinition"></param>
		/// <param name="ownerDocument"></param>
		/// <returns></returns>
		public virtual IDocumentPart CreateDocumentPartForFile(FileDefinition fileDefinition, DocumentBase ownerDocument)
		{
			// Branches are tried in order and the first match wins: IsDtaSepa takes precedence
			// over the file type, and a type listed by several part classes goes to the earliest
			// branch. Unknown types fall back to DocumentPartBase, so this base implementation
			// never returns null.
			DocumentPartBase documentPart;
			FileType fileType = fileDefinition.FileType;

			if (fileDefinition.IsDtaSepa)
			{
				documentPart = new DtaSepaDocumentPart(ownerDocument)
				{
					FileDefinition = fileDefinition
				};
			}
			else if (DocumentPartBase.GetSupportedFormats().Contains(fileType))
			{
				documentPart = new DocumentPartBase(ownerDocument)
				{
					FileDefinition = fileDefinition
				};
			}
			else if (PdfDocumentPart.GetSupportedFormats().Contains(fileType))
			{
				documentPart = new PdfDocumentPart(ownerDocument, ConvertingEngine.GetInstance())
				{
					FileDefinition = fileDefinition
				};
			}
			else if (TiffDocumentPart.GetSupportedFormats().Contains(fileType))
			{
				documentPart = new TiffDocumentPart(ownerDocument, ConvertingEngine.GetInstance())
				{
					FileDefinition = fileDefinition
				};
			}
			else if (OfficeDocumentPart.GetSupportedFormats().Contains(fileType))
			{
				// Only office-format definitions go through the XInvoice step, which may rewrite
				// the definition to an HTML file before the part is created from it.
				IConvertingEngine convertingEngine = ConvertingEngine.GetInstance();
				ChangeFileDefinitionIfXInvoice(fileDefinition, convertingEngine);
				documentPart = new OfficeDocumentPart(ownerDocument, convertingEngine)
				{
					FileDefinition = fileDefinition
				};
			}
			else if (XpsDocumentPart.GetSupportedFormats().Contains(fileType))
			{
				documentPart = new XpsDocumentPart(ownerDocument)
				{
					FileDefinition = fileDefinition
				};
			}
			else
			{
				documentPart = new DocumentPartBase(ownerDocument)
				{
					FileDefinition = fileDefinition
				};
			}
			return documentPart;
		}

		private void ChangeFileDefinitionIfXInvoice(FileDefinition fileDefinition, IConvertingEngine convertingEngine)
		{
			// Restoring first means a definition converted earlier is reset to its XInvoice source
			// and converted again into a fresh HTML file, instead of reusing the earlier HTML.
			RestoreExternalCachedFileDefinition(fileDefinition);

			// Conversion is skipped unless the file is an XInvoice with a local path and the
			// engine supports it; in those cases the definition stays unchanged.
			if (fileDefinition.FileType != FileType.XInvoice || fileDefinition.FileUrl?.LocalPath == null || !convertingEngine.XInvoiceToHtmlSupported)
				return;

			// A new GUID-based name per call keeps separate conversions from overwriting each
			// other in the temp directory.
			string newHtmlSourceUrl = Path.Combine(TempPathConstants.PathToTempDirectory, Guid.NewGuid().ToTwentyDigitString() + ".html");
			// On a failed conversion the definition keeps its XInvoice type and source path.
			if (!convertingEngine.ConvertXmlInvoiceToHtml(fileDefinition.FileUrl.LocalPath, newHtmlSourceUrl))
				return;
			
			// FileName and FileUrl point to the HTML while OriginalFileUrl is left as is, which
			// RestoreExternalCachedFileDefinition relies on to find the source again.
			fileDefinition.FileType = FileType.Html;
			fileDefinition.FileName = newHtmlSourceUrl;
			fileDefinition.FileUrl = new Uri(newHtmlSourceUrl);
		}

		private void RestoreExternalCachedFileDefinition(FileDefinition fileDefinition)
		{
			// Resets only a definition that now shows HTML but whose differing original URL is an
			// XInvoice file; anything else, including a null definition, is left unchanged.
			if (fileDefinition?.FileUrl == null ||
			    fileDefinition?.OriginalFileUrl == null ||
			    fileDefinition.FileUrl == fileDefinition.OriginalFileUrl ||
				fileDefinition.FileType != FileType.Html ||
				FileTypeHelper.GetFileType(fileDefinition.OriginalFileUrl.LocalPath) != FileType.XInvoice)
				return;

			fileDefinition.FileType = FileType.XInvoice;
			fileDefinition.FileName = fileDefinition.OriginalFileName;
			fileDefinition.FileUrl = fileDefinition.OriginalFileUrl;
		}

		/// <summary>
		/// Adds a new DocumentPart to the needed Interval
		/// </summary>
		/// <param name="index"></param>
		/// <param name="documentPartBase"></param>
		internal void InsertDocumentPart(int index, DocumentPartBase documentPartBase)
		{
			// Inserts only when DocumentParts is an IList<IDocumentPart>; otherwise nothing
			// happens.
			if (!(DocumentParts is IList<IDocumentPart> parts))
				return;
			// The same handlers as in the DocumentParts setter are attached, then pages are
			// renumbered and Pages is reported.
			documentPartBase.PropertyChanged += DocumentPartNotifyPropertyChanged;
			documentPartBase.PropertyChanged += DocumentPartBaseOnPropertyChanged;
			if (documentPartBase.Pages is INotifyCollectionChanged collectionChanged)
				collectionChanged.CollectionChanged += PagesChangedNotifyCollectionChanged;
			parts.Insert(index, documentPartBase);
			RecalculatePageNumbers();
			RaisePropertyChanged(() => Pages);
		}

		/// <summary>
		/// Recalculates page numbers
		/// </summary>
		public void RecalculatePageNumbers()
		{
			// Numbers are 1-based and continue across parts in collection order: parts with 3 and
			// 2 pages get FirstPageNumber 1 and 4. Parts not derived from DocumentPartBase still
			// advance the counter but get no start number.
			int pageNumber = 1;
			foreach (IDocumentPart documentPart in this.DocumentParts)
			{
				if (documentPart is DocumentPartBase documentPartBase)
					documentPartBase.FirstPageNumber = pageNumber;
				// IList pages are counted directly; other sequences are enumerated.
				if (documentPart.Pages is IList listPages)
				{
					pageNumber += listPages.Count;
				}
				else
				{
					pageNumber += documentPart.Pages.Count();
				}
			}
		}

		#endregion

		#region Event Handling
		/// <summary>
		/// Fires when items in a part's page collection are added, removed or moved.
		/// </summary>
		private void PagesChangedNotifyCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			RaisePropertyChanged(() => Pages);
			RecalculatePageNumbers();
		}

		internal void DocumentPartNotifyPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Covers a part replacing its whole Pages collection, which the collection handler
			// attached in the setter would not see.
			if (e.PropertyName == nameof(IDocumentPart.Pages))
			{
				RaisePropertyChanged(() => Pages);
				RecalculatePageNumbers();
			}
		}

		private void DocumentPartBaseOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
		{
			// Forwards each part-level aggregate change as the matching document-level property,
			// so views re-read it and the cached collections resync.
			if (propertyChangedEventArgs.PropertyName == nameof(IDocumentPart.AllMarkers))
			{
				RaisePropertyChanged(() => Markers);
			}
			else if (propertyChangedEventArgs.PropertyName == nameof(IDocumentPart.AllFullTextMarkers))
			{
				RaisePropertyChanged(() => FullTextMarkers);
			}
			else if (propertyChangedEventArgs.PropertyName == nameof(IDocumentPart.AllSearchMarkers))
			{
				RaisePropertyChanged(() => SearchMarkers);
			}
			else if (propertyChangedEventArgs.PropertyName == nameof(IDocumentPart.AllAnnotations))
			{
				RaisePropertyChanged(() => Annotations);
			}
		}

		#endregion

		#region IDocument implementation

		public AttachmentsModel Attachments
		{
			get => _attachmentsModel;
			set
			{
				_attachmentsModel = value;
				RaisePropertyChanged(() => Attachments);
			}
		}

		/// <inheritdoc/>
		public int DokID
		{
			get => _dokId;
			set
			{
				_dokId = value;
				RaisePropertyChanged(() => DokID);
			}
		}
		/// <inheritdoc/>
		public IEnumerable<IDocumentPart> DocumentParts
		{
			get => _documentParts ?? (_documentParts = new ObservableCollection<DocumentPartBase>());
			set
			{
				// Handlers are detached from the old parts first, so replaced parts no longer
				// drive this document's notifications.
				if (_documentParts != null)
				{
					foreach (IDocumentPart documentPart in _documentParts)
					{
						if (documentPart is INotifyPropertyChanged changed)
						{
							changed.PropertyChanged -= DocumentPartNotifyPropertyChanged;
						}
						if (documentPart.Pages is INotifyCollectionChanged collectionChanged)
						{
							collectionChanged.CollectionChanged -= PagesChangedNotifyCollectionChanged;
						}

						if (documentPart is DocumentPartBase baseDocumentPart)
						{
							baseDocumentPart.PropertyChanged -= DocumentPartBaseOnPropertyChanged;
						}
					}
				}

				_documentParts = value;
				if (_documentParts != null)
				{
					foreach (IDocumentPart documentPart in _documentParts)
					{
						if (documentPart is INotifyPropertyChanged changed)
						{
							changed.PropertyChanged += DocumentPartNotifyPropertyChanged;
						}
						if (documentPart.Pages is INotifyCollectionChanged collectionChanged)
						{
							collectionChanged.CollectionChanged += PagesChangedNotifyCollectionChanged;
						}

						// DocumentPartBase parts get a second PropertyChanged handler that
						// forwards marker, search and annotation changes.
						if (documentPart is DocumentPartBase baseDocumentPart)
						{
							baseDocumentPart.PropertyChanged += DocumentPartBaseOnPropertyChanged;
						}
					}

					// Renumbering runs only for a non-null value; only DocumentParts is raised
					// here, not Pages.
					RecalculatePageNumbers();
				}
				RaisePropertyChanged(() => DocumentParts);
			}
		}

		/// <inheritdoc/>
		public bool IsLoaded
		{
			get => _isLoaded;
			set
			{
				_isLoaded = value;
				RaisePropertyChanged(() => IsLoaded);
			}
		}

		/// <inheritdoc/>
		public void Realize(object param)
		{
			// Loading runs once until Virtualize resets IsLoaded; param must be a RealizeDocParam
			// or null, as the cast throws for any other type.
			if (!IsLoaded)
			{
				LoadParts((RealizeDocParam)param);
			}
		}

		/// <inheritdoc/>
		public void Virtualize(object sender)
		{
			// Attachments are removed even when the document is not loaded, so a later Realize
			// starts without them.
			Attachments.Clear();
			RemoveAttachmentsDocParts();
			if (IsLoaded)
			{
				UnloadParts();
			}
		}

		private void RemoveAttachmentsDocParts()
		{
			// Needs a mutable collection; matches are copied to a list first, so removing does not
			// change the sequence being enumerated.
			if (!(DocumentParts is ICollection<IDocumentPart> parts)) return;

			DocumentParts
				.Where(part => part.IsAttachment)
				.ToList()
				.ForEach(attachment => parts.Remove(attachment));
		}

		/// <inheritdoc/>
		public IEnumerable Markers
		{
			get
			{
				// Syncs the cached collection with the parts' markers in three steps: drop stale
				// items, append new ones, then reorder. Example: cache [A,B,C], parts give
				// [C,A,B]; nothing is removed or added, and at i=0 C moves from index 2 to 0,
				// giving [C,A,B].
				List<IMarker> newMarkers = DocumentParts.SelectMany(documenpart => documenpart.AllMarkers).ToList();

				for (int i = 0; i < _markers.Count; i++)
				{
					if (!newMarkers.Contains(_markers[i]))
					{
						// Stepping i back keeps the element that slides into the removed slot from
						// being skipped.
						_markers.RemoveAt(i);
						i--;
					}
				}

				foreach (IMarker marker in newMarkers)
				{
					if (!_markers.Contains(marker))
					{
						_markers.Add(marker);
					}
				}

				// Counts differ only when the parts yield the same marker twice; the cache holds
				// it once, and reordering is then skipped.
				if (newMarkers.Count == _markers.Count)
				{
					for (int i = 0; i < newMarkers.Count; i++)
					{
						if (_markers[i] != newMarkers[i])
						{
							_markers.Move(
								_markers.IndexOf(newMarkers[i]), i
							);
						}
					}
				}

				return _markers;
			}
		}

		/// <inheritdoc/>
		public IEnumerable FullTextMarkers
		{
			get
			{
				// Same in-place remove, add and reorder sync as Markers, applied to the parts'
				// full-text markers.
				List<IMarker> newMarkers = DocumentParts.SelectMany(documenpart => documenpart.AllFullTextMarkers).ToList();

				for (int i = 0; i < _fullTextMarkers.Count; i++)
				{
					if (!newMarkers.Contains(_fullTextMarkers[i]))
					{
						_fullTextMarkers.RemoveAt(i);
						i--;
					}
				}

				foreach (IMarker marker in newMarkers)
				{
					if (!_fullTextMarkers.Contains(marker))
					{
						_fullTextMarkers.Add(marker);
					}
				}

				if (newMarkers.Count == _fullTextMarkers.Count)
				{
					for (int i = 0; i < newMarkers.Count; i++)
					{
						if (_fullTextMarkers[i] != newMarkers[i])
						{
							_fullTextMarkers.Move(
								_fullTextMarkers.IndexOf(newMarkers[i]), i
							);
						}
					}
				}

				return _fullTextMarkers;
			}
		}

		/// <inheritdoc/>
		public IEnumerable SearchMarkers
		{
			get
			{
				// Unlike Markers, a new list is built on every read, so callers get a snapshot
				// rather than a live collection.
				return DocumentParts.SelectMany(documenpart => documenpart.AllSearchMarkers).ToList();
			}
		}

		/// <inheritdoc/>
		public IEnumerable Annotations
		{
			get
			{
				// Also a fresh snapshot per read, in part order.
				return DocumentParts.SelectMany(documentpart => documentpart.AllAnnotations).ToList();
			}
		}

		/// <summary>
		/// GuDBA.DokumentBasis guid
		/// </summary>
		public string BelegGuid
		{
			get => _belegGuid;
			set
			{
				_belegGuid = value;
				RaisePropertyChanged(() => BelegGuid);
			}
		}

		/// <inheritdoc/>
		public bool IsDirty => DocumentParts.Any(x => x.IsDirty);
	

		/// <inheritdoc/>
		public bool ReadOnly
		{
			get => _readOnly;
			set
			{
				_readOnly = value;
				RaisePropertyChanged(() => ReadOnly);
			}
		}
		/// <inheritdoc/>
		public Stempel Stempel
		{
			get => _stempel;
			set
			{
				_stempel = value;
				RaisePropertyChanged(() => Stempel);
			}
		}

		/// <inheritdoc/>
		public ObservableCollection<IPage> Pages
		{
			get
			{
				// Same remove, add and reorder sync as Markers, so page views keep one instance
				// and get per-item change events.
				List<IPage> newPages = DocumentParts.SelectMany(documenpart => documenpart.Pages).ToList();

				for (int i = 0; i < _pages.Count; i++)
				{
					if (!newPages.Contains(_pages[i]))
					{
						_pages.RemoveAt(i);
						i--;
					}
				}

				foreach (IPage page in newPages)
				{
					if (!_pages.Contains(page))
					{
						_pages.Add(page);
					}
				}

				if (newPages.Count == _pages.Count)
				{
					// Optimization: Only Move if content changed
					for (int i = 0; i < newPages.Count; i++)
					{
						if (_pages[i] != newPages[i])
						{
							_pages.Move(
								_pages.IndexOf(newPages[i]), i
							);
						}
					}
				}

				return _pages;
			}
		}
		#endregion

		#region Private Methods

		private void LoadParts(RealizeDocParam param)
		{
			// Only DocumentPartBase parts are realized, while UnloadParts virtualizes every part
			// implementing IVirtualizedItem.
			var docparts = this.DocumentParts.OfType<DocumentPartBase>();

			foreach (DocumentPartBase part in docparts)
			{
				part.Realize(param);
			}

			// Set only after all parts are realized; an exception from a part leaves it false, so
			// the next Realize tries again.
			IsLoaded = true;
		}


		private void UnloadParts()
		{
			var docParts = DocumentParts.OfType<IVirtualizedItem>();
			foreach (IVirtualizedItem part in docParts)
			{
				part.Virtualize(null);
			}

			IsLoaded = false;
		}

		#endregion
		#region Overrides

		/// <inheritdoc/>
		public override string ToString()
		{
			return $"DocumentBase[{DokID}]";
		}

		internal void OnPageRotated(IPage page, int rotationAngle)
		{
			// Raised by parts when a page turns; with no subscribers nothing happens.
			PageRotated?.Invoke(this, new PageRotatedEventArgs { RotatedPage = page, RotationAngle = rotationAngle });
		}

		#endregion

		/// <inheritdoc/>
		/// <summary>
		///  Disposes DocumentParts and IPages instances.
		/// </summary>
		protected override void Dispose(Boolean isDisposing)
		{
			if (isDisposing)
			{
				// Pages come from the cached collection, so only pages present at the last Pages
				// read are disposed, before the parts themselves.
				_pages?.OfType<IDisposable>().ToList().ForEach(p => p.Dispose());
				foreach (IDisposable part in DocumentParts.OfType<IDisposable>())
				{
					part.Dispose();
				}
			}

			base.Dispose(isDisposing);
		}
	}
}
