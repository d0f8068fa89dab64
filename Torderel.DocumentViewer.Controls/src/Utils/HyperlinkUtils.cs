/*
 * Adds an attached bool property that, when true on a Hyperlink, opens the link's target in the
 * system's default program instead of letting WPF navigate.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Navigation;
using Torderel.DocumentViewer.Utils.FileSystem;

namespace Torderel.DocumentViewer.Controls.Utils
{
    public static class HyperlinkUtils
    {
        public static readonly DependencyProperty LaunchInDefaultBrowserProperty =
            DependencyProperty.RegisterAttached("LaunchInDefaultBrowser", typeof(bool),
                typeof(HyperlinkUtils), new PropertyMetadata(false, OnLaunchInDefaultBrowserChanged));

        public static bool GetLaunchInDefaultBrowser(DependencyObject obj)
        {
            return (bool)obj.GetValue(LaunchInDefaultBrowserProperty);
        }

        public static void SetLaunchInDefaultBrowser(DependencyObject obj, bool value)
        {
            obj.SetValue(LaunchInDefaultBrowserProperty, value);
        }

        private static void OnLaunchInDefaultBrowserChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs eventArgs)
        {
            // Setting the property on anything other than a Hyperlink throws. The callback runs
            // only when the value changes, so true subscribes the handler once and false removes
            // it.
            var hyperlink = dependencyObject as Hyperlink;
            if (hyperlink == null)
            {
                throw new Exception("LaunchInDefaultBrowser attached property can only be set for Hyperlinks.");
            }

            if ((bool)eventArgs.NewValue)
            {
                hyperlink.RequestNavigate += OnHyperlinkRequestNavigate;
            }
            else
            {
                hyperlink.RequestNavigate -= OnHyperlinkRequestNavigate;
            }
        }

        private static void OnHyperlinkRequestNavigate(object sender, RequestNavigateEventArgs eventArgs)
        {
            var uri = eventArgs.Uri;
            if (uri != null)
            {
                OpenInDefaultApplication(uri);
            }

            // Marked handled even without a Uri, so no default navigation follows.
            eventArgs.Handled = true;
        }

        public static void OpenInDefaultApplication(Uri uri)
        {
            // File URIs pass their string as written, so a path keeps its own form; all others
            // pass the escaped absolute form.
            ProcessWrapper.OpenInDefaultApplication(uri.Scheme.ToLower().Equals("file") ? uri.OriginalString : uri.AbsoluteUri);
        }
    }
}
