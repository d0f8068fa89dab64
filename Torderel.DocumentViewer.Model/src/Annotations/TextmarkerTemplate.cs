/*
 * Highlighter template with a colour and a selection flag, so bound views can follow which
 * template is active and what it paints.
 */
using System.Windows.Media;
using Torderel.DocumentViewer.Contracts.Interfaces;

namespace Torderel.DocumentViewer.Model.Annotations
{
    public class TextmarkerTemplate : AnnotationTemplate, ITextmarkerTemplate
    {
        #region fields
        
        private Brush _color;

        private bool _isSelected;

        #endregion fields

        #region properties
        
        public Brush Color
        {
            get { return _color; }
            set
            {
                _color = value;
                // Nothing checks for equality, so assigning the current brush still raises a
                // notification.
                RaisePropertyChanged(() => Color);
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Every assignment notifies, even when the flag keeps its value.
                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        #endregion properties        
    }
}
