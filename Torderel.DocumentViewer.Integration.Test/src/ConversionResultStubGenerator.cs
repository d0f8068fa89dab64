/*
 * Builds ConvertedPage stubs for the converting-engine tests. The parameterless overload loads a
 * real JPEG from the test data folder through TestDataFileManager. The other overload returns a
 * zero-filled array of a chosen length. Both overloads leave OriginalImageSize at Size.Empty.
 */
using System.IO;
using System.Windows;
using Torderel.DocumentViewer.IConverterService;

namespace Torderel.DocumentViewer.Integration.Test
{
    public static class ConversionResultStubGenerator
    {
        public static ConvertedPage CreateInstance()
        {
            byte[] bytes;
            string path = TestDataFileManager.GetFullPath("i-can-has-cheezburger.jpg");
            using (FileStream myFileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                // The array is sized from the stream length so that it can take the whole file in
                // one Read call.
                bytes = new byte[myFileStream.Length];
                myFileStream.Read(bytes, 0, bytes.Length);
            }

            return new ConvertedPage
            {
                JpegBytes = bytes,
                OriginalImageSize = Size.Empty
            };
        }

        /// <summary>
        /// With byteCount 0 the JpegBytes array is empty, which the engine tests use for their
        /// empty-image case.
        /// </summary>
        public static ConvertedPage CreateInstance(int byteCount)
        {
            return new ConvertedPage
                   {
                       JpegBytes = new byte[byteCount],
                       OriginalImageSize = Size.Empty
                   };
        }
    }
}
