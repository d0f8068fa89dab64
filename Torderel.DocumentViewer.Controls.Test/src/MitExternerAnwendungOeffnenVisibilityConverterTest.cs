/*
 * Checks a multi-value converter that turns two inputs into a Visibility: only two true bools give
 * Visible, while false, an empty string, null or DependencyProperty.UnsetValue in either slot
 * gives Collapsed. Each test goes through the static Convert helper, which creates a new converter
 * and passes a null target type, parameter and culture.
 */
namespace Torderel.DocumentViewer.Controls.Test
{
    using System;
    using System.Windows;
    using Controls.Converters;
    using Microsoft.VisualStudio.TestTools.UnitTesting;

    [TestClass]
    public class MitExternerAnwendungOeffnenVisibilityConverterTest
    {
        [TestMethod, TestCategory("GatedCheckin")]
        public void TestTrueFalse()
        {
            Assert.AreEqual(Visibility.Collapsed, Convert(new object[] { true, false }));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void TestFalseFalse()
        {
            Assert.AreEqual(Visibility.Collapsed, Convert(new object[] { false, false }));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void TestTrueTrue()
        {
            Assert.AreEqual(Visibility.Visible, Convert(new object[] { true, true }));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void TestFalseTrue()
        {
            Assert.AreEqual(Visibility.Collapsed, Convert(new object[] { false, true }));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void TestFalseEmpty()
        {
            // A second value that is not a bool, such as an empty string, gives Collapsed rather
            // than an exception.
            Assert.AreEqual(Visibility.Collapsed, Convert(new object[] { true, "" }));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void TestNulltrue()
        {
            Assert.AreEqual(Visibility.Collapsed, Convert(new object[] { null, true }));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void TestUnsetValueFalse()
        {
            // WPF passes UnsetValue while a binding has no value yet; it must give Collapsed, not
            // throw.
            Assert.AreEqual(Visibility.Collapsed, Convert(new object[] { DependencyProperty.UnsetValue, true }));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void TestFalseUnsetValue()
        {
            Assert.AreEqual(Visibility.Collapsed, Convert(new object[] { true, DependencyProperty.UnsetValue }));
        }

        /// <summary>
        /// Uses a fresh converter on each call, so the tests share no converter state.
        /// </summary>
        static object Convert(object[] data)
        {
            return new MitExternerAnwendungOeffnenVisibilityConverter().Convert(data, null, null, null);
        }
    }
}
