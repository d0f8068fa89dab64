/*
 * Stamp annotation that combines text, an image and a background brush for its text field. The
 * image and brush are WPF objects left out of serialization, so each has a persistent counterpart.
 * BitmapBytes is filled from Image by AnnotationSerializationHelper just before XML export.
 * ColorString is kept in step by the RtfTextFieldBackground setter. MinWidth is XML-ignored, so
 * after XML deserialization it falls back to its initial value of 100.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;

using Torderel.DocumentViewer.Contracts.Interfaces;

namespace Torderel.DocumentViewer.Model.Annotations
{
    [Serializable]
    public class StempelAnnotation : AnnotationBase, IStempelAnnotation
    {
        [NonSerialized] private Brush _rtfTextFieldBackground = Brushes.Transparent;
        /// <summary>
        /// Starts as the text form of the transparent default background, so brush and string agree
        /// before any setter runs.
        /// </summary>
        private string _colorString = "#00FFFFFF";
        private string _text;
        private double _minWidth = 100d;
        [NonSerialized] private BitmapSource _image;
        /// <summary>
        /// PNG bytes of Image. This is the only form in which the stamp picture reaches the XML
        /// file.
        /// </summary>
        private byte[] _bitmapBytes;

        public string Text
        {
            get { return _text; }
            set
            {
                // Unlike a background change, changing the text does not mark the stamp dirty, and
                // equal values still notify.
                _text = value;
                RaisePropertyChanged(() => Text);
            }
        }

        [XmlIgnore]
        public BitmapSource Image
        {
            get { return _image; }
            set
            {
                _image = value;
                RaisePropertyChanged(() => Image);
            }
        }

        [XmlIgnore]
        public double MinWidth {
            get { return _minWidth; }
            set { _minWidth = value; }
        }

        public byte[] BitmapBytes {
            get { return _bitmapBytes; }
            set { _bitmapBytes = value; }
        }

        [XmlIgnore]
        public Brush RtfTextFieldBackground
        {
            get { return _rtfTextFieldBackground; }
            set {
                // A null value is replaced by Transparent, so the getter never returns null and
                // the converter always receives a brush.
                _rtfTextFieldBackground = value ?? Brushes.Transparent;
                ColorString = new BrushConverter().ConvertToString(_rtfTextFieldBackground);
                RaisePropertyChanged(() => RtfTextFieldBackground);
                IsDirty = true;
            }
        }

        public string ColorString
        {
            get { return _colorString; }
            set
            {
                _colorString = value;
                RaisePropertyChanged(() => ColorString);
            }
        }
    }
}
