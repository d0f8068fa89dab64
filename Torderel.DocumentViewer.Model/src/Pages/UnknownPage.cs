/*
 * Page for a file that cannot be displayed. It shows a fixed thumbnail and a message text, marks
 * itself loaded without rendering and never inverts colours.
 */
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Utils.Extensions;

namespace Torderel.DocumentViewer.Model.Pages
{
    public class UnknownPage : ExternalViewerPage
    {
        private string _text;

        public UnknownPage(FileDefinition fileDefinition)
            : base(fileDefinition)
        {
            // Default message. Callers may replace it through the notifying Text setter.
            Text = "Das Dokument kann nicht angezeigt werden.";
        }

        public override bool IsColorInverted => false;

        public override ImageSource ThumbnailSource => new BitmapImage(new System.Uri("pack://application:,,,/Torderel.DocumentViewer.Images;component/Images/TH_Unbekannt_57x80.png", System.UriKind.RelativeOrAbsolute)).TryFreeze();

        /// <summary>
        /// There is nothing to render, so loading completes at once.
        /// </summary>
        protected override void LoadPageContent()
        {
            IsLoaded = true;
        }

        public string Text
        {
            get => _text;
            set
            {
                _text = value;
                RaisePropertyChanged(() => Text);
            }
        }
    }
}
