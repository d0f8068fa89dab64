/*
 * Shows a file handled by an external viewer as a single page numbered 1, with a fixed thumbnail.
 * It marks itself loaded without rendering anything.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Utils.Extensions;

namespace Torderel.DocumentViewer.Model.Pages
{
    public class DtaSepaPage : ExternalViewerPage
    {
        public DtaSepaPage(FileDefinition fileDefinition)
            : base(fileDefinition)
        {
            PageIndex = 0;
            PageNumber = 1;
        }

        /// <summary>
        /// Creates and freezes a new bitmap on every access.
        /// </summary>
        public override ImageSource ThumbnailSource => new BitmapImage(new Uri("/Torderel.DocumentViewer.Images;component/Images/TH_SEPA-dtaus_91x128.png", UriKind.RelativeOrAbsolute)).TryFreeze();

        protected override void LoadPageContent()
        {
            IsLoaded = true;
        }
    }
}
