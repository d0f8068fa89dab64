/*
 * Models one marker on a page: its identity, name, value and confidence, its selection and cursor
 * state, its area on the page, and a preview image of that area that is loaded on demand. The area
 * is held as an absolute rectangle plus a page size, and as a rectangle relative to the page in
 * the range 0 to 1. The relative rectangle is derived from the other two once both are known, and
 * every image crop uses it. Realize and Virtualize raise events to request or cancel the image,
 * and the image is set through CreateImagePart as a cropped, rotated part of a page bitmap.
 */
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Utils.Extensions;
using System;
using System.Windows;
using System.Windows.Media;

namespace Torderel.DocumentViewer.Model
{
    public class MarkerBase : ModelBase, IMarker, ISelectable, IVirtualizedItem, IMarkerSelectedFullText
    {
        #region Private Fields

        private MarkerConfidence _confidence;
        private string _id;
        private ImageSource _imageArea;
        private string _markerDescription;
        private string _markerName;
        private string _markerValue;
        private bool _markerNameVisible = true;
        private bool _inflateImageArea;
        private Size _pageSize = Size.Empty;
        /// <summary>
        /// Both rectangles start as Rect.Empty. An empty relative rectangle is the condition that
        /// lets TryUpdateRelativeRectangle fill it in.
        /// </summary>
        private Rect _relativeRectangle = Rect.Empty;
        private Rect _absoluteRectangle = Rect.Empty;
        private MarkerType _type;
        private bool _isColorInverted;
        private int _pageNumber;
        private bool _pageNumberVisible;
        private bool _isSelected;
        private MarkerCursorPosition _cursorMark;
        private int _row = -1;
        private int _positionInRow = -1;

        #endregion Private Fields

        #region Public Events

        /// <summary>
        /// Raised by Realize only while no image is held. The image itself can only be set through
        /// the internal ImageArea setter, for example by CreateImagePart.
        /// </summary>
        public event EventHandler RequestMarkerImage;

        public event EventHandler CancelMarkerImageRequest;

        #endregion Public Events

        #region Public Constructors

        /// <summary>
        /// When inflateImageArea is true, the cropped preview includes the marker's surroundings,
        /// as computed in GetRenderedAbsoluteRect.
        /// </summary>
        public MarkerBase(bool inflateImageArea = false)
        {
            _inflateImageArea = inflateImageArea;
        }

        #endregion Public Constructors

        #region Public Properties

        public string ToolTip { get; set; }

        public bool IsSelected { get => _isSelected;  set { _isSelected = value;  RaisePropertyChanged(() => IsSelected);} }

        /// <summary>
        /// Only the Focus value counts as focus. The left and right values set IsCursorPositionLeft
        /// or IsCursorPositionRight instead, each in both its focus and its no-focus form.
        /// </summary>
        public bool HasFocus => _cursorMark == MarkerCursorPosition.Focus;

        public bool IsCursorPositionRight => _cursorMark == MarkerCursorPosition.FocusRight || _cursorMark == MarkerCursorPosition.NoFocusRight;

        public bool IsCursorPositionLeft => _cursorMark == MarkerCursorPosition.FocusLeft || _cursorMark == MarkerCursorPosition.NoFocusLeft;

        public MarkerCursorPosition CursorPosition { get => _cursorMark; set { _cursorMark = value; RaisePropertyChanged(() => CursorPosition); } }

        public int PageNumber { get => _pageNumber; set { _pageNumber = value; RaisePropertyChanged(() => PageNumber); } }

        public bool PageNumberVisible 
        {
            get => _pageNumberVisible;
            set
            {
                _pageNumberVisible = value;
                RaisePropertyChanged(() => PageNumberVisible);
            }
        }

        public string Id
        {
            get => _id;
            set
            {
                _id = value;
                RaisePropertyChanged(() => Id);
            }
        }

        public MarkerType Type
        {
            get => _type;
            set
            {
                _type = value;
                RaisePropertyChanged(() => Type);
            }
        }

        public MarkerConfidence Confidence
        {
            get => _confidence;
            set
            {
                _confidence = value;
                RaisePropertyChanged(() => Confidence);
            }
        }

        public Size PageSize
        {
            get => _pageSize;
            set
            {
                // Changing the page size raises no notification, but it can derive
                // RelativeRectangle from Rectangle.
                _pageSize = value;
                TryUpdateRelativeRectangle();
            }
        }

        public ImageSource ImageArea
        {
            get => _imageArea;
            internal set
            {
                // A reference comparison skips the notification when the same image is assigned
                // again.
                if (_imageArea == value)
                {
                    return;
                }

                _imageArea = value;
                RaisePropertyChanged(() => ImageArea);
            }
        }

        /// <summary>
        /// Gets or sets a boolean flag indicating if the image of the marker should be displayed inverted.
        /// </summary>
        public bool IsColorInverted
        {
            get => _isColorInverted;
            set
            {
                _isColorInverted = value;
                RaisePropertyChanged(() => IsColorInverted);
            }
        }

        public Rect RelativeRectangle
        {
            get => _relativeRectangle;
            set
            {
                // A rectangle that reaches outside the unit square is dropped silently and the old
                // value stays: X 0.5 with width 0.6 ends at 1.1 and is ignored. Rect.Empty is
                // accepted.
                if ((value.TopLeft.X < 0 || value.TopLeft.Y < 0 || value.BottomRight.X > 1 || value.BottomRight.Y > 1) && value != Rect.Empty)
                {
                    return;
                }

                _relativeRectangle = value;
                RaisePropertyChanged(() => RelativeRectangle);
            }
        }

