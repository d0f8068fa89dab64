/*
 * Tests a boolean expression converter that combines bool values with comma-separated And/Or
 * operators given as the parameter and returns a Visibility. A subclass fixes the outcomes to
 * Visible for a true expression and Collapsed for a false or erroneous one, and exposes Convert
 * for direct calls. Each test calls InvokeConvert, which stores the result in a field, and then
 * VerifyThatReturnValueIs reads it, so the two must run in that order. Invalid input either yields
 * Collapsed or throws ArgumentException; the other groups cover parsing, single operators and
 * two-operator chains.
 */
namespace Torderel.DocumentViewer.Controls.Test
{
    using System.Collections.Generic;
    using System.Windows;
    using Controls.Converters;
    using Microsoft.VisualStudio.TestTools.UnitTesting;

    /// <summary>
    /// Sets the three results the base converter picks from; since error and false both give
    /// Collapsed, a Collapsed result cannot tell those two cases apart.
    /// </summary>
    public class TestingBooleanExpressionConverterTest : BooleanExpressionConverter<Visibility>
    {
        public TestingBooleanExpressionConverterTest()
        {
            OnErrorReturnValue = Visibility.Collapsed;
            FalsyExpressionReturnValue = Visibility.Collapsed;
            TrulyExpressionReturnValue = Visibility.Visible;
        }

