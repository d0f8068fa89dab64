/*
 * Checks TextBoxPageNumberValidator, which decides whether text typed into a page box is an
 * acceptable page number and remembers the last accepted one. The tests expect positive integers
 * without a leading zero that fit in an int to pass. Zero, negatives, letters, a leading zero and
 * values above Int32.MaxValue must fail. A separate check compares typed text against a total page
 * count. LastValidPageNumber starts as "1" and takes whatever is given to
 * UpdateLastValidPageNumberTo. A new validator is created in every test, so a stored page number
 * never carries over between them.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Controls.Test
{
    [TestClass]
    public class TextBoxPageNumberValidatorTest
    {
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void IsValidPageNumber__For_Input_1__ReturnsTrue()
        {
            var actual = new TextBoxPageNumberValidator().IsValidPageNumber("1");

            Assert.IsTrue(actual);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void IsValidPageNumber__For_Input_10__ReturnsTrue()
        {
            var actual = new TextBoxPageNumberValidator().IsValidPageNumber("10");

            Assert.IsTrue(actual);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void IsValidPageNumber__For_Input_123456789__ReturnsTrue()
        {
            // Nine digits still fit below Int32.MaxValue (2147483647), so this must be accepted.
            var actual = new TextBoxPageNumberValidator().IsValidPageNumber("123456789");

            Assert.IsTrue(actual);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void IsValidPageNumber__For_Input_0__ReturnsFalse()
        {
            var actual = new TextBoxPageNumberValidator().IsValidPageNumber("0");

            Assert.IsFalse(actual);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void IsValidPageNumber__For_Input_negative1__ReturnsFalse()
        {
            var actual = new TextBoxPageNumberValidator().IsValidPageNumber("-1");

            Assert.IsFalse(actual);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void IsValidPageNumber__For_Input_a__ReturnsFalse()
        {
            var actual = new TextBoxPageNumberValidator().IsValidPageNumber("a");

            Assert.IsFalse(actual);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void IsValidPageNumber__For_Input_01__ReturnsFalse()
        {
            // "01" would parse to the valid number 1, so rejecting it means the text itself is
            // judged, not only its numeric value.
            var actual = new TextBoxPageNumberValidator().IsValidPageNumber("01");

            Assert.IsFalse(actual);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void IsValidPageNumber__For_Input_Greater_Than_MaxInt__ReturnsFalse()
        {
            // 2987654321 exceeds Int32.MaxValue (2147483647) by 840170674, so the expected
            // rejection shows the number must fit an int.
            var actual = new TextBoxPageNumberValidator().IsValidPageNumber("2987654321");

            Assert.IsFalse(actual);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void IsParsedNumberGreaterThanTotalPageCount__For_Input_1_And_TotalPageCount_10__ReturnsFalse()
        {
            // Page 1 lies within a count of 10, so it is not greater and false is expected.
            bool actual = new TextBoxPageNumberValidator().IsNumberGreaterThanTotalPageCount("1", 10);

            Assert.IsFalse(actual);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void IsParsedNumberGreaterThanTotalPageCount__For_Input_2_And_TotalPageCount_1__ReturnsFalse()
        {
            // Page 2 against a count of 1 lies past the last page, so true is expected.
            bool actual = new TextBoxPageNumberValidator().IsNumberGreaterThanTotalPageCount("2", 1);

            Assert.IsTrue(actual);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void GetLastValidPageNumber__NoChangeOccurred__ReturnDefaultValue_1()
        {
            TextBoxPageNumberValidator sut = new TextBoxPageNumberValidator();

            var actual = sut.LastValidPageNumber;

            // The stored page number is a string, so it is compared with "1", not with the int 1.
            Assert.AreEqual("1", actual);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void GetLastValidPageNumber__ChangedToPage8__Return_8()
        {
            // Arrange
            TextBoxPageNumberValidator sut = new TextBoxPageNumberValidator();
            sut.UpdateLastValidPageNumberTo("8");

            // Act
            var actual = sut.LastValidPageNumber;

            // Assert
            Assert.AreEqual("8", actual);
        }
    }
}
