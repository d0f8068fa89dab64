/*
 * Checks how the converter compares an Orientation value with an optional Orientation parameter.
 * When a parameter is given, the result is Visible if the value equals it and Collapsed otherwise.
 * When the parameter is null, the tests show it acts as though Horizontal were given. Each call
 * uses a new converter from GetConverter, and the tests cover all six pairs of the two values and
 * three parameter states.
 */
using System.Windows;
using System.Windows.Controls;
using Torderel.DocumentViewer.Controls.Converters;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Controls.Test
{
    [TestClass]
    public class OrientationToVisibilityConverterTest
    {

        private static OrientationToVisibilityConverter GetConverter => new OrientationToVisibilityConverter();

        /// <summary>
        /// With no parameter, Horizontal counts as a match, so Horizontal with null gives Visible.
        /// </summary>
        [TestMethod, TestCategory("GatedCheckin")]
        public void If__value_is_Horizontal_and_parameter_is_null__Visible_is_returned()
        {
            // Given
            const Orientation orientation = Orientation.Horizontal;

            // When
            var visibility = GetConverter.Convert(orientation, null, null, null);

            // Then
            Assert.AreEqual(Visibility.Visible, visibility);
        }

        /// <summary>
        /// Vertical with null gives Collapsed, which is why a null parameter behaves like
        /// Horizontal.
        /// </summary>
        [TestMethod, TestCategory("GatedCheckin")]
        public void If__value_is_Vertical_and_parameter_is_null__Collapsed_is_returned()
        {
            // Given
            const Orientation orientation = Orientation.Vertical;

            // When
            var visibility = GetConverter.Convert(orientation, null, null, null);

            // Then
            Assert.AreEqual(Visibility.Collapsed, visibility);
        }

        /// <summary>
        /// Passing Vertical as the parameter flips the default, so now only Vertical is shown.
        /// </summary>
        [TestMethod, TestCategory("GatedCheckin")]
        public void If__value_is_Vertical_and_parameter_is_Vertical__Visible_is_returned()
        {
            // Given
            const Orientation orientation = Orientation.Vertical;

            // When
            var visibility = GetConverter.Convert(orientation, null, Orientation.Vertical, null);

            // Then
            Assert.AreEqual(Visibility.Visible, visibility);
        }

        /// <summary>
        /// A mismatch gives Collapsed, never Hidden, so in WPF the element also gives up its layout
        /// space.
        /// </summary>
        [TestMethod, TestCategory("GatedCheckin")]
        public void If__value_is_Vertical_and_parameter_is_Horizontal__Collapsed_is_returned()
        {
            // Given
            const Orientation orientation = Orientation.Vertical;

            // When
            var visibility = GetConverter.Convert(orientation, null, Orientation.Horizontal, null);

            // Then
            Assert.AreEqual(Visibility.Collapsed, visibility);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If__value_is_Horizontal_and_parameter_is_Horizontal__Visible_is_returned()
        {
            // Given
            const Orientation orientation = Orientation.Horizontal;

            // When
            var visibility = GetConverter.Convert(orientation, null, Orientation.Horizontal, null);

            // Then
            Assert.AreEqual(Visibility.Visible, visibility);
        }

        /// <summary>
        /// Horizontal is collapsed here even though it matches when the parameter is null, which
        /// shows that an explicit parameter overrides that default.
        /// </summary>
        [TestMethod, TestCategory("GatedCheckin")]
        public void If__value_is_Horizontal_and_parameter_is_Vertical__Collapsed_is_returned()
        {
            // Given
            const Orientation orientation = Orientation.Horizontal;

            // When
            var visibility = GetConverter.Convert(orientation, null, Orientation.Vertical, null);

            // Then
            Assert.AreEqual(Visibility.Collapsed, visibility);
        }
    }
}
