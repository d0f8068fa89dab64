/*
 * Opens each mail test file with AsposeOutlookConverterAdapter under the matching FileType and
 * asserts that the reported page count equals the value in a table keyed by file name. Only the
 * EML test runs; the MSG and MHT tests are ignored. All three directories resolve to the shared
 * TestData folder, and the licence is set once for the class before the tests.
 */
using System.Collections.Generic;
using System.IO;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.ConverterService.Documents;
using Torderel.DocumentViewer.ConverterService.Licences;
using Torderel.DocumentViewer.ConverterService.OfficeConverters;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Integration.Test.Libs
{
    [TestClass]
    public class AsposeOutlookTest
    {
        [ClassInitialize]
        public static void ClassInitialize(TestContext testContext)
        {
            AsposeLicence.Instance.SetupLicence();
        }

        [TestMethod]
        [Ignore]
        public void TestGetPageCountMsg()
        {
            // Keys are bare file names that are combined with the directory, so the table order
            // decides the order of the checks.
            foreach (var file in msgTestData.Keys)
            {
                using (var converter = new AsposeOutlookConverterAdapter(Path.Combine(MsgDirectory, file), FileType.Msg))
                {
                    // The file name is the assert message, so a wrong count names the message
                    // file.
                    Assert.AreEqual(msgTestData[file], converter.GetPageCount(), Path.GetFileName(file));
                }
            }
        }

        [TestMethod]
        public void TestGetPageCountEml()
        {
            // The three EML files each expect exactly one page.
            foreach (var file in emlTestData.Keys)
            {
                using (var converter = new AsposeOutlookConverterAdapter(Path.Combine(EmlDirectory, file), FileType.Eml))
                {
                    Assert.AreEqual(emlTestData[file], converter.GetPageCount(), Path.GetFileName(file));
                }
            }
        }

        [TestMethod]
        [Ignore]
        public void TestGetPageCountMht()
        {
            foreach (var file in mhtTestData.Keys)
            {
                using (var converter = new AsposeOutlookConverterAdapter(Path.Combine(MhtDirectory, file), FileType.Mht))
                {
                    Assert.AreEqual(mhtTestData[file], converter.GetPageCount(), Path.GetFileName(file));
                }
            }
        }

        /// <summary>
        /// These static initializers call TestFilesPath, so a missing TestData folder fails the
        /// assertion during type initialization and shows up as a TypeInitializationException when
        /// the class is first used.
        /// </summary>
        private static string MsgDirectory = TestDataFileManager.TestFilesPath;
        /// <summary>
        /// Expected page counts per file. Most messages fit on one page, "Outlook.msg" and
        /// "VieleTosCcsBccs.msg" expect 2, and "MSG_vielTextBilder.msg" expects 23. Keys are
        /// case-sensitive, so "EMail.MSG" and "MSG.msg" are separate entries, and a repeated key
        /// would throw while the class initializes.
        /// </summary>
        private static readonly IDictionary<string, int> msgTestData = new Dictionary<string, int>
                                                                           {
                                                                               { "4EmailAnhaenge.msg", 1 },
                                                                               { "4EmailAnhaengeOhnePasswortEmail.msg", 1 },
                                                                               { "9MalTiffAnhang.msg", 1 },
                                                                               { "EMail.MSG", 1 },
                                                                               { "example1.msg", 1 },
                                                                               { "From_mit_Adresse.msg", 1 },
                                                                               { "MSG (2).msg", 1 },
                                                                               { "MSG (2)_Schreibgeschützt.msg", 1 },
                                                                               { "MSG.msg", 1 },
                                                                               { "MSG_mitAnhang(4verschiedeneDateitypen).msg", 1 },
                                                                               { "MSG_mitAnhang(4verschiedeneDateitypen)_Schreibgeschützt.msg", 1 },
                                                                               { "MSG_mitAnhang(PDF_1Seite).msg", 1 },
                                                                               { "MSG_vielTextBilder.msg", 23 },
                                                                               { "Original message.msg", 1 },
                                                                               { "Outlook.msg", 2 },
                                                                               { "test (2).msg", 1 },
                                                                               { "TFSID318592_Test-Betreff_635185792035600000.msg", 1 },
                                                                               { "TFSID375688_MSG_mitAnhangImAnhang_635351395865630000.msg", 1 },
                                                                               { "TFSID375688_Test-MSG mit MSG im Anhang_635351395865630000.msg", 1 },
                                                                               { "VieleTosCcsBccs.msg", 2 }
                                                                           };

        private static string EmlDirectory = TestDataFileManager.TestFilesPath;
        private static readonly IDictionary<string, int> emlTestData = new Dictionary<string, int>
                                                                           {
                                                                               { "Email.eml", 1 },
                                                                               { "EML.eml", 1 },
                                                                               { "EML_mitAnhang(3verschiedeneDateitypen).eml", 1 },
                                                                           };

        private static string MhtDirectory = TestDataFileManager.TestFilesPath;
        /// <summary>
        /// MHT files go through the same Outlook adapter with FileType.Mht.
        /// </summary>
        private static readonly IDictionary<string, int> mhtTestData = new Dictionary<string, int>
                                                                           {
                                                                               { "Email.mht", 1 },
                                                                               { "fileformatinfo.mht", 1 },
                                                                               { "testsystem.mht", 1 },
                                                                           };
    }
}
