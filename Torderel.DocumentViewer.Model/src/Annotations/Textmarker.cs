/*
 * Text-highlight annotation that holds only a colour. The brush is excluded from serialization, so
 * ColorString, refreshed by the Color setter, is the value that reaches binary and XML output.
 */
using System;
using System.Windows.Media;
using System.Xml.Serialization;
using Torderel.DocumentViewer.Contracts.Interfaces;

namespace Torderel.DocumentViewer.Model.Annotations
{
    [Serializable]
    public class Textmarker : AnnotationBase , ITextmarker
    {
        #region fields    

        [NonSerialized]private Brush _color;
        private string _colorString;

        #endregion fields
        
        [XmlIgnore]
        public Brush Color
        {
            get { return _color; }
            set
            {
                _color = value;
                // The conversion runs before the notification, so listeners on Color already find
                // the matching ColorString.
                ColorString = new BrushConverter().ConvertToString(value);
                RaisePropertyChanged(() => Color);
                IsDirty = true;
            }
        }
        /// <summary>
        /// Assigning this alone does not rebuild the brush or mark the highlight dirty.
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
    }
}
