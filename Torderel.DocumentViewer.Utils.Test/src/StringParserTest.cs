/*
 * Checks StringParser.GetPages, which reads text from a TextReader and yields pages, each a
 * sequence of line strings. Every test passes 60 and 80, and the expected results show that 60 is
 * the number of lines per page and 80 the widest line in characters. The cases cover wrapping at
 * spaces, hard splits of words longer than a line, the three kinds of line break, and keeping
 * spaces and empty lines. They also check page counts for large and random input. Most tests load
 * the pages into lists with ToList and then look at single lines by index.
 */
namespace Torderel.DocumentViewer.Utils.Test
{
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    using System;
    using System.Linq;
    using System.IO;
    using System.Text;
    using System.Collections.Generic;

    [TestClass]
    public class StringParserTest
    {
        private const string TenChars = "0123456789";

        /// <summary>
        /// Builds one word without spaces from numberOfTens copies of the ten digits. For example,
        /// 8 gives an 80-character word that fills exactly one line, and 0 gives an empty string.
        /// </summary>
        private static string GetWordOfTens(int numberOfTens)
        {
            string word = "";
            for (int i = 0; i < numberOfTens; i++)
            {
                word += TenChars;
            }
            return word;
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_First_Word_In_String_Is_Longer_Then_One_Line_Word_Is_Splitted()
        {
            List<IEnumerable<string>> pages = StringParser.GetPages(new StringReader(GetWordOfTens(8) + "0123"), 60, 80)
                .ToList();

            // An 84-character word is cut after 80 characters, and the rest, "0123", starts the
            // second line.
            Assert.IsTrue(pages[0].ToList()[0].Equals(GetWordOfTens(8)) && pages[0].ToList()[1].Equals("0123"));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_First_Word_In_String_Is_Longer_Then_One_Page_Word_Is_Splitted()
        {
            List<IEnumerable<string>> pages = StringParser.GetPages(new StringReader(GetWordOfTens(8 * 60) + "0123"), 60, 80)
                .ToList();

            // 4800 characters fill 60 lines of 80, which is the whole first page, so the leftover
            // "0123" opens page two.
            Assert.IsTrue(string.Join("", pages[0]).Equals(GetWordOfTens(8 * 60))
                && pages[1].ToList()[0].Equals("0123"));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_3_Lines_In_String_With_No_Line_Overlap_Then_3_Lines_Are_Created()
        {
            List<IEnumerable<string>> pages = StringParser.GetPages(new StringReader("This is a test. " +
                    "And this is the first line in this test.\nThis is a test. And this is the second line in this test.\n" +
                    "This is a test. And this is the third line in this test."),
                60, 80)
                .ToList();

            // Each \n ends a line and is not kept in the line text.
            Assert.AreEqual("This is a test. And this is the first line in this test.",
                pages[0].ToList()[0]);
            Assert.AreEqual("This is a test. And this is the second line in this test.",
                pages[0].ToList()[1]);
            Assert.AreEqual("This is a test. And this is the third line in this test.",
                pages[0].ToList()[2]);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_3_Lines_In_String_With_No_Line_Overlap_Seperated_By_Line_Feed_Then_3_Lines_Are_Created()
        {
            List<IEnumerable<string>> pages = StringParser.GetPages(new StringReader("This is a test. " +
                    "And this is the first line in this test.\r\nThis is a test. And this is the second line in this test.\r\n" +
                    "This is a test. And this is the third line in this test."),
                60, 80)
                .ToList();

            // \r\n counts as a single break, so no empty line appears between the sentences.
            Assert.AreEqual("This is a test. And this is the first line in this test.",
                pages[0].ToList()[0]);
            Assert.AreEqual("This is a test. And this is the second line in this test.",
                pages[0].ToList()[1]);
            Assert.AreEqual("This is a test. And this is the third line in this test.",
                pages[0].ToList()[2]);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_3_Lines_In_String_With_No_Line_Overlap_Seperated_By_Carriage_Return_Then_3_Lines_Are_Created()
        {
            List<IEnumerable<string>> pages = StringParser.GetPages(new StringReader("This is a test. " +
                    "And this is the first line in this test.\rThis is a test. And this is the second line in this test.\r" +
                    "This is a test. And this is the third line in this test."),
                60, 80)
                .ToList();

            // A lone \r also ends a line.
            Assert.AreEqual("This is a test. And this is the first line in this test.",
                pages[0].ToList()[0]);
            Assert.AreEqual("This is a test. And this is the second line in this test.",
                pages[0].ToList()[1]);
            Assert.AreEqual("This is a test. And this is the third line in this test.",
                pages[0].ToList()[2]);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_3_Lines_In_String_With_No_Line_Overlap_Seperated_By_Space_Then_3_Lines_Are_Created()
        {
            List<IEnumerable<string>> pages = StringParser.GetPages(new StringReader("Thisis the first line in this test." +
                    " This should all be place in the first line. Thisis the second line in this test. " +
                    "This should all be place in this line. Thisis the third line in this test. " +
                    "This should all be place in this line. "),
                60, 80)
                .ToList();

            // With no breaks in the input, lines wrap at spaces. This line is exactly 80
            // characters including the trailing space, so the space stays at the end of the line
            // instead of starting the next one.
            Assert.AreEqual("Thisis the first line in this test. This should all be place in the first line. ",
                pages[0].ToList()[0]);
            // This line is 76 characters; adding the next word "Thisis" would make 82, past 80, so
            // that word moves to the third line.
            Assert.AreEqual("Thisis the second line in this test. This should all be place in this line. ",
                pages[0].ToList()[1]);
            Assert.AreEqual("Thisis the third line in this test. This should all be place in this line. ",
                pages[0].ToList()[2]);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void Tests_With_Several_Words_On_Several_Pages()
        {
            // Eight "123456789 " pieces make exactly 80 characters, one full line; PAGE is 60 such
            // lines, or 4800 characters.
            string LINE = String.Join("", Enumerable.Repeat(@"123456789 ", 8));
            string PAGE = String.Join("", Enumerable.Repeat(LINE, 60));

            List<IEnumerable<string>> pages = StringParser.GetPages(new StringReader(PAGE + PAGE + PAGE + PAGE + PAGE), 60, 80)
                .ToList();

            // Joining each page's lines must give back PAGE unchanged, so five full pages split
            // cleanly, with nothing dropped or moved across a page boundary.
            Assert.AreEqual(PAGE, String.Join("", pages[0]));
            Assert.AreEqual(PAGE, String.Join("", pages[1]));
            Assert.AreEqual(PAGE, String.Join("", pages[2]));
            Assert.AreEqual(PAGE, String.Join("", pages[3]));
            Assert.AreEqual(PAGE, String.Join("", pages[4]));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_50_Pages_In_String_With_No_Pages_Overlap_Then_100_Pages_Are_Created()
        {
            // Each word is 10 characters plus a space: 7 words take 76 characters and an eighth
            // would reach 87, so each line holds 7 words. That gives 21000 / 7 = 3000 lines, and
            // 3000 / 60 = 50 pages.
            List<IEnumerable<string>> pages = StringParser.GetPages(new StringReader(String.Join(" ",
                Enumerable.Repeat(GetWordOfTens(1), 21000))), 60, 80)
                .ToList();

            Assert.AreEqual(50, pages.Count);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_String_Contains_Only_Spaces_Then_Lines_With_Only_Spaceses_Are_Created()
        {
            string EMPTY = String.Join("", Enumerable.Repeat(" ", 1000));


            List<IEnumerable<string>> pages = StringParser.GetPages(new StringReader(EMPTY), 60, 80)
                .ToList();

            // Spaces are kept even when a line holds nothing else, so joining all lines of all
            // pages gives back the 1000 spaces.
            Assert.AreEqual(EMPTY, String.Join("", pages.Select(enumerable => String.Join("", enumerable))));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_String_Contains_Only_New_Lines_Then_Empty_Lines_Are_Created()
        {
            List<IEnumerable<string>> pages = StringParser.GetPages(
                new StringReader(String.Join("", Enumerable.Repeat("\n", 1000))), 60, 80)
                .ToList();

            // Each of the 1000 \n characters yields exactly one empty line, with no extra line
            // after the last one; the count is summed over all pages.
            Assert.AreEqual(1000, pages.Sum(enumerable => enumerable.Count()));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void TestParsingEmptyString()
        {
            // Empty input still yields one page rather than none.
            Assert.AreEqual(StringParser.GetPages(new StringReader(""), 60, 80).Count(), 1);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void TestVeryLargeString()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < 10000; ++i)
            {
                for (int j = 0; j < 60; ++j)
                {
                    // Joining pieces that already end in a space with another space gives 87
                    // characters per source line, so each source line wraps into two lines. The
                    // 600000 source lines give 1200000 lines, and 1200000 / 60 = 20000 pages.
                    sb.Append(String.Join(" ", Enumerable.Repeat(@"123456789 ", 8)));
                    sb.Append("\n");
                }
            }

            int count = StringParser.GetPages(new StringReader(sb.ToString()), 60, 80).Count();
            Assert.AreEqual(20000, count);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void TestRandomCharacters()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < 10000; ++i)
            {
                // Random.Next excludes its upper bound, so each chunk has 10 to 99 bytes. Decoding
                // them with Encoding.Default can yield control characters and line breaks, and the
                // test only asks that at least one page comes back.
                byte[] bytes = new byte[Random.Next(10, 100)];
                Random.NextBytes(bytes);
                sb.Append(Encoding.Default.GetString(bytes));
                sb.Append("\n");
            }

            StringReader stringReader = new StringReader(sb.ToString());
            Assert.IsTrue(StringParser.GetPages(stringReader, 60, 80).Any());
            stringReader.Dispose();
        }

        /// <summary>
        /// A single unseeded Random is shared by the tests, so the random input differs on every
        /// run.
        /// </summary>
        private static readonly Random Random = new Random();
    }
}
