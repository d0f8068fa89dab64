/*
 * Preset used to create stamp annotations. Text, image, minimum width and background brush are
 * plain stored values with no notification, while IsSelected notifies so that a selection list can
 * react. Unlike StempelAnnotation, the template keeps no string form of the brush and no byte form
 * of the image.
 */
using System.Windows.Media;
using System.Windows.Media.Imaging;

using Torderel.DocumentViewer.Contracts.Interfaces;

namespace Torderel.DocumentViewer.Model.Annotations
{
    public class StempelAnnotationTemplate : AnnotationTemplate, IStempelAnnotationTemplate
    {
        #region fields

        private string _text;
        private BitmapSource _image;
        /// <summary>
        /// Same default of 100 as the minimum width of StempelAnnotation.
        /// </summary>
        private double _minWidth = 100d;
        private bool _isSelected;
        #endregion fields

        #region properties

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
            }
        }
        public BitmapSource Image
        {
            get { return _image; }
            set
            {
                _image = value;
            }
        }

        public double MinWidth {
            get { return _minWidth; }
            set { _minWidth = value; }
        }

        private Brush _rtfTextFieldBackground = Brushes.Transparent;
        public Brush RtfTextFieldBackground
        {
            get { return _rtfTextFieldBackground; }
            set {
                // Null is stored here as given, unlike StempelAnnotation, which replaces it with
                // Transparent.
                _rtfTextFieldBackground = value;
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }
        #endregion properties
    }
}
