/*
 * Locates and reads the offline sample data used in place of the online tax-document mailbox. The
 * root folder sits at a fixed place under the current user's profile, and its existence alone
 * switches test mode on. Each document folder holds a JSON metadata file and the document file
 * that the metadata names. Both readers trace a missing file instead of throwing. They also
 * swallow exceptions that DocTrayExceptionHelper.IsSystemException does not flag, and fall back to
 * empty content. GetOrCreateDiva2DocumentsService hands out the test implementation of
 * ITaxDocuments.
 */
using System;
using System.IO;
using PeldeRel.Dokumentekorb.Communication.Diva2.Business.OfflineTestMode;
using PeldeRel.Dokumentekorb.Communication.Diva2.Business.Rest;
using PeldeRel.Dokumentekorb.Public;
using Torderel.Framework.Diagnostics;
using Torderel.Tax.Diva2.Basis.Interface;
using Torderel.Tax.Diva2.Client;

namespace PeldeRel.Dokumentekorb.Communication.Diva2.Business.Utilities
{
    /// <summary>
    /// OfflineTestHelper.
    /// </summary>
    public static class OfflineTestHelper
    {
        /// <summary>
        /// Folder name - for test resources.
        /// </summary>
        public const string TestResourcesDirectory = "DivaTestResources";
        
        /// <summary>
        /// Folder prefix for documents.
        /// </summary>
        public const string TestDataDirectoryPrefix = "Diva2_";

        /// <summary>
        /// Meta file name.
        /// </summary>
        public const string MetadataTestFile = "metatData.json";
        
        /// <summary>
        /// First test documentf file.
        /// </summary>
        public const string DocumentTestFile1 = "DivaTest_1.pdf";

        /// <summary>
        /// Test resource path -"C:/Users/{CurrentUser}/DivaTestResources".
        /// </summary>
        public static string TestResourcesDirectoryPath { get; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), TestResourcesDirectory);

        /// <summary>
        /// Determines whether is active.
        /// </summary>
        public static bool IsTestMetadataActive
        {
            get
            {
                // Test mode depends only on the folder existing, not on its contents; an empty
                // folder still activates it, and activation is traced each time this property is
                // read.
                bool result = Directory.Exists(TestResourcesDirectoryPath);
                if (result)
                {
                    Tracer.Information(Namespace.TraceCategory, "IsTestMetadataActive == TRUE!");
                }
                return result;
            }
        }

        /// <summary>
        /// Reads metadata test resources.
        /// Reads meta data test resources for a folder.
        /// </summary>
        /// <param name="path">Path.</param>
        /// <returns>Return a Diva2DocumentMetaData.</returns>
        public static Diva2DocumentMetaData ReadMetadataTestResources(string path)
        {
            // Stays empty when the file is missing or reading fails, and that empty text is still
            // passed to the deserializer below.
            string metaDataFileContent = string.Empty;
            try
            {
                string fileName = Path.Combine(path, MetadataTestFile);
                if (File.Exists(fileName))
                {
                    metaDataFileContent = File.ReadAllText(fileName);
                }
                else
                {
                    Tracer.Error(Namespace.TraceCategory, "Testfile: " + fileName + " not exists.");
                }
            }
            catch (Exception e) when (!DocTrayExceptionHelper.IsSystemException(e))
            {
                Tracer.ErrorException(Namespace.TraceCategory, e);
            }

            // Deserialization runs outside the try block, so malformed JSON is traced by
            // DeserializeContent and then propagates to the caller.
            return ExtendedHttpClient.DeserializeContent<Diva2DocumentMetaData>(metaDataFileContent);
        }

        /// <summary>
        /// Reads the document test resources as stream.
        /// </summary>
        /// <param name="fileNameWithPath">Name of the file with path.</param>
        /// <returns>Return a MemoryStream.</returns>
        public static MemoryStream ReadDocumentTestResourcesAsStream(string fileNameWithPath)
        {
            // An empty stream is the fallback, so whenever this method returns it returns a
            // non-null stream, even if the file is missing or unreadable.
            MemoryStream memoryStream = new MemoryStream();
            try
            {
                if (File.Exists(fileNameWithPath))
                {
                    // Reads the whole file into memory, so the returned stream does not keep the
                    // file open.
                    memoryStream = new MemoryStream(File.ReadAllBytes(fileNameWithPath));
                }
                else
                {
                    Tracer.Error(Namespace.TraceCategory, "Testfile: " + fileNameWithPath + " not exists.");
                }
            }
            catch (Exception e) when (!DocTrayExceptionHelper.IsSystemException(e))
            {
                Tracer.ErrorException(Namespace.TraceCategory, e);
            }

            return memoryStream;
        }
        
        /// <summary>
        /// Creates the DIV a2 test client.
        /// </summary>
        /// <returns>Return ITaxDocuments.</returns>
        public static ITaxDocuments GetOrCreateDiva2DocumentsService()
        {
            // Despite the name, a new instance with its own empty cache is created on every call.
            return new TaxDocumentsTestMode();
        }
    }
}
