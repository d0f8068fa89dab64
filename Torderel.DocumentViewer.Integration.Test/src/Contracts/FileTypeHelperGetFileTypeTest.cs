/*
 * Checks that FileTypeHelper.GetFileType turns a path or bare extension into a FileType category.
 * A table of inputs and expected categories is run in one loop, and a separate test expects an
 * ArgumentException for a path that holds a tab character.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Utils;

namespace Torderel.DocumentViewer.Integration.Test.Contracts
{
    [TestClass]
    public class FileTypeHelperGetFileTypeTest
    {
        private static readonly string UnicodeExtension = $".{new string(new[] { 'α', 'β', 'γ', 'δ' })}";
        
        /// <summary>
        /// Each pair is the input followed by the expected category. The extension is the text
        /// after the last dot and is matched without regard to case, so "..txt" and "test.tXt" give
        /// Txt. "txt" with no dot, lone dots, foreign letters, empty and null all give Unknown.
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
            foreach (Tuple<string,FileType> testCase in TestCases)
            {
                // The assertion below carries no message, so printing the input first shows which
                // row failed.
                Console.WriteLine(testCase.Item1);
                Assert.AreEqual(testCase.Item2, FileTypeHelper.GetFileType(testCase.Item1));
            }
        }

        [TestMethod]
        [ExpectedException(typeof(ArgumentException))]
        public void When_PathToFile_is_invalid_path__ArgumentException_is_thrown()
        {
            // "\t" is an escape for a tab, so this path holds a tab rather than a backslash
            // followed by t, and the test expects that to throw.
            FileTypeHelper.GetFileType("c:\test.txt");
        }
    }
}
