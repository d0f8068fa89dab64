/*
 * Base for template selectors. The default SelectTemplate returns null, so subclasses override it.
 */
using System.Windows;

namespace Torderel.DocumentViewer.Controls.Utils
{
    public abstract class DataTemplateSelector
    {
        public virtual DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            return null;
        }
    }
}
