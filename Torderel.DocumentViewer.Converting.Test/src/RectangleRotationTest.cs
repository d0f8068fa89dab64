/*
 * Checks RotateWithBackground, which moves a rectangle lying on a background of a given size into
 * the frame of that background once it is rotated by 0, 90, 180 or 270 degrees. The expected
 * values fit a clockwise turn. For 90 degrees the new X is the background height minus Y minus the
 * height, the new Y is the old X, and width and height swap. Worked with Rect(1,1,2,3) on 6 by 9:
 * 90 gives (9-1-3, 1, 3, 2) = (5,1,3,2). 180 gives (6-1-2, 9-1-3, 2, 3) = (3,5,2,3). 270 gives (1,
 * 6-1-2, 3, 2) = (1,3,3,2). A rectangle that covers the whole background becomes the whole rotated
 * background.
 */
using System.Windows;
using System.Windows.Media.Imaging;
using Torderel.DocumentViewer.Utils;
using Torderel.DocumentViewer.Utils.Extensions;

using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Converting.Test
{
    [TestClass]
    public class RectangleRotationTest
    {
        /// <summary>
        /// Each read returns a new Rect value, so the tests share no changed state.
        /// </summary>
        private static Rect Rect { get { return new Rect(1, 1, 2, 3); } }

        private static Size BackgroundSize { get { return new Size(6, 9); } }

        [TestMethod, TestCategory("GatedCheckin")]
        public void TestRotate0Degrees()
        {
            var expectedRectangle = Rect;
            var resultedRectangle = Rect.RotateWithBackground(BackgroundSize, Rotation.Rotate0);

            // Rect equality compares X, Y, Width and Height exactly, so the rotation must not
            // introduce rounding.
            Assert.AreEqual(expectedRectangle, resultedRectangle);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void TestRotate90Degrees()
        {
            var expectedRectangle = new Rect(5, 1, 3, 2);
            var resultedRectangle = Rect.RotateWithBackground(BackgroundSize, Rotation.Rotate90);

            Assert.AreEqual(expectedRectangle, resultedRectangle);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void TestRotate180Degrees()
        {
            var expectedRectangle = new Rect(3, 5, 2, 3);
            var resultedRectangle = Rect.RotateWithBackground(BackgroundSize, Rotation.Rotate180);
            Assert.AreEqual(expectedRectangle, resultedRectangle);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void TestRotate270Degrees()
        {
            var expectedRectangle = new Rect(1, 3, 3, 2);
            var resultedRectangle = Rect.RotateWithBackground(BackgroundSize, Rotation.Rotate270);
            Assert.AreEqual(expectedRectangle, resultedRectangle);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void TestRotate90DegreesWithSectionIsCompleteBackground()
        {
            // Rect(Size) places the rectangle at 0,0, so the expected value is the full 9 by 6
            // background after a quarter turn.
            var expectedRectangle = new Rect(BackgroundSize.SwitchWidthAndHeight());
            var resultedRectangle = new Rect(BackgroundSize).RotateWithBackground(BackgroundSize, Rotation.Rotate90);

            Assert.AreEqual(expectedRectangle, resultedRectangle);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void TestRotate180DegreesWithSectionIsCompleteBackground()
        {
            // After a half turn the full background maps onto itself, so the sizes do not swap.
            var expectedRectangle = new Rect(BackgroundSize);
            var resultedRectangle = new Rect(BackgroundSize).RotateWithBackground(BackgroundSize, Rotation.Rotate180);

            Assert.AreEqual(expectedRectangle, resultedRectangle);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void TestRotate270DegreesWithSectionIsCompleteBackground()
        {
            var expectedRectangle = new Rect(BackgroundSize.SwitchWidthAndHeight());
            var resultedRectangle = new Rect(BackgroundSize).RotateWithBackground(BackgroundSize, Rotation.Rotate270);

            Assert.AreEqual(expectedRectangle, resultedRectangle);
        }
    }
}
