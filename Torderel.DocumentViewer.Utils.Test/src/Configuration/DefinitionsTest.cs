/*
 * Checks the option table that Definitions.Init() returns. Each test looks up one
 * ConfigurationOptionKeys entry, checks whether it has sub-definitions, and passes CreateValue
 * null, empty, valid and out-of-range text to fix the typed value it must return. Plain options
 * must give their default whenever text is missing, unknown or outside the accepted range, and
 * never clamp it. The three GdPicture presets first go through GdPictureOptimizationOptions, which
 * walks every sub-definition and hands it to the integer, boolean or opacity checker for its key;
 * then each preset's default collection is checked pair by pair. The class holds no fields, and
 * every test works only on its own local lookup.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Utils.Configuration;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using EmailSendMethodValue = Torderel.DocumentViewer.Utils.Configuration.EmailSendMethod;

namespace Torderel.DocumentViewer.Utils.Test.Configuration
{
    /// <summary>
    ///     Contains test methods for the <see cref="Definitions" />.
    /// </summary>
    [TestClass]
    public class DefinitionsTest
    {
        /// <summary>
        ///     Tests the email send method.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void EmailSendMethod()
        {
            var optionDefinition = Definitions.Init()[ConfigurationOptionKeys.EmailSendMethod];
            // A plain option has no SubDefinitions; in this class only the GdPicture presets carry
            // them.
            Assert.IsNull(optionDefinition.SubDefinitions);
            // EmailSendMethodValue is the alias for the configuration enum, because inside this
            // class the simple name EmailSendMethod resolves to the test method. Null and empty
            // text both give the default Eml.
            Assert.AreEqual(EmailSendMethodValue.Eml, optionDefinition.CreateValue(null));
            Assert.AreEqual(EmailSendMethodValue.Eml, optionDefinition.CreateValue(""));
            // Lowercase "eml" maps to the member Eml, so the text match ignores case at least for
            // these names.
            Assert.AreEqual(EmailSendMethodValue.Eml, optionDefinition.CreateValue("eml"));
            // "mapi" is the only input here that yields a value other than the default.
            Assert.AreEqual(EmailSendMethodValue.Mapi, optionDefinition.CreateValue("mapi"));
        }

        /// <summary>
        ///     Tests the conversion format.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void ConversionFormat()
        {
            var optionDefinition = Definitions.Init()[ConfigurationOptionKeys.ConversionFormat];
            Assert.IsNull(optionDefinition.SubDefinitions);
            // Missing text gives Jpeg, the default for this option.
            Assert.AreEqual(FileType.Jpeg, optionDefinition.CreateValue(null));
            Assert.AreEqual(FileType.Jpeg, optionDefinition.CreateValue(""));
            Assert.AreEqual(FileType.Jpeg, optionDefinition.CreateValue("jpeg"));
            // Png is one of the two file types this option accepts.
            Assert.AreEqual(FileType.Png, optionDefinition.CreateValue("png"));
            // "bmp" is a real image format but is not accepted here, so it falls back to Jpeg.
            // Unknown text gives the default and no exception.
            Assert.AreEqual(FileType.Jpeg, optionDefinition.CreateValue("bmp"));
        }

        /// <summary>
        ///     Tests the PDF conversion format.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void PdfConversionFormat()
        {
            var optionDefinition = Definitions.Init()[ConfigurationOptionKeys.PdfConversionFormat];
            Assert.IsNull(optionDefinition.SubDefinitions);
            Assert.AreEqual(FileType.Jpeg, optionDefinition.CreateValue(null));
            Assert.AreEqual(FileType.Jpeg, optionDefinition.CreateValue(""));
            Assert.AreEqual(FileType.Jpeg, optionDefinition.CreateValue("jpeg"));
            // This option accepts Xps where the plain conversion format accepts Png, so the two
            // options allow different sets of FileType values.
            Assert.AreEqual(FileType.Xps, optionDefinition.CreateValue("xps"));
            // As with ConversionFormat, a format outside the accepted set gives the Jpeg default.
            Assert.AreEqual(FileType.Jpeg, optionDefinition.CreateValue("bmp"));
        }

        /// <summary>
        ///     Tests the JPEG quality.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void JpegQuality()
        {
            var optionDefinition = Definitions.Init()[ConfigurationOptionKeys.JpegQuality];
            Assert.IsNull(optionDefinition.SubDefinitions);
            // Values inside the accepted range come back as the same integer.
            Assert.AreEqual(75, optionDefinition.CreateValue("75"));
            Assert.AreEqual(100, optionDefinition.CreateValue("100"));
            // 10 is accepted, while 9 (checked below) is not, so 10 is the lower bound.
            Assert.AreEqual(10, optionDefinition.CreateValue("10"));
            // Null and empty text give the default 90.
            Assert.AreEqual(90, optionDefinition.CreateValue(null));
            Assert.AreEqual(90, optionDefinition.CreateValue(""));
            // 101 gives 90 and not 100, so a value out of range is replaced by the default and not
            // clamped to the nearest bound.
            Assert.AreEqual(90, optionDefinition.CreateValue("101"));
            Assert.AreEqual(90, optionDefinition.CreateValue("9"));
        }

        /// <summary>
        ///     Tests the GdPicture light optimization sub definitions.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void GdPictureLightOptimization()
        {
            OptionDefinition optimizationDefinition =
                Definitions.Init()[ConfigurationOptionKeys.GdPictureOptimizationLight];
            // The shared checks run first, so every sub-definition of this preset is tested before
            // its default value.
            GdPictureOptimizationOptions(optimizationDefinition);

            // CreateValue(null) on a preset gives the preset's own collection of sub-option
            // values.
            var defaultValue = optimizationDefinition.CreateValue(null);
            Assert.IsInstanceOfType(optimizationDefinition.CreateValue(null), typeof(ReadOnlyCollection<KeyValuePair<ConfigurationSubOptionKeys, Object>>));
            // The result is cast to an enumerable of pairs and copied to a list so that pairs can
            // be found by key. First throws if a key is absent, so a missing pair ends the test
            // with an exception.
            var actualList = ((IEnumerable<KeyValuePair<ConfigurationSubOptionKeys, Object>>)defaultValue).ToList();
            // The light preset holds exactly three pairs: border removal only on black and white,
            // opacity and deskew.
            Assert.AreEqual(actualList.Count(), 3);
            Assert.AreEqual(true, actualList.First(pair => (pair.Key == ConfigurationSubOptionKeys.GdPcitctureBorderRemovalOnlyOnBlackAndWhite)).Value);
            // 0.7 matches the default that SecondImageOverlayOpacity expects from the Opacity
            // sub-definition for null text.
            Assert.AreEqual(0.7, actualList.First(pair => (pair.Key == ConfigurationSubOptionKeys.Opacity)).Value);
            Assert.AreEqual(true, actualList.First(pair => (pair.Key == ConfigurationSubOptionKeys.GdPcictureDeskew)).Value);
        }

        /// <summary>
        ///     Tests the GdPicture strong optimization sub definitions.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void GdPictureStrongOptimization()
        {
            OptionDefinition optimizationDefinition =
                Definitions.Init()[ConfigurationOptionKeys.GdPictureOptimizationStrong];
            GdPictureOptimizationOptions(optimizationDefinition);

            var defaultValue = optimizationDefinition.CreateValue(null);
            Assert.IsInstanceOfType(optimizationDefinition.CreateValue(null), typeof(ReadOnlyCollection<KeyValuePair<ConfigurationSubOptionKeys, Object>>));
            var actualList = ((IEnumerable<KeyValuePair<ConfigurationSubOptionKeys, Object>>)defaultValue).ToList();
            // Strong holds the same three pairs as light plus GdPictureRemoveLines, for four in
            // total.
            Assert.AreEqual(actualList.Count(), 4);
            // 20 is not the 0 that an integer sub-definition gives for null text, so this default
            // carries a value specific to the preset.
            Assert.AreEqual(20, actualList.First(pair => (pair.Key == ConfigurationSubOptionKeys.GdPictureRemoveLines)).Value);
            Assert.AreEqual(true, actualList.First(pair => (pair.Key == ConfigurationSubOptionKeys.GdPcitctureBorderRemovalOnlyOnBlackAndWhite)).Value);
            Assert.AreEqual(0.7, actualList.First(pair => (pair.Key == ConfigurationSubOptionKeys.Opacity)).Value);
            Assert.AreEqual(true, actualList.First(pair => (pair.Key == ConfigurationSubOptionKeys.GdPcictureDeskew)).Value);
        }

        /// <summary>
        ///     Tests the GdPicture no optimization sub definitions.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void GdPictureNoOptimization()
        {
            OptionDefinition optimizationDefinition =
                Definitions.Init()[ConfigurationOptionKeys.GdPictureOptimizationNo];
            GdPictureOptimizationOptions(optimizationDefinition);

            var defaultValue = optimizationDefinition.CreateValue(null);
            Assert.IsInstanceOfType(optimizationDefinition.CreateValue(null), typeof(ReadOnlyCollection<KeyValuePair<ConfigurationSubOptionKeys, Object>>));
            // The no-optimization preset still returns a collection, an empty one and not null, so
            // callers can enumerate it without a null check.
            Assert.AreEqual(((IEnumerable<KeyValuePair<ConfigurationSubOptionKeys, Object>>)defaultValue).Count(), 0);
        }

        /// <summary>
        ///     Tests the DPI resolution level coarse.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void DpiAufloesungsstufeGrob()
        {
            var optionDefinition = Definitions.Init()[ConfigurationOptionKeys.DpiAufloesungsstufeGrob];
            Assert.IsNull(optionDefinition.SubDefinitions);
            // Values from 72 through 300 come back unchanged.
            Assert.AreEqual(75, optionDefinition.CreateValue("75"));
            Assert.AreEqual(100, optionDefinition.CreateValue("100"));
            Assert.AreEqual(300, optionDefinition.CreateValue("300"));
            Assert.AreEqual(72, optionDefinition.CreateValue("72"));
            // Null and empty text give 72, the default for this level.
            Assert.AreEqual(72, optionDefinition.CreateValue(null));
            Assert.AreEqual(72, optionDefinition.CreateValue(""));
            // 301 and 71 lie just outside 72 to 300, so both give the default 72.
            Assert.AreEqual(72, optionDefinition.CreateValue("301"));
            Assert.AreEqual(72, optionDefinition.CreateValue("71"));
        }

        /// <summary>
        ///     Tests the DPI resolution level medium.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void DpiAufloesungsstufeMittel()
        {
            // This level has the same accepted range as DpiAufloesungsstufeGrob; only its default
            // differs.
            var optionDefinition = Definitions.Init()[ConfigurationOptionKeys.DpiAufloesungsstufeMittel];
            Assert.IsNull(optionDefinition.SubDefinitions);
            Assert.AreEqual(75, optionDefinition.CreateValue("75"));
            Assert.AreEqual(100, optionDefinition.CreateValue("100"));
            Assert.AreEqual(300, optionDefinition.CreateValue("300"));
            Assert.AreEqual(72, optionDefinition.CreateValue("72"));
            // Missing or out-of-range text gives 96 here.
            Assert.AreEqual(96, optionDefinition.CreateValue(null));
            Assert.AreEqual(96, optionDefinition.CreateValue(""));
            Assert.AreEqual(96, optionDefinition.CreateValue("301"));
            Assert.AreEqual(96, optionDefinition.CreateValue("71"));
        }

        /// <summary>
        ///     Tests the DPI resolution level fine.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void DpiAufloesungsstufeFein()
        {
            // This level also accepts 72 to 300.
            var optionDefinition = Definitions.Init()[ConfigurationOptionKeys.DpiAufloesungsstufeFein];
            Assert.IsNull(optionDefinition.SubDefinitions);
            Assert.AreEqual(75, optionDefinition.CreateValue("75"));
            Assert.AreEqual(100, optionDefinition.CreateValue("100"));
            Assert.AreEqual(300, optionDefinition.CreateValue("300"));
            Assert.AreEqual(72, optionDefinition.CreateValue("72"));
            // Missing or out-of-range text gives 200 for this level.
            Assert.AreEqual(200, optionDefinition.CreateValue(null));
            Assert.AreEqual(200, optionDefinition.CreateValue(""));
            Assert.AreEqual(200, optionDefinition.CreateValue("301"));
            Assert.AreEqual(200, optionDefinition.CreateValue("71"));
        }

        /// <summary>
        /// Tests the generic options.
        /// </summary>
        /// <param name="optionDefinition">The option definition to be tested.</param>
        private static void GdPictureOptimizationOptions(OptionDefinition optionDefinition)
        {
            // A preset must have SubDefinitions; the loop below depends on this.
            Assert.IsNotNull(optionDefinition.SubDefinitions);
            Assert.IsInstanceOfType(optionDefinition.CreateValue(null),
                typeof(IEnumerable<KeyValuePair<ConfigurationSubOptionKeys, Object>>));
            Assert.IsInstanceOfType(optionDefinition.CreateValue(""),
                typeof(IEnumerable<KeyValuePair<ConfigurationSubOptionKeys, Object>>));
            // Even arbitrary text gives a collection, so the text given to a preset does not
            // select its value type.
            Assert.IsInstanceOfType(optionDefinition.CreateValue("something"),
                typeof(IEnumerable<KeyValuePair<ConfigurationSubOptionKeys, Object>>));
            // The concrete type is ReadOnlyCollection, so callers receive the preset values as a
            // collection they cannot modify.
            Assert.IsInstanceOfType(optionDefinition.CreateValue("something"),
                typeof(ReadOnlyCollection<KeyValuePair<ConfigurationSubOptionKeys, Object>>));

            // Only the keys this preset defines are visited, so a key that the preset lacks skips
            // its checker.
            foreach (var subKey in optionDefinition.SubDefinitions.Keys)
            {
                switch (subKey)
                {
                    // These four keys are integer sub-options and are checked against the range
                    // -100 to 100 with default 0.
                    case ConfigurationSubOptionKeys.GdPictureRemoveLines:
                        GdPictureOptimizationInt(optionDefinition.SubDefinitions[ConfigurationSubOptionKeys.GdPictureRemoveLines]);
                        break;
                    case ConfigurationSubOptionKeys.GdPictureAutoRemovePunchHoles:
                        GdPictureOptimizationInt(optionDefinition.SubDefinitions[ConfigurationSubOptionKeys.GdPictureAutoRemovePunchHoles]);
                        break;
                    case ConfigurationSubOptionKeys.GdPictureAutoFilter:
                        GdPictureOptimizationInt(optionDefinition.SubDefinitions[ConfigurationSubOptionKeys.GdPictureAutoFilter]);
                        break;
                    case ConfigurationSubOptionKeys.GdPictureCopyEveryPageInBitmap:
                        GdPictureOptimizationInt(optionDefinition.SubDefinitions[ConfigurationSubOptionKeys.GdPictureCopyEveryPageInBitmap]);
                        break;
                    // These keys are checked as boolean sub-options: case is ignored and missing
                    // text gives false.
                    case ConfigurationSubOptionKeys.GdPcictureDeskew:
                        GdPictureOptimizationBool(optionDefinition.SubDefinitions[ConfigurationSubOptionKeys.GdPcictureDeskew]);
                        break;
                    case ConfigurationSubOptionKeys.GdPcictureDeskewUseSecondPage:
                        GdPictureOptimizationBool(optionDefinition.SubDefinitions[ConfigurationSubOptionKeys.GdPcictureDeskewUseSecondPage]);
                        break;
                    case ConfigurationSubOptionKeys.GdPcictureDeskewCutExcessiveBorders:
                        GdPictureOptimizationBool(optionDefinition.SubDefinitions[ConfigurationSubOptionKeys.GdPcictureDeskewCutExcessiveBorders]);
                        break;
                    case ConfigurationSubOptionKeys.GdPcictureBorderRemoval:
                        GdPictureOptimizationBool(optionDefinition.SubDefinitions[ConfigurationSubOptionKeys.GdPcictureBorderRemoval]);
                        break;
                    case ConfigurationSubOptionKeys.GdPcictureBorderRemovalMaximumSkew:
                        GdPictureOptimizationBool(optionDefinition.SubDefinitions[ConfigurationSubOptionKeys.GdPcictureBorderRemovalMaximumSkew]);
                        break;
                    case ConfigurationSubOptionKeys.GdPcitctureBorderRemovalOnlyOnBlackAndWhite:
                        GdPictureOptimizationBool(optionDefinition.SubDefinitions[ConfigurationSubOptionKeys.GdPcitctureBorderRemovalOnlyOnBlackAndWhite]);
                        break;
                    // Opacity is the only fractional sub-option and has its own checker with range
                    // 0 to 1.
                    case ConfigurationSubOptionKeys.Opacity:
                        SecondImageOverlayOpacity(optionDefinition.SubDefinitions[ConfigurationSubOptionKeys.Opacity]);
                        break;
                    // Any key without a case fails the test, so a new sub-option key must get a
                    // case here before a preset can use it.
                    default:
                        Assert.Fail("Wrong option definition key: " + subKey.ToString());
                        break;
                }
            }
        }

        /// <summary>
        /// Tests a GdPicture integer option.
        /// </summary>
        /// <param name="optionDefinition">The option definition to be tested.</param>
        private static void GdPictureOptimizationInt(OptionDefinition optionDefinition)
        {
            // Integer sub-options are leaves and have no SubDefinitions of their own.
            Assert.IsNull(optionDefinition.SubDefinitions);
            Assert.AreEqual(75, optionDefinition.CreateValue("75"));
            Assert.AreEqual(100, optionDefinition.CreateValue("100"));
            // Negative values are accepted down to -100.
            Assert.AreEqual(-100, optionDefinition.CreateValue("-100"));
            // Null and empty text give 0.
            Assert.AreEqual(0, optionDefinition.CreateValue(null));
            Assert.AreEqual(0, optionDefinition.CreateValue(""));
            // 101 and -101 lie just outside -100 to 100, so both give 0 and are not clamped to
            // ±100.
            Assert.AreEqual(0, optionDefinition.CreateValue("101"));
            Assert.AreEqual(0, optionDefinition.CreateValue("-101"));
        }

        /// <summary>
        /// Tests a GdPicture boolean option.
        /// </summary>
        /// <param name="optionDefinition">The option definition to be tested.</param>
        private static void GdPictureOptimizationBool(OptionDefinition optionDefinition)
        {
            Assert.IsNull(optionDefinition.SubDefinitions);
            Assert.AreEqual(true, optionDefinition.CreateValue("true"));
            // Mixed-case "TruE" and "faLse" parse the same as lowercase, so the boolean parse
            // ignores case.
            Assert.AreEqual(true, optionDefinition.CreateValue("TruE"));
            Assert.AreEqual(false, optionDefinition.CreateValue("false"));
            Assert.AreEqual(false, optionDefinition.CreateValue("faLse"));
            // Missing text gives false and does not throw.
            Assert.AreEqual(false, optionDefinition.CreateValue(null));
            Assert.AreEqual(false, optionDefinition.CreateValue(""));
        }

        /// <summary>
        /// Tests the second image overlay opacity option.
        /// </summary>
        /// <param name="optionDefinition">The option definition to be tested.</param>
        private static void SecondImageOverlayOpacity(OptionDefinition optionDefinition)
        {
            Assert.IsNull(optionDefinition.SubDefinitions);
            // The text "0,5" must read as 0.5, so a comma works as the decimal separator.
            Assert.AreEqual(0.5, optionDefinition.CreateValue("0,5"));
            // Whole numbers are accepted too, and 0 and 1 are the inclusive bounds.
            Assert.AreEqual(1.0, optionDefinition.CreateValue("1"));
            Assert.AreEqual(0.0, optionDefinition.CreateValue("0"));
            // Null and empty text give 0.7.
            Assert.AreEqual(0.7, optionDefinition.CreateValue(null));
            Assert.AreEqual(0.7, optionDefinition.CreateValue(""));
            // -0,1 and 1,1 lie just outside 0 to 1, so both give the default 0.7 and are not
            // clamped.
            Assert.AreEqual(0.7, optionDefinition.CreateValue("-0,1"));
            Assert.AreEqual(0.7, optionDefinition.CreateValue("1,1"));
        }
    }
}
