/*
 * Checks how ReadOptions lays values from an XML container over the defaults that GetDefaults
 * builds from the same definitions. Each test builds a one-entry definition map for
 * Conversion_Format and derives the defaults from it. It then passes ReadOptions a factory that
 * either throws or returns a fresh element tree, and compares the result with the expected
 * dictionary entry by entry. Because the container comes from a delegate, loading happens inside
 * ReadOptions, so the first test can make loading fail there.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Torderel.DocumentViewer.TestFramework;
using Category = Torderel.DocumentViewer.TestFramework.DmsTestCategories;
using Torderel.DocumentViewer.Utils.Configuration;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Moq;

namespace Torderel.DocumentViewer.Utils.Test.Configuration
{
    [TestClass]
    public class OptionDefinitionsExtensionsTest
    {
        [TestMethod]
        [TestCategory(Category.GatedCheckin)]
        public void ReadOptions__When_XContainerFactory_Throws_FileNotFoundException__DefaultOptions_Are_Returned()
        {
            //Arrange
            object defaultValue = new object();
            // The converter ignores its text input and always returns defaultValue, so whatever
            // GetDefaults passes it, the default entry is that exact object, and the comparison
            // below succeeds only for that same reference.
            Dictionary<ConfigurationOptionKeys, OptionDefinition> definitions = new Dictionary<ConfigurationOptionKeys, OptionDefinition>
            {
                {ConfigurationOptionKeys.Conversion_Format,new OptionDefinition(s => defaultValue) }
            };
            // Only this one default entry may come back: ReadOptions must handle the thrown
            // FileNotFoundException itself and leave the defaults unchanged, or the test fails
            // with the exception.
            Dictionary<ConfigurationOptionKeys, object> expected = new Dictionary<ConfigurationOptionKeys, object>
            {
                {ConfigurationOptionKeys.Conversion_Format,defaultValue}
            };

            //Act
            IDictionary<ConfigurationOptionKeys, object> result = definitions.GetDefaults()
                .ReadOptions(definitions, () => { throw new FileNotFoundException(); });

            //Assert
            CollectionAssert.AreEqual(expected, result.ToList());
        }

        [TestMethod]
        [TestCategory(Category.GatedCheckin)]
        public void ReadOptions__When_XContainer_Contains_Definition__Correct_Option_Is_Returned()
        {
            //Arrange
            Dictionary<ConfigurationOptionKeys, OptionDefinition> definitions = new Dictionary<ConfigurationOptionKeys, OptionDefinition>
            {
                {ConfigurationOptionKeys.Conversion_Format,new OptionDefinition(s => s) }
            };
            // With the identity converter the result equals the element's text, so "testValue"
            // shows that ReadOptions found the child named after the key and passed its content
            // on; the other children have no definition and must not add entries, since
            // CollectionAssert also compares counts.
            Dictionary<ConfigurationOptionKeys, object> expected = new Dictionary<ConfigurationOptionKeys, object>
            {
                {ConfigurationOptionKeys.Conversion_Format,"testValue"}
            };
            // Local function used as the container factory; it builds a new tree on every call, so
            // nothing carries over between calls.
            XContainer Root() => new XElement("Root",
                new XElement("Child1", 1),
                new XElement("Conversion_Format", "testValue"),
                new XElement("Child3", "testValue"),
                new XElement("Child4", 4),
                new XElement("Child5", 5),
                new XElement("Child6", 6));

            //Act
            IDictionary<ConfigurationOptionKeys, object> result = definitions.GetDefaults()
                .ReadOptions(definitions, Root);

            //Assert
            CollectionAssert.AreEqual(expected, result.ToList());
        }

        [TestMethod]
        [TestCategory(Category.GatedCheckin)]
        public void ReadOptions__When_XContainer_Contains_Two_Definitions__First_Option_Is_Returned()
        {
            //Arrange
            Dictionary<ConfigurationOptionKeys, OptionDefinition> definitions = new Dictionary<ConfigurationOptionKeys, OptionDefinition>
            {
                {ConfigurationOptionKeys.Conversion_Format,new OptionDefinition(s => s) }
            };
            // Two children match the key: the first holds "testValue" and the second holds 2. If
            // the later one won, the identity converter would yield "2", so expecting "testValue"
            // pins the first-match rule.
            Dictionary<ConfigurationOptionKeys, object> expected = new Dictionary<ConfigurationOptionKeys, object>
            {
                {ConfigurationOptionKeys.Conversion_Format,"testValue"}
            };
            XContainer Root() => new XElement("Root",
                new XElement("Child0", 0),
                new XElement("Conversion_Format", "testValue"),
                new XElement("Conversion_Format", 2),
                new XElement("Child3", 3),
                new XElement("Child4", 4),
                new XElement("Child5", 5),
                new XElement("Child6", 6));

            //Act
            IDictionary<ConfigurationOptionKeys, object> result = definitions.GetDefaults()
                .ReadOptions(definitions, Root);

            //Assert
            CollectionAssert.AreEqual(expected, result.ToList());
        }

        [TestMethod]
        [TestCategory(Category.GatedCheckin)]
        public void ReadOptions__When_XContainer_Not_Contains_Definition__Default_Option_Is_Returned()
        {
            //Arrange
            Dictionary<ConfigurationOptionKeys, OptionDefinition> definitions = new Dictionary<ConfigurationOptionKeys, OptionDefinition>
            {
                {ConfigurationOptionKeys.Conversion_Format,new OptionDefinition(s => "testValue") }
            };
            // No child is named Conversion_Format, and the repeated Child1 has no definition, so
            // the entry keeps its default; the converter returns "testValue" for any input, which
            // is why that is the expected value.
            Dictionary<ConfigurationOptionKeys, object> expected = new Dictionary<ConfigurationOptionKeys, object>
            {
                {ConfigurationOptionKeys.Conversion_Format,"testValue"}
            };
            XContainer Root() => new XElement("Root",
                new XElement("Child1", 1),
                new XElement("Child1", 2),
                new XElement("Child3", 3),
                new XElement("Child4", 4),
                new XElement("Child5", 5),
                new XElement("Child6", 6));

            //Act
            IDictionary<ConfigurationOptionKeys, object> result = definitions.GetDefaults()
                .ReadOptions(definitions, Root);

            //Assert
            CollectionAssert.AreEqual(expected, result.ToList());
        }
    }
}
