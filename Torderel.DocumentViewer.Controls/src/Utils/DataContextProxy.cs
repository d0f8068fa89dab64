/*
 * Freezable holder for one bound object. Placed in resources, it lets bindings outside the visual
 * tree reach a DataContext through its Data property.
 */
using System.Windows;

namespace Torderel.DocumentViewer.Controls.Utils
{
    public class DataContextProxy : Freezable
    {
        /// <summary>
        /// Freezable requires this override so WPF can create clones of the proxy.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new DataContextProxy();
        }

        public static readonly DependencyProperty DataProperty = DependencyProperty.Register(
            "Data", typeof(object), typeof(DataContextProxy), new UIPropertyMetadata(null));

        public object Data
        {
            get => GetValue(DataProperty);
            set => SetValue(DataProperty, value);
        }
    }
}
