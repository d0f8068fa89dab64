/*
 * Runs an action once a BitmapImage has its data: at once if it is not downloading, otherwise from
 * a DownloadCompleted handler.
 */
using System;
using System.Windows.Media.Imaging;

namespace Torderel.DocumentViewer.Utils.Extensions
{
    public static class BitmapImageExtensions
    {
        public static void ExectuteWhenDownloadCompleted(this BitmapImage bitmapImage, Action action)
        {
            if (!bitmapImage.IsDownloading)
                action();
            else
            {
                // The handler is first set to null so that the lambda can refer to itself. It
                // unsubscribes before running the action, so the action runs at most once.
                EventHandler onDownloadCompleted = null;
                onDownloadCompleted = (sender, args) =>
                {
                    bitmapImage.DownloadCompleted -= onDownloadCompleted;
                    action();
                };

                bitmapImage.DownloadCompleted += onDownloadCompleted;
            }
        }
    }
}
