/*
 * Checks FileTypeHelper.GetFileType against a table of paths and bare extensions. A separate test
 * expects an ArgumentException for a path that holds a tab character.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Utils;

namespace Torderel.DocumentViewer.Integration.Test.Contracts.FileTypeHelperTest
{
    [TestClass]
    public class FileTypeHelperGetFileTypeTest
    {
        private static readonly string UnicodeExtension = $".{new string(new[] { 'α', 'β', 'γ', 'δ' })}";
        /// <summary>
        /// Here ".csv" maps straight to Csv and ".dnote" to Dnote, whereas going through a media
        /// type gives Xls and Html. Only the text after the final dot counts, so
        /// "c:\\test.xml\\test.xml.txt" is Txt.
        /// </summary>
        private static readonly TupleList<string, FileType> TestCases =
            new TupleList<string, FileType>
            {
                {".txt", FileType.Txt},
                {"..txt", FileType.Txt},
                {"test.txt", FileType.Txt},
                {"test.tXt", FileType.Txt},
                {"c:\\test.txt", FileType.Txt},
                {"c:\\test.xml\\test.xml.txt", FileType.Txt},
                {"te?st.txt", FileType.Txt},
                {"txt", FileType.Unknown},
                {".dnote", FileType.Dnote},
                {".xlsm", FileType.Xls},
                {".csv", FileType.Csv},
                {".odsx", FileType.Unknown},
                {".t1xt", FileType.Unknown},
                {".", FileType.Unknown},
                {"..", FileType.Unknown},
                {UnicodeExtension, FileType.Unknown},
                {string.Empty, FileType.Unknown},
                {null, FileType.Unknown}
            };

        [TestMethod]
        public void TestCasesTest()
        {
            foreach (Tuple<string, FileType> testCase in TestCases)
            {
                // Nothing is logged and no message is passed, so a failing row is known only by
                // its expected and actual values.
                Assert.AreEqual(testCase.Item2, FileTypeHelper.GetFileType(testCase.Item1));
            }
        }

        [TestMethod]
        [ExpectedException(typeof(ArgumentException))]
        public void When_PathToFile_is_invalid_path__ArgumentException_is_thrown()
        {
            // "\t" is a tab escape, so this path holds a tab rather than a backslash followed by
            // t.
            FileTypeHelper.GetFileType("c:\test.txt");
        }
    }
}
