/*
 * Resolves test data files under a TestData folder in the current working directory. MSTest
 * assertions check that the folder and each requested file exist, so a missing file fails the test
 * at once with copying instructions instead of failing later with an IO error.
 */
using System.IO;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Integration.Test
{
    public static class TestDataFileManager
    {
        /// <summary>
        /// Cached folder path, filled on the first read of TestFilesPath, so the current directory
        /// is only read once.
        /// </summary>
        private static string path;

        public static string GetFullPath(string filename)
        {
            var filePath = Path.Combine(TestFilesPath, filename);
            Assert.IsTrue(File.Exists(filePath), "If you have insert new TestData, also copy to \\\\fileserver.example\\dfs\\Entwicklung\\DMS\\public\\Tools\\Testsystem_Einrichtung\\CTS_Skripte\\TestData_R0000091 \n\nFor local Tests: copy TestData to " + filePath + " or set \"Copy to Output Directory\" to copy locally. (Please don't CheckIn! Torderel Build can't handle Msg-Files.)\n ");
            return filePath;
        }

        public static string TestFilesPath
        {
            get
            {
                // Only the path is cached; the directory existence check below still runs on every
                // access.
                var p = path ?? (path = Path.Combine(Directory.GetCurrentDirectory(), "TestData"));
                Assert.IsTrue(Directory.Exists(p), "\nFor local Tests: copy TestData to " + p + " or set \"Copy to Output Directory\" to copy locally. (Please don't CheckIn! Torderel Build can't handle Msg-Files.)");

                return p;
            }
        }
    }
}