        /// <summary>
        /// Hides the inherited Convert with new so tests can call it on this type; it only forwards
        /// to the base.
        /// </summary>
        public new object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return base.Convert(values, targetType, parameter, culture);
        }
    }

    [TestClass]
    public class BooleanExpressionConverterTest
    {
        /// <summary>
        /// Written by InvokeConvert and read by VerifyThatReturnValueIs; holds the result of the
        /// last call in the current test.
        /// </summary>
        private Visibility _returnedValue;

        private void InvokeConvert(object[] values, object parameter)
        {
            var converter = new TestingBooleanExpressionConverterTest();
            // The cast throws InvalidCastException if the converter returns something other than a
            // Visibility, so a wrong return type fails here rather than in the assert.
            _returnedValue = (Visibility) converter.Convert(values, typeof(bool), parameter, null);
        }

        private void VerifyThatReturnValueIs(Visibility expectedVisibility)
        {
            Assert.AreEqual(expectedVisibility, _returnedValue);
        }


        #region Test given invalid data

        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_Values_Is_Null___Then_ReturnValue_Is_Collapsed()
        {
            // A null values array takes the error path and gives Collapsed, not an exception.
            InvokeConvert(null, null);
            VerifyThatReturnValueIs(Visibility.Collapsed);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_Values_Is_Empty___Then_ReturnValue_Is_Collapsed()
        {
            // Turning an empty list into an array gives a zero-length values array, unlike the
            // null case above.
            InvokeConvert(new List<object>().ToArray(), null);
            VerifyThatReturnValueIs(Visibility.Collapsed);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_Less_Than_Two_Values___Then_ReturnValue_Is_Collapsed()
        {
            // One value with one operator still gives Collapsed instead of an exception, unlike
            // the operator count mismatches further down.
            InvokeConvert(new object[] {true}, "And");
            VerifyThatReturnValueIs(Visibility.Collapsed);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_Parameter_Is_Null___Then_ReturnValue_Is_Collapsed()
        {
            // Two valid values with no operator string still give Collapsed rather than throwing.
            InvokeConvert(new object[] {true, true}, null);
            VerifyThatReturnValueIs(Visibility.Collapsed);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_Parameter_Is_Not_A_String___Then_ReturnValue_Is_Collapsed()
        {
            // A parameter that is not a string, such as an int, is not parsed and gives Collapsed.
            InvokeConvert(new object[] {true, true}, 42);
            VerifyThatReturnValueIs(Visibility.Collapsed);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_Parameter_Is_Empty_String___Then_ReturnValue_Is_Collapsed()
        {
            InvokeConvert(new object[] {true, true}, string.Empty);
            VerifyThatReturnValueIs(Visibility.Collapsed);
        }

        [ExpectedException(typeof(System.ArgumentException))]
        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_Operators_Not_Separated_By_Comma___Then_ArgumentException_Is_Thrown()
        {
            // Without a comma the whole string is one operator token, which is neither And nor Or
            // and does not fit three values, so an ArgumentException is expected.
            InvokeConvert(new object[] {true, false, false}, "And;Or");
        }

        [ExpectedException(typeof(System.ArgumentException))]
        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_Invalid_Operator_String____Then_ArgumentException_Is_Thrown()
        {
            // An unknown operator name throws ArgumentException, while a missing or empty
            // parameter above only gives Collapsed.
            InvokeConvert(new object[] {true, true}, "FOO");
        }

        [ExpectedException(typeof(System.ArgumentException))]
        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_2_Values_2_Operators___Then_ArgumentException_Is_Thrown()
        {
            // Two values take exactly one operator; a second operator makes the count wrong and
            // must throw rather than fall back to Collapsed.
            InvokeConvert(new object[] {true, true}, "And,Or");
        }

        #endregion


        #region Test whitespace and capitalization in the parameter

        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_Whitespaces_Between_Operators___Then_ReturnValue_Is_Set_Correctly()
        {
            // Tokens are expected to be trimmed: with true, false, true, Or gives true and And
            // true keeps it true, so the result is Visible.
            InvokeConvert(new object[] {true, false, true}, " Or    , And ");
            VerifyThatReturnValueIs(Visibility.Visible);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_Operators_In_Arbitrarily_Capitalization___Then_ReturnValue_Is_Set_Correctly()
        {
            // Operator names are matched ignoring case: true AnD true is true, and OR false keeps
            // it true.
            InvokeConvert(new object[] {true, true, false}, "AnD,OR");
            VerifyThatReturnValueIs(Visibility.Visible);
        }

        #endregion


        #region Test Or-Combination

        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_False_Or_False___Then_ReturnValue_Is_Collapsed()
        {
            InvokeConvert(new object[] {false, false}, "Or");
            VerifyThatReturnValueIs(Visibility.Collapsed);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_False_Or_True___Then_ReturnValue_Is_Visible()
        {
            InvokeConvert(new object[] {false, true}, "Or");
            VerifyThatReturnValueIs(Visibility.Visible);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_True_Or_False___Then_ReturnValue_Is_Visible()
        {
            InvokeConvert(new object[] {true, false}, "Or");
            VerifyThatReturnValueIs(Visibility.Visible);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_True_Or_True___Then_ReturnValue_Is_Visible()
        {
            InvokeConvert(new object[] {true, true}, "Or");
            VerifyThatReturnValueIs(Visibility.Visible);
        }

        #endregion


        #region Test And-Combination

        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_False_And_False___Then_ReturnValue_Is_Collapsed()
        {
            InvokeConvert(new object[] {false, false}, "And");
            VerifyThatReturnValueIs(Visibility.Collapsed);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_False_And_True___Then_ReturnValue_Is_Collapsed()
        {
            InvokeConvert(new object[] {false, true}, "And");
            VerifyThatReturnValueIs(Visibility.Collapsed);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_True_And_False___Then_ReturnValue_Is_Collapsed()
        {
            InvokeConvert(new object[] {true, false}, "And");
            VerifyThatReturnValueIs(Visibility.Collapsed);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_True_And_True___Then_ReturnValue_Is_Visible()
        {
            InvokeConvert(new object[] {true, true}, "And");
            VerifyThatReturnValueIs(Visibility.Visible);
        }

        #endregion


        #region Test Combination of And/Or-Combinations

        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_False_And_False_Or_False___Then_ReturnValue_Is_Collapsed()
        {
            InvokeConvert(new object[] {false, false, false}, "And,Or");
            VerifyThatReturnValueIs(Visibility.Collapsed);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_True_And_False_Or_False___Then_ReturnValue_Is_Collapsed()
        {
            // Read left to right, true And false is false, and Or false keeps it false, so the
            // result is Collapsed.
            InvokeConvert(new object[] {true, false, false}, "And,Or");
            VerifyThatReturnValueIs(Visibility.Collapsed);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_False_And_True_Or_False___Then_ReturnValue_Is_Collapsed()
        {
            InvokeConvert(new object[] {false, true, false}, "And,Or");
            VerifyThatReturnValueIs(Visibility.Collapsed);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_True_And_True_Or_False___Then_ReturnValue_Is_Visible()
        {
            InvokeConvert(new object[] {true, true, false}, "And,Or");
            VerifyThatReturnValueIs(Visibility.Visible);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_False_And_False_Or_True___Then_ReturnValue_Is_Visible()
        {
            // False And false is false, but Or true makes the whole expression true, so the last
            // value alone gives Visible.
            InvokeConvert(new object[] {false, false, true}, "And,Or");
            VerifyThatReturnValueIs(Visibility.Visible);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void Convert___Given_True_And_True_Or_True___Then_ReturnValue_Is_Visible()
        {
            InvokeConvert(new object[] {true, true, true}, "And,Or");
            VerifyThatReturnValueIs(Visibility.Visible);
        }

        #endregion
    }
}
