/*
 * Checks that the converter returns false only for the boxed int 1 and true for every other input,
 * including 0, other positive and negative ints, the double 1.0 and null. Each call gets a new
 * converter from GetOneToTrueConverter. Every result is cast to bool, so a result that is not a
 * boxed bool fails the test with an exception. ConvertBack is expected to throw
 * NotImplementedException.
 */
using System;
using Torderel.DocumentViewer.Controls.Converters;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Controls.Test
{
    [TestClass]
    public class OneToFalseConverterTest
    {
        [TestMethod, TestCategory("GatedCheckin")]
        public void If__input_is_one__result_is_false()
        {
            // Given


            // Expect
            var transformationResult = GetOneToTrueConverter().Convert(1, null, null, null);
            Assert.IsFalse((bool)transformationResult);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If__input_is_zero__result_is_true()
        {
            // Given
            

            // Expect
            var transformationResult = GetOneToTrueConverter().Convert(0, null, null, null);
            Assert.IsTrue((bool)transformationResult);
        }

        /// <summary>
        /// Walks 2 through 99, so a converter that treated any positive number like 1 would fail
        /// here, not just at one sample.
        /// </summary>
        [TestMethod, TestCategory("GatedCheckin")]
        public void If__input_is_greater_than_one__result_is_true()
        {
            // Given

            // Expect
            for (var i = 2; i < 100; i++)
            {
                var transformationResult = GetOneToTrueConverter().Convert(i, null, null, null);
                Assert.IsTrue((bool)transformationResult);
            }
        }

        /// <summary>
        /// Walks -1 down to -99; none of these equal 1, so each must give true.
        /// </summary>
        [TestMethod, TestCategory("GatedCheckin")]
        public void If__input_is_negativ__result_is_true()
        {
            // Given

            // Expect
            for (var i = -1; i > -100; i--)
            {
                var transformationResult = GetOneToTrueConverter().Convert(i, null, null, null);
                Assert.IsTrue((bool)transformationResult);
            }
        }

        /// <summary>
        /// 1d is a boxed double, not an int, so it does not count as one even though it is
        /// numerically equal. The check is sensitive to type.
        /// </summary>
        [TestMethod, TestCategory("GatedCheckin")]
        public void If__input_is_not_int__result_is_true()
        {
            // Given
            
            // Expect
            var transformationResult = GetOneToTrueConverter().Convert(1d, null, null, null);
            Assert.IsTrue((bool)transformationResult);
        }

        /// <summary>
        /// Null is not 1, so it gives true rather than null; the cast to bool would throw if null
        /// were returned.
        /// </summary>
        [TestMethod, TestCategory("GatedCheckin")]
        public void If__input_is_null__result_is_true()
        {
            // Given
            object input = null;

            // Expect
            var transformationResult = GetOneToTrueConverter().Convert(input, null, null, null);
            Assert.IsTrue((bool)transformationResult);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        [ExpectedException(typeof(NotImplementedException))]
        public void When__ConvertBack_is_called__NotImplementedException_is_thrown()
        {
            // When
            GetOneToTrueConverter().ConvertBack(null, null, null, null);
        }

        private static OneToFalseConverter GetOneToTrueConverter()
        {
            return new OneToFalseConverter();
        }
    }
}
