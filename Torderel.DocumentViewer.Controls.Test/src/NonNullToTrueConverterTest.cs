/*
 * Pins down the converter's one-way rule: a null input gives null rather than false, and any
 * non-null input gives a boxed true, whatever its type or contents. The static property builds a
 * new converter for every call, so no test can leak state into another. ConvertBack is expected to
 * throw NotImplementedException.
 */
using System;
using System.Collections.Generic;
using Torderel.DocumentViewer.Controls.Converters;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Controls.Test
{
    [TestClass]
    public class NonNullToTrueConverterTest
    {
        private static NonNullToTrueConverter NonNullToTrueConverter => new NonNullToTrueConverter();

        /// <summary>
        /// Null maps to null, not false; Assert.IsNull would fail on a boxed false.
        /// </summary>
        [TestMethod, TestCategory("GatedCheckin")]
        public void If__Input_is_null__null_is_returned()
        {
            // Given
            object input = null;

            // When
            var result = NonNullToTrueConverter.Convert(input, null, null, null);

            // Then
            Assert.IsNull(result);
        }

        /// <summary>
        /// A negative int is boxed and still yields true, which shows that the number's value is
        /// never inspected.
        /// </summary>
        [TestMethod, TestCategory("GatedCheckin")]
        public void If__Input_is_value__True_is_returned()
        {
            // Given
            const int input = -123;

            // When
            var result = NonNullToTrueConverter.Convert(input, null, null, null);

            // Then
            Assert.AreEqual(true, result);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If__Input_is_String__True_is_returned()
        {
            // Given
            const string input = "test";

            // When
            var result = NonNullToTrueConverter.Convert(input, null, null, null);

            // Then
            Assert.AreEqual(true, result);
        }

        /// <summary>
        /// An empty list is still a non-null reference, so emptiness does not turn the result
        /// false.
        /// </summary>
        [TestMethod, TestCategory("GatedCheckin")]
        public void If__Input_is_List__True_is_returned()
        {
            // Given
            var input = new List<object>();

            // When
            var result = NonNullToTrueConverter.Convert(input, null, null, null);

            // Then
            Assert.AreEqual(true, result);
        }

        /// <summary>
        /// new object[2] holds two null elements, yet the result is true, because only the array
        /// reference itself is tested.
        /// </summary>
        [TestMethod, TestCategory("GatedCheckin")]
        public void If__Input_is_Array__True_is_returned()
        {
            // Given
            var input = new object[2];

            // When
            var result = NonNullToTrueConverter.Convert(input, null, null, null);

            // Then
            Assert.AreEqual(true, result);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        [ExpectedException(typeof(NotImplementedException))]
        public void When__ConvertBack_is_called__NotImplementedException_is_thrown()
        {
            // When
            NonNullToTrueConverter.ConvertBack(null, null, null, null);
        }
    }
}
