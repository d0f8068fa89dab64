/*
 * Checks IsWithinSize, an extension on a WPF Rect that takes a Size and tells whether the
 * rectangle lies wholly inside the area from the origin to that size. The cases cover the WPF
 * empty values, zero sizes, rectangles that touch the far edges, and rectangles that cross an edge
 * or start at a negative coordinate. Each test makes one call with one assertion, so no test
 * depends on another.
 */
namespace Torderel.DocumentViewer.Utils.Test
{
    #region Using
    using Microsoft.VisualStudio.TestTools.UnitTesting;

    using Torderel.DocumentViewer.Utils.Extensions;

    using System.Windows;
    #endregion

    [TestClass]
    public class SizeAntRectangleExtensionsIsWithinSizeTest
    {
        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Called_With_Empty_Size_And_Zero_Rect_IsWithinSize_Should_Be_False()
        {
            // Size.Empty has negative-infinity width and height, so not even a zero rectangle at
            // the origin fits in it.
            Assert.IsFalse(new Rect(0, 0, 0, 0).IsWithinSize(Size.Empty));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Called_With_Empty_Size_And_Empty_Rect_IsWithinSize_Should_Be_False()
        {
            Assert.IsFalse(Rect.Empty.IsWithinSize(Size.Empty));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Called_With_Empty_Size_And_Some_Rect_IsWithinSize_Should_Be_False()
        {
            Assert.IsFalse(new Rect(10, 10, 10, 10).IsWithinSize(Size.Empty));

        }
        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Called_With_Zero_Size_And_Empty_Rect_IsWithinSize_Should_Be_True()
        {
            // Rect.Empty counts as inside a zero size, although the tests above show it does not
            // fit in Size.Empty.
            Assert.IsTrue(Rect.Empty.IsWithinSize(new Size(0, 0)));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Called_With_Some_Size_And_Empty_Rect_IsWithinSize_Should_Be_True()
        {
            Assert.IsTrue(Rect.Empty.IsWithinSize(new Size(0, 0)));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Called_With_Zero_Size_And_Zero_Rect_IsWithinSize_Should_Be_True()
        {
            Assert.IsTrue(new Rect(0, 0, 0, 0).IsWithinSize(new Size(0, 0)));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Called_With_Zero_Size_And_Some_Rect_IsWithinSize_Should_Be_False()
        {
            // The left edge at 10 already lies past a width of 0.
            Assert.IsFalse(new Rect(10, 0, 10, 0).IsWithinSize(new Size(0, 0)));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Called_With_Some_Rect_Within_Some_Size_IsWithinSize_Should_Be_True_One()
        {
            // Right edge 10+90=100 and bottom edge 100+90=190 equal the size exactly, so touching
            // the far edge still counts as within.
            Assert.IsTrue(new Rect(10, 100, 90, 90).IsWithinSize(new Size(100, 190)));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Called_With_Some_Rect_Within_Some_Size_IsWithinSize_Should_Be_True_Two()
        {
            Assert.IsTrue(new Rect(5, 6, 6, 7).IsWithinSize(new Size(20, 23)));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Called_With_Some_Rect_Completely_Outside_Some_Size_IsWithinSize_Should_Be_False()
        {
            // Same rectangle as above, but the size is one smaller each way: 100 > 99 and 190 >
            // 189.
            Assert.IsFalse(new Rect(10, 100, 90, 90).IsWithinSize(new Size(99, 189)));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Called_With_Some_Rect_Partly_Outside_Some_Size_IsWithinSize_Should_Be_False_One()
        {
            // The bottom edge 2+4=6 passes the height 5, though the right edge 4 fits.
            Assert.IsFalse(new Rect(1, 2, 3, 4).IsWithinSize(new Size(5, 5)));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Called_With_Some_Rect_Partly_Outside_Some_Size_IsWithinSize_Should_Be_False_Two()
        {
            Assert.IsFalse(new Rect(1, 2, 3, 4).IsWithinSize(new Size(3, 6)));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Called_With_Some_Rect_Partly_Outside_Some_Size_IsWithinSize_Should_Be_False_Three()
        {
            // Starts left of the origin at X = -1; the bottom edge 2+4=6 also lies past the height
            // 5.
            Assert.IsFalse(new Rect(-1, 2, 3, 4).IsWithinSize(new Size(5, 5)));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Called_With_Some_Rect_Partly_Outside_Some_Size_IsWithinSize_Should_Be_False_Four()
        {
            // Starts above the origin at Y = -2; the right edge 1+3=4 also lies past the width 3.
            Assert.IsFalse(new Rect(1, -2, 3, 4).IsWithinSize(new Size(3, 6)));
        }
    }
}
