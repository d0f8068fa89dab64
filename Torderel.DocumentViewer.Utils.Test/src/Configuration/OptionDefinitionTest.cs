/*
 * Checks the two ways an OptionDefinition is built. With a converter alone, CreateValue hands its
 * text to the converter and returns the converter's result. With a dictionary of sub-option
 * definitions, with or without a converter, SubDefinitions exposes that dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using Torderel.DocumentViewer.TestFramework;
using Category = Torderel.DocumentViewer.TestFramework.DmsTestCategories;
using Torderel.DocumentViewer.Utils.Configuration;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Utils.Test.Configuration
{
    [TestClass]
    public class OptionDefinitionTest
    {
        [TestMethod]
        [TestCategory(Category.GatedCheckin)]
        public void CreateValue__When_CreateValue_Is_Called__Converter_Is_Called_Correctly()
        {
            //Act
            new OptionDefinition(s =>
            {
                //Assert
                Assert.AreEqual("test", s);
                // The returned object is never examined; this test only checks the argument that
                // CreateValue passes to the converter.
                return new object();
            })
            //Act
            .CreateValue("test");
        }

        [TestMethod]
        [TestCategory(Category.GatedCheckin)]
        public void CreateValue__When_CreateValue_Is_Called__Correct_Result_Is_Returned()
        {
            //Arrange
            object expectedValue = new object();

            //Act
            object result = new OptionDefinition(s => expectedValue)
                .CreateValue("test");

            //Assert
            Assert.AreEqual(expectedValue, result);
        }

        /// <summary>
        /// Built from a converter alone, the definition has no sub-options, so SubDefinitions is
        /// null rather than an empty dictionary.
        /// </summary>
        [TestMethod]
        [TestCategory(Category.GatedCheckin)]
        public void SubDefinitions__When_Created_Without_Sub_Definitions__SubDefinitions_Is_Null()
        {
            //Assert
            Assert.IsNull(
                //Act
                new OptionDefinition(s => new object())
                ?.SubDefinitions);
        }

        /// <summary>
        /// The dictionary-only constructor must expose the same entries. ToList turns the result
        /// into a collection so CollectionAssert can compare key and definition pairs, in order.
        /// </summary>
        [TestMethod]
        [TestCategory(Category.GatedCheckin)]
        public void SubDefinitions__When_Created_With_Sub_Definitions__SubDefinitions_Returns_Correct_Value()
        {
            //Arrange
            Dictionary<ConfigurationSubOptionKeys, OptionDefinition> orginal = new Dictionary<ConfigurationSubOptionKeys, OptionDefinition>
            {
               {ConfigurationSubOptionKeys.ShowPoints, new OptionDefinition(s => new object()) }
            };

            //Act
            IDictionary<ConfigurationSubOptionKeys, OptionDefinition> result = new OptionDefinition(orginal)
                .SubDefinitions;

            //Assert
            CollectionAssert.AreEqual(orginal, result.ToList());
        }

        /// <summary>
        /// When both sub-definitions and a converter are given, CreateValue still goes through the
        /// converter. The expected value is one empty read-only list, so AreEqual succeeds only if
        /// that same instance comes back.
        /// </summary>
        [TestMethod]
        [TestCategory(Category.GatedCheckin)]
        public void SubDefinitions__When_Created_With_Sub_Definitions__Converter_Returns_Correct_Default()
        {
            //Arrange
            IReadOnlyCollection<KeyValuePair<ConfigurationSubOptionKeys, object>> expected = new List<KeyValuePair<ConfigurationSubOptionKeys, object>>().AsReadOnly();

            //Act
            object result = new OptionDefinition(new Dictionary<ConfigurationSubOptionKeys, OptionDefinition>(), s => expected)
                .CreateValue("test");

            //Assert
            Assert.AreEqual(expected, result);

        }
    }
}
