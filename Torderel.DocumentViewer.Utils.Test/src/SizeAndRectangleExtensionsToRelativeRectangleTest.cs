/*
 * Checks ToRelativeRectangle, which turns a WPF Rect into one measured in fractions of a given
 * Size: X and width are divided by the size's width, and Y and height by its height. The cases fix
 * the order of its checks. An empty size throws first, an empty rectangle comes back as
 * Rect.Empty, and zero dimensions give zeros. A rectangle that reaches past the size throws
 * ArgumentOutOfRangeException.
 */
namespace Torderel.DocumentViewer.Utils.Test
{
    using Microsoft.VisualStudio.TestTools.UnitTesting;

    using Torderel.DocumentViewer.Utils.Extensions;

    using System;
    using System.Windows;

    [TestClass]
    public class SizeAndRectangleExtensionsToRelativeRectangleTest
    {
        [TestMethod, TestCategory("GatedCheckin")]
        [ExpectedException(typeof(ArgumentOutOfRangeException))]
        public void If_Size_Is_Empty__Exception_Is_Thrown_One()
        {
            new Rect(0, 0, 0, 0).ToRelativeRectangle(Size.Empty);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        [ExpectedException(typeof(ArgumentOutOfRangeException))]
        public void If_Size_Is_Empty__Exception_Is_Thrown_Two()
        {
            new Rect(10, 10, 10, 10).ToRelativeRectangle(Size.Empty);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        [ExpectedException(typeof(ArgumentOutOfRangeException))]
        public void If_Size_Is_Empty__Exception_Is_Thrown_Three()
        {
            // Even Rect.Empty throws here, so the size is checked before the rectangle.
            Rect.Empty.ToRelativeRectangle(Size.Empty);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Size_Is_Not_Empty_And_Rect_Is_Empty__Empty_Is_Returned()
        {
            // A zero size is not treated like Size.Empty: an empty rectangle passes through
            // unchanged.
            Assert.AreEqual(Rect.Empty, Rect.Empty.ToRelativeRectangle(new Size(0, 0)));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Size_Is_Not_Empty_And_Rect_Is_Empty__Empty_Is_Returned_Two()
        {
            Assert.AreEqual(Rect.Empty, Rect.Empty.ToRelativeRectangle(new Size(10, 10)));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Rect_Is_Zero_And_Size_Is_Non_Zero__Zero_Rect_Is_Returned()
        {
            // The expected plain zeros mean that a zero width in the size must not produce 0/0,
            // which would be NaN.
            Assert.AreEqual(new Rect(0, 0, 0, 0), new Rect(0, 0, 0, 0).ToRelativeRectangle(new Size(0, 1)));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Rect_Is_Zero_And_Size_Is_Zero__Zero_Rect_Is_Returned()
        {
            Assert.AreEqual(new Rect(0, 0, 0, 0), new Rect(0, 0, 0, 0).ToRelativeRectangle(new Size(0, 0)));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Rect_Is_Within_Size__Rect_Is_Returned()
        {
            // The rectangle (1, 2, 3, 4) in a 10 x 20 size gives (0.1, 0.1, 0.3, 0.2).
            Assert.AreEqual(new Rect(1.0 / 10.0, 2.0 / 20.0, 3.0 / 10.0, 4.0 / 20.0),
                new Rect(1, 2, 3, 4).ToRelativeRectangle(new Size(10, 20)));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Rect_Is_Within_Size__Rect_Is_Returned_Two()
        {
            // A rectangle that fills the whole size maps to the unit square (0, 0, 1, 1).
            Assert.AreEqual(new Rect(0.0 / 3.0, 0.0 / 4.0, 3.0 / 3.0, 4.0 / 4.0),
                new Rect(0, 0, 3, 4).ToRelativeRectangle(new Size(3, 4)));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        [ExpectedException(typeof(ArgumentOutOfRangeException))]
        public void If_Rect_Is_Out_Of_Size__Exception_Is_Thrown()
        {
            // The right edge 10+30=40 passes the width 30, so the rectangle is outside the size.
            new Rect(10, 20, 30, 40).ToRelativeRectangle(new Size(30, 40));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        [ExpectedException(typeof(ArgumentOutOfRangeException))]
        public void If_Rect_Is_Out_Of_Size__Exception_Is_Thrown_Two()
        {
            // Unlike the zero rectangle above, a 1 x 1 rectangle does not fit in a zero size.
            new Rect(0, 0, 1, 1).ToRelativeRectangle(new Size(0, 0));
        }
    }
}