        public Rect Rectangle
        {
            get => _absoluteRectangle;
            set
            {
                _absoluteRectangle = value;

                // This only fills RelativeRectangle while it is still empty, so once the relative
                // rectangle holds a value it no longer follows later changes to Rectangle or
                // PageSize.
                TryUpdateRelativeRectangle();
            }
        }

        public string MarkerName
        {
            get => _markerName;
            set
            {
                _markerName = value;

                RaisePropertyChanged(() => MarkerName);
            }
        }

        public bool MarkerNameVisible
        {
            get => _markerNameVisible;
            set
            {
                _markerNameVisible = value;
                RaisePropertyChanged(() => MarkerNameVisible);
            }
        }

        public string MarkerValue
        {
            get => _markerValue;
            set
            {
                _markerValue = value;

                RaisePropertyChanged(() => MarkerValue);
            }
        }

        public string MarkerDescription
        {
            get => _markerDescription;
            set
            {
                _markerDescription = value;
                RaisePropertyChanged(() => MarkerDescription);
            }
        }

        public Int32Rect GetRenderedAbsoluteRect(Size imageSizeToRenderTo)
        {
            Rect rect;
            // Inflating moves the left and top edges back by one width and height, and puts the
            // right and bottom edges at X plus three widths (likewise vertically), clamped to
            // 0..1. X 0.4 with width 0.1 gives 0.3 to 0.7, and X 0.05 gives 0 to 0.35.
            if (!RelativeRectangle.IsEmpty && _inflateImageArea)
            {
                rect = new Rect(
                        new Point(
                            Math.Max(RelativeRectangle.X - RelativeRectangle.Width, 0),
                            Math.Max(RelativeRectangle.Y - RelativeRectangle.Height, 0)
                            ),
                        new Point(
                                Math.Min(RelativeRectangle.X + (RelativeRectangle.Width * 3), 1),
                                Math.Min(RelativeRectangle.Y + (RelativeRectangle.Height * 3), 1)
                                )
                    );
            }
            else
            {
                rect = RelativeRectangle;
            }

            if (!rect.IsEmpty)
            {
                // ToAbsoluteRectangle applies the relative area to the size passed in, and
                // ToInt32Rect gives the integer rectangle the crop needs. An empty area yields
                // Int32Rect.Empty.
                return rect.ToAbsoluteRectangle(imageSizeToRenderTo).ToInt32Rect();
            }
            return Int32Rect.Empty;
        }

        public bool IsLoaded { get; set; }

        /// <inheritdoc/>
        public void Realize(object sender)
        {
            IsLoaded = true;
            // An image is requested only when none is held, so realizing a marker that already has
            // one raises nothing.
            if (_imageArea == null)
            {
                RequestMarkerImage?.Invoke(this, new EventArgs());
            }
        }

        /// <inheritdoc/>
        public void Virtualize(object sender)
        {
            IsLoaded = false;
            CancelMarkerImageRequest?.Invoke(this, new EventArgs());
            // The field is cleared directly, so no ImageArea change is raised, and the next
            // Realize requests a new image.
            _imageArea = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Goes through the setter, so bindings see the image removed before the base class
                // marks the object disposed.
                ImageArea = null;
            }

            base.Dispose(disposing);
        }
        #endregion Public Properties

        /// <summary>
        /// Gets the row a Marker is in aka "Markerzeile".
        /// </summary>
        public int Row
        {
            get => _row;
            set
            {
                _row = value;
                RaisePropertyChanged(() => Row);
            }
        }

        /// <summary>
        /// Gets the position in a <see cref="Row"/>.
        /// </summary>
        public int PositionInRow
        {
            get => _positionInRow;
            set
            {
                _positionInRow = value;
                RaisePropertyChanged(() => PositionInRow);
            }
        }

        #region Private Methods

        private void TryUpdateRelativeRectangle()
        {
            // Nothing happens unless the relative rectangle is empty, the page size is known and
            // IsWithinSize accepts the absolute rectangle for that size.
            if (RelativeRectangle.IsEmpty)
            {
                if (!PageSize.IsEmpty)
                {
                    if (_absoluteRectangle.IsWithinSize(PageSize))
                    {
                        RelativeRectangle = _absoluteRectangle.ToRelativeRectangle(PageSize);
                    }
                }
            }
        }

        internal void CreateImagePart(System.Windows.Media.Imaging.BitmapSource bitmap, Size originalImageSize, int rotationAngle)
        {
            using (var traceScope = new Contracts.RealTimeTracing.DispatchedTraceScope(OpCodes.MarkerBaseModule.CreateImagePart, "Marker image could not be created"))
            {
                // A null bitmap leaves the current image and PageSize unchanged.
                if (bitmap == null)
                    return;

                var imageSize = new Size(bitmap.PixelWidth, bitmap.PixelHeight);
                // A given original size takes precedence. Otherwise the bitmap's pixel size
                // becomes PageSize, and assigning it may derive RelativeRectangle before the crop
                // below.
                PageSize = originalImageSize.IsEmpty ? imageSize : originalImageSize;
                System.Windows.Media.Imaging.BitmapSource bitmapToUse = null;
                try
                {
                    // The crop is computed against the bitmap's own pixel size, not PageSize, so
                    // the relative area selects the same region at any bitmap resolution.
                    var absoluteRect = GetRenderedAbsoluteRect(imageSize);

                    if (!absoluteRect.IsEmpty)
                    {
                        bitmapToUse = new System.Windows.Media.Imaging.CroppedBitmap(bitmap, absoluteRect).Rotate(rotationAngle);
                    }
                }
                catch (Exception ex)
                {
                    // A failure while cropping or rotating is traced and leaves bitmapToUse null,
                    // so ImageArea is set to null. An empty crop rectangle gives the same result.
                    traceScope.TraceError(ex);
                }

                ImageArea = bitmapToUse;
            }
        }
        #endregion Private Methods
    }
}
