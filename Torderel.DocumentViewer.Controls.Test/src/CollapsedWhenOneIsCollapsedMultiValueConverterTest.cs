/*
 * Checks the multi-value converter: it returns Collapsed if any element of the value array is
 * Visibility.Collapsed, and Visible otherwise. Hidden and non-Visibility items are ignored. An
 * empty array gives Visible, a null array throws ArgumentNullException, and ConvertBack throws
 * NotImplementedException.
 */
using System;
using System.Windows;
using Torderel.DocumentViewer.Controls.Converters;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Controls.Test
{
    [TestClass]
    public class CollapsedWhenOneIsCollapsedMultiValueConverterTest
    {
        private static CollapsedWhenOneIsCollapsedMultiValueConverter Converter => new CollapsedWhenOneIsCollapsedMultiValueConverter();

        [TestMethod, TestCategory("GatedCheckin")]
        public void If__one_input_is_Collapsed__result_is_Collapsed()
        {
            // Given
            var input = new object[] {Visibility.Visible, Visibility.Hidden, Visibility.Collapsed};

            // When
            var result = Converter.Convert(input, null, null, null);

            Assert.AreEqual(result, Visibility.Collapsed);
        }

        /// <summary>
        /// Hidden values, plain objects, a string and a double all count as not Collapsed, so the
        /// result is Visible; Hidden never carries through to the result.
        /// </summary>
        [TestMethod, TestCategory("GatedCheckin")]
        public void If__no_input_is_Collapsed__result_is_Visible()
        {
            // Given
            var input = new object[] {Visibility.Hidden, Visibility.Hidden, new object(), Visibility.Hidden, "test", Visibility.Visible, Visibility.Visible, 4d};

            // When
            var result = Converter.Convert(input, null, null, null);

            Assert.AreEqual(result, Visibility.Visible);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        [ExpectedException(typeof(ArgumentNullException))]
        public void If__input_is_null__an_ArgumentNullException_is_thrown()
        {
            // When
            Converter.Convert(null, null, null, null);
        }

        /// <summary>
        /// With no elements, nothing is Collapsed, so Visible is the default.
        /// </summary>
        [TestMethod, TestCategory("GatedCheckin")]
        public void If__input_is_empty__result_is_Visible()
        {
            // When
            var result = Converter.Convert(new object[] {}, null, null, null);
            Assert.AreEqual(result, Visibility.Visible);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        [ExpectedException(typeof(NotImplementedException))]
        public void A_call_to_ConvertBack__Throws_a_NotImplementedException()
        {
            // When
            Converter.ConvertBack(new object[] {}, null, null, null);
        }

    }
}
