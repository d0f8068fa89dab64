/*
 * Checks the visibility converter: a null input returns null, and every non-null input returns
 * Visibility.Visible, whatever its type or content. For these inputs the converter never yields
 * Collapsed or Hidden. Each call builds a new converter through the static property, and reverse
 * conversion must throw NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Torderel.DocumentViewer.Controls.Converters;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Controls.Test
{
    [TestClass]
    public class NonNullToVisibleTest
    {
        private static NonNullToVisibleConverter NonNullToVisibleConverter => new NonNullToVisibleConverter();

        /// <summary>
        /// Null yields null rather than a Visibility value such as Collapsed.
        /// </summary>
        [TestMethod, TestCategory("GatedCheckin")]
        public void If__Input_is_null__null_is_returned()
        {
            // Given
            object input = null;

            // When
            var result = NonNullToVisibleConverter.Convert(input, null, null, null);

            // Then
            Assert.IsNull(result);
        }

        /// <summary>
        /// The int's value, even a negative one, plays no part; all that matters is that it is
        /// non-null.
        /// </summary>
        [TestMethod, TestCategory("GatedCheckin")]
        public void If__Input_is_value__Visible_is_returned()
        {
            // Given
            const int input = -123;

            // When
            var result = NonNullToVisibleConverter.Convert(input, null, null, null);

            // Then
            Assert.AreEqual(Visibility.Visible, result);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If__Input_is_String__Visible_is_returned()
        {
            // Given
            const string input = "test";

            // When
            var result = NonNullToVisibleConverter.Convert(input, null, null, null);

            // Then
            Assert.AreEqual(Visibility.Visible, result);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If__Input_is_List__Visible_is_returned()
        {
            // Given
            var input = new List<object>();

            // When
            var result = NonNullToVisibleConverter.Convert(input, null, null, null);

            // Then
            Assert.AreEqual(Visibility.Visible, result);
        }

        /// <summary>
        /// The array's two elements are null, but the array itself is not, so Visible is expected.
        /// </summary>
        [TestMethod, TestCategory("GatedCheckin")]
        public void If__Input_is_Array__Visible_is_returned()
        {
            // Given
            var input = new object[2];

            // When
            var result = NonNullToVisibleConverter.Convert(input, null, null, null);

            // Then
            Assert.AreEqual(Visibility.Visible, result);
        }

        /// <summary>
        /// The attribute makes this test pass only when NotImplementedException escapes
        /// ConvertBack.
        /// </summary>
        [TestMethod, TestCategory("GatedCheckin")]
        [ExpectedException(typeof(NotImplementedException))]
        public void When__ConvertBack_is_called__NotImplementedException_is_thrown()
        {
            // When
            NonNullToVisibleConverter.ConvertBack(null, null, null, null);
        }
    }
}
