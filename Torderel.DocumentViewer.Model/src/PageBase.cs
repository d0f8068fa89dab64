/*
 * Models one viewer page that loads its thumbnail and full image on demand and keeps its marker
 * sets in step with it. Callers add or remove RequestedFields flags through Realize and
 * Virtualize, and the subclass's LoadPageContent is expected to answer by calling SetImages.
 * SetImages stores the images and, on first load, sizes and crops every loaded marker. Markers ask
 * for their image crop through RequestMarkerImage and give it back through
 * CancelMarkerImageRequest; those handlers are wired whenever a marker collection is assigned or
 * changes. Page number, rotation and color inversion are pushed to the markers from the property
 * setters, and Dispose detaches and disposes them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.Model
{
    public abstract class PageBase : ModelBase, IPage, IVirtualizedItem
    {
        protected const int ThumbnailHeightInPixel = 128;

        /// <summary>
        /// Invoked with this page and the new angle after each real rotation change; it may be
        /// null, in which case OnRotationAngleChanged does nothing.
        /// </summary>
        private readonly Action<IPage, int> _pageRotationCallback;
        private bool _isSecondImageOverlayActivated;
        private double _secondImageOverlayOpacity;
        private int _pageNumber;
        private int _rotationAngle;
        private bool _isColorInverted;
        private string _guid;
        private IEnumerable<IMarker> _markers;
        private IEnumerable<IMarker> _fullTextMarkers;
        private FullTextMarkerSelectionManager _fullTextMarkerSelectionManager;
        private IEnumerable<IMarker> _searchMarkers;
        private ObservableCollection<IMarker> _pdfAnnotations = new ObservableCollection<IMarker>();
        private ObservableCollection<IAnnotation> _annotations;
        private ImageSource _imageSource;
        private ImageSource _thumbnailSource;
        private int _pageIndex;
        private string _note;
        private int _pageHeight;
        private int _pageWidth;
        private bool _isLoaded;
        private bool _readOnly;

        /// <summary>
        /// Every page starts with the overlay off at opacity 0.7 and a fresh unique Guid string;
        /// SizeForMarker stays Empty until the first full-image load sets it.
        /// </summary>
        protected PageBase(Action<IPage, int> pageRotationCallback, int requestedDpi)
        {
            RequestedDpi = requestedDpi;
            _pageRotationCallback = pageRotationCallback;
            SizeForMarker = Size.Empty;
            IsSecondImageOverlayActivated = false;
            SecondImageOverlayOpacity = 0.7;
            Guid = System.Guid.NewGuid().ToString();
        }

        protected abstract void LoadPageContent();

        public Size SizeForMarker { get; set; }

        public int RequestedDpi { get; set; }

        public bool IsSecondImageOverlayActivated
        {
            get => _isSecondImageOverlayActivated;
            set
            {
                _isSecondImageOverlayActivated = value;
                RaisePropertyChanged(() => IsSecondImageOverlayActivated);
            }
        }

        public double SecondImageOverlayOpacity
        {
            get => _secondImageOverlayOpacity;
            set
            {
                _secondImageOverlayOpacity = value;
                RaisePropertyChanged(() => SecondImageOverlayOpacity);
            }
        }

        /// <summary>
        /// Assigning a number copies it onto every marker in all three marker sets, so each marker
        /// reports the page it sits on.
        /// </summary>
        public int PageNumber
        {
            get => _pageNumber;
            set
            {
                _pageNumber = value;
                RaisePropertyChanged(() => PageNumber);
                UpdateMarkerPageNumber(Markers);
                UpdateMarkerPageNumber(FullTextMarkers);
                UpdateMarkerPageNumber(SearchMarkers);
            }
        }

        public ObservableCollection<IMarker> PdfAnnotations
        {
            get { return _pdfAnnotations; }
            set { _pdfAnnotations = value; }
        }

        /// <summary>
        /// Reloads content for whatever fields are currently requested, without changing the flags.
        /// </summary>
        public void RealizeAgain()
        {
            Realize(RequestedFields);
        }

        /// <summary>
        /// Unlike Virtualize(object), this leaves RequestedFields as they are. The full image is
        /// dropped if it was requested, and everything is unloaded only when nothing is requested,
        /// so a later RealizeAgain restores the same state.
        /// </summary>
        public void Virtualize()
        {
            if (RequestedFields.HasFlag(RequestedFields.FullImage))
            {
                UnloadFullImageOverride();
            }

            if (RequestedFields == RequestedFields.None)
            {
                UnloadPageContentOverride();
            }
        }

        public override string ToString()
        {
            return $"{GetType()}[#{PageNumber}]";
        }

        /// <summary>
        /// Flag combination of what callers currently want loaded: Realize adds flags with OR,
        /// Virtualize(object) removes them, and reaching None unloads all page content.
        /// </summary>
        protected RequestedFields RequestedFields { get; set; }

        public virtual ImageSource ImageSourceForImagePartCreationAkaImageCropping
        {
            get { return ImageSource; }
        }

        /// <summary>
        /// Drops both images and clears IsLoaded, so the next SetImages repeats the first-load
        /// marker setup.
        /// </summary>
        protected virtual void UnloadPageContentOverride()
        {
            ThumbnailSource = null;
            ImageSource = null;
            IsLoaded = false;
        }

        /// <summary>
        /// Keeps the thumbnail but clears IsLoaded, so reloading the full image later re-sizes and
        /// re-crops the markers.
        /// </summary>
        protected virtual void UnloadFullImageOverride()
        {
            ImageSource = null;
            IsLoaded = false;
        }

        /// <summary>
        /// The full image is passed as a factory so that it is only produced when more than a
        /// thumbnail was requested.
        /// </summary>
        protected void SetImages(Func<ImageSource> fullImage, ImageSource thumbnail, Size sizeForMarkers)
        {
            using (var traceScope = new TraceScope(OpCodes.PageBaseModule.SetImages, "PageBase SetImages"))
            {
                // Only an exact ThumbnailOnly request stores just the thumbnail; any combination,
                // such as ThumbnailOnly | MarkerArea, takes the full-image path below.
                if (RequestedFields == RequestedFields.ThumbnailOnly)
                {
                    ThumbnailSource = thumbnail;
                }
                else
                {
                    ImageSource = fullImage();
                    // First load after construction or after an unload. The marker size and
                    // thumbnail are set before the crops because CreateMarkerAreas and
                    // UpdateMarkerImages pass SizeForMarker and read the new ImageSource.
                    if (!IsLoaded)
                    {
                        SizeForMarker = sizeForMarkers;
                        ThumbnailSource = thumbnail;
                        CreateMarkerAreas();
                        UpdateAllMarkerWithPageSize();

                        UpdateMarkerImages();
                    }
                    IsLoaded = true;
                }
                traceScope.Done();
            }
        }

        /// <summary>
        /// Crops the page image for every search marker, whether or not it is loaded; the casts
        /// require each search marker to be a MarkerBase and the crop source to be a BitmapSource.
        /// </summary>
        private void UpdateMarkerImages()
        {
            foreach (var searchMarker in SearchMarkers)
                ((MarkerBase)searchMarker).CreateImagePart((BitmapSource)ImageSourceForImagePartCreationAkaImageCropping, SizeForMarker, RotationAngle);
        }

        /// <summary>
        /// Snapshot of the regular markers that currently report IsLoaded; a fresh list is built on
        /// each read, so its Count reflects the state at that moment.
        /// </summary>
        private IList<MarkerBase> RequestedMarkers
        {
            get { return Markers.OfType<MarkerBase>().Where(marker => marker.IsLoaded).ToList(); }
        }


        /// <summary>
        /// Handles a marker's request for its image crop. When the page image and marker size are
        /// ready, the crop is made at once; otherwise the page is realized with MarkerArea, and
        /// SetImages crops the loaded markers once the image arrives.
        /// </summary>
        private void PageBaseRequestMarkerImage(object sender, EventArgs e)
        {
            MarkerBase marker = (MarkerBase)sender;
            marker.IsColorInverted = IsColorInverted;    // this is due to async nature of loading the markers which is faster than the full image
                                                         // and might not be set in time.
            if (ImageSource != null && SizeForMarker != Size.Empty)
            {
                // Recording MarkerArea keeps the page from fully unloading while any marker still
                // holds a crop.
                RequestedFields |= RequestedFields.MarkerArea;
                marker.CreateImagePart((BitmapSource)ImageSourceForImagePartCreationAkaImageCropping, SizeForMarker, RotationAngle);
            }
            else
            {
                // Realize ORs in MarkerArea and reloads; because the flags are then not exactly
                // ThumbnailOnly, SetImages loads the full image.
                Realize(RequestedFields.MarkerArea);
            }
        }

        /// <summary>
        /// Re-crops only loaded markers, and only when a full image is present, using the current
        /// rotation; it runs on first load and on every rotation change.
        /// </summary>
        private void CreateMarkerAreas()
        {
            foreach (MarkerBase marker in RequestedMarkers)
            {
                if (ImageSource != null)
                {
                    marker.CreateImagePart((BitmapSource)ImageSourceForImagePartCreationAkaImageCropping, SizeForMarker, RotationAngle);
                }
            }
        }

        /// <summary>
        /// Handles a marker giving up its crop. Once no loaded marker remains, MarkerArea is
        /// removed, and if no other field is requested the page content is unloaded.
        /// </summary>
        private void NewItemCancelMarkerImageRequest(object sender, EventArgs e)
        {
            ((MarkerBase) sender).ImageArea = null;
            if (RequestedMarkers.Count == 0)
            {
                Virtualize(RequestedFields.MarkerArea);
            }
        }

        /// <summary>
        /// Pushes the known page size to every regular marker. This is skipped while the size is
        /// still Empty; markers added after the size is known get it in PageBaseCollectionChanged
        /// instead.
        /// </summary>
        private void UpdateAllMarkerWithPageSize()
        {
            if (SizeForMarker == Size.Empty)
            {
                return;
            }
            foreach (var marker in Markers)
            {
                ((MarkerBase)marker).PageSize = SizeForMarker;
            }
        }

        /// <summary>
        /// Wires new markers to the crop request events and unwires removed ones; the setters
        /// replay their whole collection here as an Add so that existing items are wired too.
        /// </summary>
        private void PageBaseCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (MarkerBase newItem in e.NewItems.OfType<MarkerBase>())
                {
                    // Removing before adding leaves exactly one subscription when the same marker
                    // is reported more than once, for example when a collection is reassigned.
                    newItem.RequestMarkerImage -= PageBaseRequestMarkerImage;
                    newItem.RequestMarkerImage += PageBaseRequestMarkerImage;
                    newItem.CancelMarkerImageRequest -= NewItemCancelMarkerImageRequest;
                    newItem.CancelMarkerImageRequest += NewItemCancelMarkerImageRequest;
                    // Markers added before the first full-image load get their size later, from
                    // UpdateAllMarkerWithPageSize.
                    if (SizeForMarker != Size.Empty)
                        newItem.PageSize = SizeForMarker;
                }
            }

            if (e.OldItems != null)
            {
                foreach (MarkerBase oldItem in e.OldItems.OfType<MarkerBase>())
                {
                    oldItem.RequestMarkerImage -= PageBaseRequestMarkerImage;
                    oldItem.CancelMarkerImageRequest -= NewItemCancelMarkerImageRequest;
                }
            }
        }

        /// <summary>
        /// Copies the page's inversion flag onto every regular MarkerBase; full-text and search
        /// markers are not touched here.
        /// </summary>
        private void InvertMarkerColor()
        {
            Markers.OfType<MarkerBase>().ToList().ForEach(marker => marker.IsColorInverted = IsColorInverted);
        }

        private void OnRotationAngleChanged(int rotationAngle)
        {
            _pageRotationCallback?.Invoke(this, rotationAngle);
        }

        private void RegisterAtObservableCollection(INotifyCollectionChanged markers)
        {
            if (markers != null)
                markers.CollectionChanged += PageBaseCollectionChanged;
        }

        private void UnregisterFromObservableCollection(INotifyCollectionChanged markers)
        {
            if (markers != null)
                markers.CollectionChanged -= PageBaseCollectionChanged;
        }

        /// <summary>
        /// Null collections are skipped, so setting PageNumber before any marker set exists does
        /// nothing to them.
        /// </summary>
        private void UpdateMarkerPageNumber(IEnumerable<IMarker> markers)
        {
            markers?.ToList().ForEach(marker => marker.PageNumber = PageNumber);
        }

        #region implementation of IPage

        public int RotationAngle
        {
            get => _rotationAngle;
            set
            {

                // Equal values return before any side effect, so a rotation set back from a marker
                // or from the callback ends here instead of looping.
                if (_rotationAngle == value)
                {
                    return; // prevent indirect recursions by marker rotation
                }

                _rotationAngle = value;
                RaisePropertyChanged(() => RotationAngle);
                // The field is set first so that the crops use the new angle before the callback
                // is told.
                CreateMarkerAreas();
                OnRotationAngleChanged(_rotationAngle);
            }
        }

        public virtual bool IsColorInverted
        {
            get => _isColorInverted;
            set
            {
                _isColorInverted = value;
                RaisePropertyChanged(() => IsColorInverted);
                InvertMarkerColor();
            }
        }



        public bool ReadOnly
        {
            get => _readOnly;
            set
            {
                _readOnly = value;
                RaisePropertyChanged(() => ReadOnly);
            }
        }

        public string Guid
        {
            get => _guid;
            set
            {
                _guid = value;
                RaisePropertyChanged(() => Guid);
            }
        }

        /// <summary>
        /// The first read creates an empty observable collection; only the setter subscribes to
        /// CollectionChanged.
        /// </summary>
        public virtual IEnumerable<IMarker> Markers
        {
            get
            {
                if (null == _markers)
                {
                    _markers = new ObservableCollection<IMarker>();
                    PageBaseCollectionChanged(_markers, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, _markers.ToList()));
                }

                return _markers;
            }
            // The old collection is unsubscribed before it is replaced, so its later changes no
            // longer reach this page; after a null value, the next read creates a new empty
            // collection.
            set
            {
                UnregisterFromObservableCollection(_markers as INotifyCollectionChanged);
                _markers = value;
                if (_markers != null)
                {
                    RegisterAtObservableCollection(_markers as INotifyCollectionChanged);
                    PageBaseCollectionChanged(_markers, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, _markers.ToList()));
                }   
                RaisePropertyChanged(() => Markers);
            }
        }

        public IEnumerable<IMarker> FullTextMarkers
        {
            get
            {
                if (null == _fullTextMarkers)
                {
                    _fullTextMarkers = new ObservableCollection<IMarker>();
                    PageBaseCollectionChanged(_fullTextMarkers, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, _fullTextMarkers.ToList()));
                }

                return _fullTextMarkers;
            }
            // Each assignment builds a new selection manager over the value, even when it is null,
            // and then renumbers the new markers to this page.
            set
            {
                UnregisterFromObservableCollection(_fullTextMarkers as INotifyCollectionChanged);
                _fullTextMarkerSelectionManager?.Dispose();
                _fullTextMarkerSelectionManager = new FullTextMarkerSelectionManager(value);
                _fullTextMarkers = value;
                if (_fullTextMarkers != null)
                {
                    RegisterAtObservableCollection(_fullTextMarkers as INotifyCollectionChanged);
                    PageBaseCollectionChanged(_fullTextMarkers, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, _fullTextMarkers.ToList()));
                }

                UpdateMarkerPageNumber(FullTextMarkers);
                RaisePropertyChanged(() => FullTextMarkers);
            }
        }

        public FullTextMarkerSelectionManager FullTextMarkerSelectionManager
        {
            get { return _fullTextMarkerSelectionManager; }
        }

        /// <summary>
        /// Uses the same lazy-creation and rewiring pattern as Markers, and the setter also
        /// renumbers the new search markers to this page.
        /// </summary>
        public IEnumerable<IMarker> SearchMarkers
        {
            get
            {
                if (null == _searchMarkers)
                {
                    _searchMarkers = new ObservableCollection<IMarker>();
                    PageBaseCollectionChanged(_searchMarkers, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, _searchMarkers.ToList()));
                }

                return _searchMarkers;
            }
            set
            {
                UnregisterFromObservableCollection(_searchMarkers as INotifyCollectionChanged);
                _searchMarkers = value;
                if (_searchMarkers != null)
                {
                    RegisterAtObservableCollection(_searchMarkers as INotifyCollectionChanged);
                    PageBaseCollectionChanged(_searchMarkers, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, _searchMarkers.ToList()));
                }

                UpdateMarkerPageNumber(SearchMarkers);
                RaisePropertyChanged(() => SearchMarkers);
            }
        }

        /// <summary>
        /// Created empty on first read, so readers see null only if null was assigned.
        /// </summary>
        public ObservableCollection<IAnnotation> Annotations
        {
            get
            {
                if (_annotations != null)
                    return _annotations;

                _annotations = new ObservableCollection<IAnnotation>();
                return _annotations;
            }
            set
            {
                using (new DispatchedTraceScope(OpCodes.PageBaseModule.AnnotationsSet, "PageBase Annotations"))
                {
                    _annotations = value;
                    RaisePropertyChanged(() => Annotations);
                }
            }
        }

        public virtual ImageSource ImageSource
        {
            get { return _imageSource; }
            // Raises a change only when the reference differs, so unloading a page whose image is
            // already null raises nothing.
            set
            {
                if (_imageSource != value)
                {
                    _imageSource = value;
                    RaisePropertyChanged(() => ImageSource);
                }
            }
        }

        public virtual ImageSource ThumbnailSource
        {
            get { return _thumbnailSource; }
            set
            {
                if (_thumbnailSource != value)
                {
                    _thumbnailSource = value;
                    RaisePropertyChanged(() => ThumbnailSource);
                }
            }
        }

        public int PageIndex
        {
            get => _pageIndex;
            set
            {
                _pageIndex = value;
                RaisePropertyChanged(() => PageIndex);
            }
        }

        [Obsolete("use IDocumentPart.Note")]
        public string Note
        {
            get => _note;
            set
            {
                _note = value;
                RaisePropertyChanged(() => Note);
            }
        }

        [Obsolete("use ImageSource.PixelHeight")]
        public int PageHeight
        {
            get => _pageHeight;
            set
            {
                _pageHeight = value;
                RaisePropertyChanged(() => PageHeight);
            }
        }

        [Obsolete("use ImageSource.PixelWidth")]
        public int PageWidth
        {
            get => _pageWidth;
            set
            {
                _pageWidth = value;
                RaisePropertyChanged(() => PageWidth);
            }
        }

        [Obsolete("use DocumentPartBase.GetSupportedFormats()")]
        public IEnumerable<FileType> SupportedFormats { get; protected set; }

        public bool IsLoaded
        {
            get => _isLoaded;
            set
            {
                _isLoaded = value;
                RaisePropertyChanged(() => IsLoaded);
            }
        }
        #endregion

        #region implementation of IVirtualizedItem

        /// <summary>
        /// Adds the requested flags and always reloads content, even when those flags were already
        /// set; the request must be a RequestedFields value.
        /// </summary>
        public void Realize(object request)
        {
            RequestedFields |= (RequestedFields)request;
            LoadPageContent();
        }

        /// <summary>
        /// Drops the full image first if it is among the removed flags, then clears those flags.
        /// For example, with FullImage | MarkerArea requested, removing FullImage unloads only the
        /// full image and keeps MarkerArea; removing MarkerArea afterwards reaches None and unloads
        /// everything.
        /// </summary>
        public void Virtualize(object request)
        {
            if (((RequestedFields)request).HasFlag(RequestedFields.FullImage))
            {
                UnloadFullImageOverride();
            }

            RequestedFields &= ~(RequestedFields)request;
            if (RequestedFields == RequestedFields.None)
            {
                UnloadPageContentOverride();
            }
        }

        #endregion

        /// <summary>
        /// When disposing, regular markers are unsubscribed, cleared of their crops and disposed,
        /// and the collections are unhooked. Images are then released and the full-text selection
        /// manager is disposed before the base class runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_markers != null)
                {
                    CleanUpMarkers(_markers.Cast<MarkerBase>().ToList());
                    UnregisterFromObservableCollection(_markers as INotifyCollectionChanged);
                    UnregisterFromObservableCollection(_fullTextMarkerSelectionManager?.FullTextMarkerList as INotifyCollectionChanged);
                    _markers = null;
                }
                UnregisterFromObservableCollection(_fullTextMarkers as INotifyCollectionChanged);
                UnregisterFromObservableCollection(_searchMarkers as INotifyCollectionChanged);
                CleanUpMarkers(RequestedMarkers);
                ImageSource = null;
                ThumbnailSource = null;
                IsLoaded = false;
                if (_fullTextMarkerSelectionManager != null)
                {
                    _fullTextMarkerSelectionManager.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// A null or empty list returns at once. Otherwise each marker is detached from both crop
        /// events, loses its crop and is disposed, and then the given list is cleared.
        /// </summary>
        private void CleanUpMarkers(IList<MarkerBase> markers)
        {
            if (null == markers || !markers.Any())
            {
                return;
            }
            markers.ToList().ForEach(marker =>
            {
                marker.RequestMarkerImage -= PageBaseRequestMarkerImage;
                marker.CancelMarkerImageRequest -= NewItemCancelMarkerImageRequest;
                marker.ImageArea = null;
                marker.Dispose();
            });
            markers.Clear();
        }
    }
}
