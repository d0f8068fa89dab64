/*
 * Presents a group of UI elements as one enabled flag: reading it reports the first element, and
 * writing it sets every element.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Torderel.DocumentViewer.Contracts
{
    /// <summary>
    /// This wrapper class enables or disables a set of UI elements together.
    /// </summary>
    public sealed class IsEnabledWrapper
    {
        /// <summary>
        /// Kept as passed, not copied, so it is enumerated again on every get and set, and later
        /// changes to the underlying collection take effect.
        /// </summary>
        private readonly IEnumerable<UIElement> _uiElements;

        /// <summary>
        /// Initializes a new instance of the <see cref="IsEnabledWrapper" /> class.
        /// </summary>
        /// <param name="uiElements">The UI elements.</param>
        public IsEnabledWrapper( IEnumerable<UIElement> uiElements )
        {
            _uiElements = uiElements;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is enabled; otherwise, <c>false</c>.</value>
        public bool IsEnabled
        {
            get
            {
                UIElement uiElement = _uiElements.FirstOrDefault();
                // Only the first element is read: an empty sequence reports false, and elements
                // that differ from the first go unnoticed.
                return uiElement != null && uiElement.IsEnabled;
            }

            set
            {
                // ToList enumerates the sequence once before any element is changed, so a lazily
                // produced sequence is not re-run per element.
                _uiElements.ToList().ForEach( element => element.IsEnabled = value );
            }
        }
    }
}
