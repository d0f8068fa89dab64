/*
 * Placeholder page shown while a file downloads. It exposes file name, host and download progress
 * with change notifications, draws a centred text image on demand, uses a fixed thumbnail and
 * never inverts colours.
 */
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Utils.Extensions;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Torderel.DocumentViewer.Model.Pages
{
    public class LoadingPage : PageBase
    {
        private string _fileName;
        private string _host;
        private double _downloadProgress;

        public LoadingPage()
            : base(null, 0)
        {
        }

        /// <summary>
        /// Builds a new 800×600 bitmap at 96 dpi, one pixel per device-independent unit, on every
        /// read. The TextBlock is measured and arranged by hand because it is not in a visual tree.
        /// The result is frozen so other threads can use it.
        /// </summary>
        public BitmapSource ImageSource
        {
            get
            {
                var textBlock = new TextBlock
                {
                    Text = "Loading...",
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center
                };

                var size = new Size(800, 600);

                textBlock.Measure(size);
                textBlock.Arrange(new Rect(size));

                var rtb = new RenderTargetBitmap((int)size.Width, (int)size.Height, 96, 96, PixelFormats.Pbgra32);
                rtb.Render(textBlock);

                return rtb.TryFreeze();
            }
        }

        /// <summary>
        /// A plain auto-property without change notification; its default is Visible.
        /// </summary>
        public Visibility ProgressBarVisibility { get; set; }

        public override ImageSource ThumbnailSource => new BitmapImage(new Uri("pack://application:,,,/Torderel.DocumentViewer.Images;component/Images/TH_Uhr_91x128.png")).TryFreeze();

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; RaisePropertyChanged(() => FileName); }
        }

        public string Host
        {
            get { return _host; }
            set { _host = value; RaisePropertyChanged(() => Host); }
        }

        public double DownloadProgress
        {
            get { return _downloadProgress; }
            // Only code in this assembly updates the progress.
            internal set { _downloadProgress = value; RaisePropertyChanged(() => DownloadProgress); }
        }

        public override bool IsColorInverted => false;

        protected override void LoadPageContent()
        {
            IsLoaded = true;
        }
    }
}
