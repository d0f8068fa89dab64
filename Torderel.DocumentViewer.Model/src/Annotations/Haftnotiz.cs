/*
 * Sticky-note annotation that holds a brush, its text form and the note text, and raises change
 * notifications. The brush is left out of binary and XML serialization, so the colour survives
 * only through ColorString. The Color setter keeps ColorString in step with the brush.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Media;
using System.Xml.Serialization;
using Torderel.DocumentViewer.Contracts.Interfaces;

namespace Torderel.DocumentViewer.Model.Annotations
{
    [Serializable]
    public class Haftnotiz : AnnotationBase, IHaftnotiz
    {
        #region fields

        /// <summary>
        /// Left out of binary serialization, so after deserialization only _colorString carries the
        /// colour.
        /// </summary>
        [NonSerialized]
        private Brush _color;
        private string _colorString;

        private string _text;

        #endregion fields

        #region properties

        [XmlIgnore]
        public bool IsFirstInitialize { get; set; }

        [XmlIgnore]
        public Brush Color
        {
            get { return _color; }
            set
            {
                _color = value;
                // The text form is set before notifying, so listeners on Color and any later XML
                // export already see the matching ColorString.
                ColorString = new BrushConverter().ConvertToString(value);
                RaisePropertyChanged(() => Color);
                IsDirty = true;
            }
        }

        /// <summary>
        /// Setting this directly neither rebuilds the Color brush nor marks the note dirty.
        /// </summary>
        public string ColorString
        {
            get { return _colorString; }
            set
            {
                _colorString = value;
                RaisePropertyChanged(() => ColorString);
            }
        }

        public string Text
        {
            get { return _text; }
            set
            {
                // Assigning an equal string returns here, so it neither notifies nor sets IsDirty.
                if (_text == value)
                    return;

                _text = value;
                RaisePropertyChanged(() => Text);
                IsDirty = true;
            }
        }
        #endregion properties
    }
}
