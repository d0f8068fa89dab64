/*
 * Checks the converter that picks a thumbnail item margin from the thumbnail viewer's Orientation.
 * Vertical must yield the converter's public VerticalMargin and Horizontal its HorizontalMargin.
 * ConvertBack must throw NotImplementedException.
 */
using Torderel.DocumentViewer.Controls.Converters;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System;
using System.Windows.Controls;

namespace Torderel.DocumentViewer.Controls.Test
{
    [TestClass]
    public class ThumbnailViewerOrientationToThumbnailItemMarginConverterTest
    {
        private static ThumbnailViewerOrientationToThumbnailItemMarginConverter GetConverter
        {
            get { return new ThumbnailViewerOrientationToThumbnailItemMarginConverter(); }
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If__input_is_Vertical__VerticalMargin_is_returned()
        {
            var result = GetConverter.Convert(Orientation.Vertical, null, null, null);

            // Assert.AreEqual on objects calls Equals, so the boxed result only has to equal the
            // static value, not be the same instance.
            Assert.AreEqual(ThumbnailViewerOrientationToThumbnailItemMarginConverter.VerticalMargin, result);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If__input_is_Horizontal__HorizontalMargin_is_returned()
        {
            var result = GetConverter.Convert(Orientation.Horizontal, null, null, null);

            Assert.AreEqual(ThumbnailViewerOrientationToThumbnailItemMarginConverter.HorizontalMargin, result);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        [ExpectedException(typeof(NotImplementedException))]
        public void When__ConvertBack_is_called__NotImplementedException_is_thrown()
        {
            GetConverter.ConvertBack(null, null, null, null);
        }
    }

}
