/*
 * Guards the converters use on their intermediate results: a missing bitmap is an argument error,
 * a missing native bitmap handle means the conversion failed.
 */
using System;
using System.Windows.Media.Imaging;
using Torderel.DocumentViewer.IConverterService;

namespace Torderel.DocumentViewer.ConverterService.Extensions
{
    public static class IConverterExtensions
    {
        public static void ThrowsAnExceptionIfBitmapIsNull(this BitmapSource bitmapSource)
        {
            if (bitmapSource == null)
            {
                throw new ArgumentNullException(nameof(bitmapSource));
            }
        }

        public static void ThrowsAnExceptionIfNoBitmapPointerIsAvailable(this IntPtr bitmapPointer)
        {
            if (bitmapPointer == IntPtr.Zero)
            {
                throw new ConvertingException("No bitmap is available.");
            }
        }
    }
}
