/*
 * Picks the page viewer's template by the page's model type: XPS, loading, DTA/SEPA and unknown
 * pages have their own; every other page (bitmap and converted pages) is shown as a bitmap.
 */
using System.Windows;
using System.Windows.Controls;
using Torderel.DocumentViewer.Model.Pages;

namespace Torderel.DocumentViewer.Controls.DataTemplates
{
    public class PageDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate BitmapPageDataTemplate { get; set; }
        public DataTemplate XpsPageDataTemplate { get; set; }
        public DataTemplate LoadingPageDataTemplate { get; set; }
        public DataTemplate DtaSepaPageDataTemplate { get; set; }
        public DataTemplate UnknownPagePageDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            switch (item)
            {
                case XpsPage _:
                    return XpsPageDataTemplate;
                case LoadingPage _:
                    return LoadingPageDataTemplate;
                case DtaSepaPage _:
                    return DtaSepaPageDataTemplate;
                case UnknownPage _:
                    return UnknownPagePageDataTemplate;
                default:
                    return BitmapPageDataTemplate;
            }
        }
    }
}
