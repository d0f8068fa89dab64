/*
 * Template that offers colour choices for new sticky notes: a default brush and a list of
 * selectable brushes. Both are plain stored values with no change notification.
 */
using System.Collections.Generic;
using System.Windows.Media;
using Torderel.DocumentViewer.Contracts.Interfaces;

namespace Torderel.DocumentViewer.Model.Annotations
{
    public class HaftnotizTemplate : AnnotationTemplate, IHaftnotizTemplate
    {
        #region fields
        private Brush _defaultColor;
        /// <summary>
        /// The list is stored as passed in, so a caller that later adds to its list also changes
        /// the template's list.
        /// </summary>
        private List<Brush> _availableColors;
        #endregion fields
        #region properties
        public Brush DefaultColor
        {
            get { return _defaultColor; }
            set { _defaultColor = value; }
        }

        public List<Brush> AvailableColors
        {
            get { return _availableColors; }
            set { _availableColors = value; }
        }
        #endregion properties
    }
}
