/*
 * Checks that MagnifierBehavior.ConvertHeightToDoubleWithBackwardCompatibility turns a stored
 * height into a double, whatever form the height takes. It accepts an int, a double, or a string
 * written by the current, invariant, de-DE or en-US culture. It falls back to 150 for text that is
 * not a number. Tests that use plain ToString() depend on the culture of the machine running them,
 * while the other tests fix the culture.
 */
using Torderel.DocumentViewer.Controls;

using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Integration.Test.Controls
{

  [TestClass]
  public class TestConvertHeightToBoubleWithBackwardCompatibility
  {
    [TestMethod]
    public void IntegerValue()
    {
      // An int has to be widened to a double; 12 must become 12D.
      Assert.AreEqual(12D, MagnifierBehavior.ConvertHeightToDoubleWithBackwardCompatibility(12));
    }

    [TestMethod]
    public void DoubleWithoutDecimalPointValue()
    {
      Assert.AreEqual(12D, MagnifierBehavior.ConvertHeightToDoubleWithBackwardCompatibility(12D));
    }

    [TestMethod]
    public void RealDoubleValue()
    {
      Assert.AreEqual(12.5D, MagnifierBehavior.ConvertHeightToDoubleWithBackwardCompatibility(12.5D));
    }

    [TestMethod]
    public void IntegerStringCurrentCultureValue()
    {
      Assert.AreEqual(12D, MagnifierBehavior.ConvertHeightToDoubleWithBackwardCompatibility(12.ToString()));
    }

    [TestMethod]
    public void IntegerStringInvariantCurrentCultureValue()
    {
      Assert.AreEqual(12D, MagnifierBehavior.ConvertHeightToDoubleWithBackwardCompatibility(((int)12).ToString(System.Globalization.CultureInfo.InvariantCulture)));
    }

    [TestMethod]
    public void IntegerStringDeCurrentCultureValue()
    {
      // A whole number prints as "12" in every one of these cultures, so this case only checks
      // that the de-DE path accepts a string with no separator.
      Assert.AreEqual(12D, MagnifierBehavior.ConvertHeightToDoubleWithBackwardCompatibility(((int)12).ToString(System.Globalization.CultureInfo.GetCultureInfo("de-DE"))));
    }

    [TestMethod]
    public void IntegerStringUsCurrentCultureValue()
    {
      Assert.AreEqual(12D, MagnifierBehavior.ConvertHeightToDoubleWithBackwardCompatibility(((int)12).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-US"))));
    }

    [TestMethod]
    public void DoubleWithoutDecimalPointStringCurrentCultureValue()
    {
      Assert.AreEqual(12D, MagnifierBehavior.ConvertHeightToDoubleWithBackwardCompatibility(((double)12D).ToString()));
    }

    [TestMethod]
    public void DoubleWithoutDecimalPointStringInvariantCurrentCultureValue()
    {
      Assert.AreEqual(12D, MagnifierBehavior.ConvertHeightToDoubleWithBackwardCompatibility(((double)12D).ToString(System.Globalization.CultureInfo.InvariantCulture)));
    }

    [TestMethod]
    public void DoubleWithoutDecimalPointStringDeCurrentCultureValue()
    {
      Assert.AreEqual(12D, MagnifierBehavior.ConvertHeightToDoubleWithBackwardCompatibility(((double)12D).ToString(System.Globalization.CultureInfo.GetCultureInfo("de-DE"))));
    }

    [TestMethod]
    public void DoubleWithoutDecimalPointStringUsCurrentCultureValue()
    {
      Assert.AreEqual(12D, MagnifierBehavior.ConvertHeightToDoubleWithBackwardCompatibility(((double)12D).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-US"))));
    }

    [TestMethod]
    public void RealDoubleStringCurrentCultureValue()
    {
      Assert.AreEqual(12.5D, MagnifierBehavior.ConvertHeightToDoubleWithBackwardCompatibility(12.5.ToString()));
    }

    [TestMethod]
    public void RealDoubleStringInvariantCurrentCultureValue()
    {
      Assert.AreEqual(12.5D, MagnifierBehavior.ConvertHeightToDoubleWithBackwardCompatibility(((double)12.5).ToString(System.Globalization.CultureInfo.InvariantCulture)));
    }

    [TestMethod]
    public void RealDoubleStringDeCurrentCultureValue()
    {
      // In de-DE, 12.5 prints as "12,5", and the assertion requires the comma to be read as the
      // decimal separator. Under a culture that uses the comma to group thousands, the string
      // would otherwise read as 125.
      Assert.AreEqual(12.5D, MagnifierBehavior.ConvertHeightToDoubleWithBackwardCompatibility(((double)12.5).ToString(System.Globalization.CultureInfo.GetCultureInfo("de-DE"))));
    }

    [TestMethod]
    public void RealDoubleStringUsCurrentCultureValue()
    {
      Assert.AreEqual(12.5D, MagnifierBehavior.ConvertHeightToDoubleWithBackwardCompatibility(((double)12.5).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-US"))));
    }

    [TestMethod]
    public void BigRealDoubleStringDeCurrentCultureValue()
    {
      // The default format adds no group separators, so the string is "1222222,5". This case
      // checks that a long integer part with a comma decimal still gives 1222222.5.
      Assert.AreEqual(1222222.5D, MagnifierBehavior.ConvertHeightToDoubleWithBackwardCompatibility(((double)1222222.5).ToString(System.Globalization.CultureInfo.GetCultureInfo("de-DE"))));
    }

    [TestMethod]
    public void BigRealDoubleStringUsCurrentCultureValue()
    {
      // In en-US the string is "1222222.5", so the dot must also work as the decimal separator
      // even if the current culture is de-DE.
      Assert.AreEqual(1222222.5D, MagnifierBehavior.ConvertHeightToDoubleWithBackwardCompatibility(((double)1222222.5).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-US"))));
    }

    [TestMethod]
    public void BigealDoubleStringInvariantCurrentCultureValue()
    {
      Assert.AreEqual(1222222.5D, MagnifierBehavior.ConvertHeightToDoubleWithBackwardCompatibility(((double)1222222.5D).ToString(System.Globalization.CultureInfo.InvariantCulture)));
    }

    [TestMethod]
    public void NonDouble()
    {
      // The text starts with digits but is not a whole number, so the result is the fallback 150
      // and not a partial value such as 234.
      Assert.AreEqual(150D, MagnifierBehavior.ConvertHeightToDoubleWithBackwardCompatibility("234dsfsd"));
    }
  }
}
