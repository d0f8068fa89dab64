/*
 * Checks the multi-value converter that maps a Visibility and a bool to a single Visibility, and
 * its reverse mapping. Convert should pass Collapsed and Hidden through unchanged and turn Visible
 * into Collapsed when the flag is false. ConvertBack should return the input Visibility followed
 * by Binding.DoNothing, so that only the first bound source is updated.
 */
namespace Torderel.DocumentViewer.Controls.Test
{
    using System.Windows;
    using System.Windows.Data;
    using Converters;
    using Microsoft.VisualStudio.TestTools.UnitTesting;

    /// <summary>
    ///     Testet die Konvertierung des Sichtbarkeits-Wertes des Toggle-Buttons
    ///     bzw. des StatusBars anhand von Status des Ansicht-Buttons bzw. des StatusBars
    /// </summary>
    [TestClass]
    public class StatusBarVisibilityConverterTest
    {
        /// <summary>
        /// Returns a new converter on every read, so no state carries over between calls or tests.
        /// </summary>
        private static StatusBarVisibilityConverter Converter
        {
            get
            {
                return new StatusBarVisibilityConverter();
            }
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void First_Value_Is_Collapsed__Result_Is_Collapsed()
        {
            var visibility = Converter.Convert(new object[] { Visibility.Collapsed, true }, null, null, null);

            Assert.AreEqual(Visibility.Collapsed, visibility);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void First_Value_Is_Hidden__Result_Is_Hidden()
        {
            // Hidden comes back as Hidden even with a false flag; the flag does not turn it into
            // Collapsed.
            var visibility = Converter.Convert(new object[] { Visibility.Hidden, false }, null, null, null);

            Assert.AreEqual(Visibility.Hidden, visibility);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void First_Value_Is_Visible_Second_Is_true___Result_Is_Visible()
        {
            var visibility = Converter.Convert(
                new object[] { Visibility.Visible, true }, null, null, null);

            Assert.AreEqual(Visibility.Visible, visibility);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void First_Value_Is_Visible_Second_Is_false___Result_Is_Collapsed()
        {
            // Visible with a false flag gives Collapsed, not Hidden.
            var visibility = Converter.Convert(
                new object[] { Visibility.Visible, false }, null, null, null);

            Assert.AreEqual(Visibility.Collapsed, visibility);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Input_Is_Collapsed__First_Value_Second_Is_Collapsed_Second_Is_DoNothing()
        {
            var visibility = Converter.ConvertBack(Visibility.Collapsed, null, null, null);

            // CollectionAssert compares the elements in order, so the Visibility must come first
            // and Binding.DoNothing second.
            CollectionAssert.AreEqual(
                new object[] { Visibility.Collapsed, Binding.DoNothing }, visibility);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Input_Is_Hidden__First_Value_Second_Is_Hidden_Second_Is_DoNothing()
        {
            var visibility = Converter.ConvertBack(Visibility.Hidden, null, null, null);

            CollectionAssert.AreEqual(new object[] { Visibility.Hidden, Binding.DoNothing }, visibility);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Input_Is_Visible__First_Value_Second_Is_Hidden_Second_Is_DoNothing()
        {
            // Visible is returned unchanged too; in every case here the bool side gets
            // Binding.DoNothing, which leaves its source as it is.
            var visibility = Converter.ConvertBack(Visibility.Visible, null, null, null);

            CollectionAssert.AreEqual(new object[] { Visibility.Visible, Binding.DoNothing }, visibility);
        }
    }
}
