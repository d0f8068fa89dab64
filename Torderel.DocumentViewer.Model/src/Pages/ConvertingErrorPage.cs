/*
 * Stands in for a page that failed to convert. It shows a fixed German error message and a bundled
 * error icon as thumbnail. LoadPageContent only marks the page loaded, so nothing is ever read
 * from the file definition.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Torderel.DocumentViewer.Utils.Extensions;
using Torderel.DocumentViewer.Contracts;

namespace Torderel.DocumentViewer.Model.Pages
{
    /// <summary>
    /// ConvertingError Page
    /// </summary>
    public class ConvertingErrorPage : ExternalViewerPage
    {
        private string _text;

        public ConvertingErrorPage(FileDefinition fileDefinition) : base(fileDefinition)
        {
            Text = "Konvertierungsfehler – Das Dokument kann nicht geladen werden.";
        }

        #region implement base class members

        public override bool IsColorInverted => false;

        protected override void LoadPageContent()
        {
            IsLoaded = true;
        }

        /// <summary>
        /// A new image is created on every read of this property.
        /// </summary>
        public override ImageSource ThumbnailSource => new BitmapImage(new Uri("pack://application:,,,/Torderel.DocumentViewer.Images;component/Images/EE_Fehler_57x80.png", UriKind.RelativeOrAbsolute)).TryFreeze();
        #endregion

        #region properties

        /// <summary>
        /// Text
        /// </summary>
        public string Text
        {
            get => _text;
            // Change notification is raised on every set, even when the value is unchanged.
            set
            {
                _text = value;
                RaisePropertyChanged(() => Text);
            }
        }
        #endregion
    }
}
