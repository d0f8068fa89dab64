/*
 * Single entry point through which an Office add-in hands host events and ribbon actions to the
 * shared use-case logic, always passing an application or document adapter. Host events go to
 * DocumentOpen, DocumentBeforeSave and DocumentBeforeClose. Ribbon actions go to QueryDocument,
 * the archive variants, AddToDocument and InsertLink. ArchiveSelectedDocuments takes the
 * application adapter plus a read-only list of document adapters. The optional useCaseInfos
 * dictionaries carry string key-value extras and may be null or empty. DocumentBeforeSave reports
 * back through its ref cancel flag, and DocumentBeforeClose through its bool result.
 */
using System;
using System.Collections.Generic;

namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration
{
    /// <summary>
    /// Disconnect is meant to run as soon as unloading is noticed, and Dispose also calls it as a
    /// fallback, so Disconnect can run twice and an implementation has to cope with that. The
    /// document adapter passed to DocumentBeforeClose is disposed inside that call, so the caller
    /// must not use it afterwards. The optional documentTypeFilter of QueryDocument defaults to
    /// null, which places no limit on the documents offered.
    /// </summary>
    public interface IOiUseCasesEntryPoint : IDisposable
    {
        /// <summary>
        /// Call this at the first occurence you notice that the COMAddIn is about to be unloaded.
        /// release resources in here that could hang an application instance.
        /// If you miss this event it is garanteed to be called in Dispose(). DoEvents might behave differntly though.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Call this if the native application supports InitialStartupStrings
        /// </summary>
        /// <param name="name">The name of the value to retrieve.</param>
        /// <param name="applicationAdapter">the specific application adapter containing the native application we're dealing with</param>
        /// <returns>The value of the initial startup string as contained in the application's native InitialStartupStrings collection.</returns>
        string GetInitialStartupString(string name, IOfficeApplicationAdapter applicationAdapter);

        /// <summary>
        /// Call this for the "document open" event of an office application if available.
        /// </summary>
        /// <param name="documentAdapter">The native document intstance</param>
        void DocumentOpen(IOfficeDocumentAdapter documentAdapter);

        /// <summary>
        /// Call this for the "document before close" event of an office application if the event is open to a cancel flag.
        /// A IOfficeDocumentAdapter passed will automatically be disposed in this call, no need to dispose manually.
        /// The supplied OiDocumentContext instance taints the output folder if set. The folder will either be set to "mail" if the associated document originated in Outlook as a DocumentOpen or DocumetnBeforeSave event,
        /// or set to an empty string if the DocumentBeforeClose event is called outside of outlook. This is done for the upcoming save step in DocumentBeforeClose.
        /// Override this method one you've got a concrete implementation in your OfficeAddIn.
        /// </summary>
        /// <param name="documentAdapter">The native document intstance</param>
        /// <param name="useExtendedVersion">Whether to use the extended version of 'QueryTask'; default is true; temporary solution until we have further test with this version</param>
        /// <returns>wether the app should continue because the document was already archived or not.</returns>
        bool DocumentBeforeClose(IOfficeDocumentAdapter documentAdapter, bool useExtendedVersion = true);

        /// <summary>
        /// Call this for the "document before save" event of an office application if available.
        /// </summary>
        /// <param name="documentAdapter">Native document instance.</param>
        /// <param name="isInNativeSaveAs">Wether the target filename was supplied via the native SaveAs functionalty. Only valid if saveAsUi is true.</param>
        /// <param name="saveAsUi">Indicates whether this event followed a native SaveAs. Only valid if isInNativeSaveAs is set to "true" as well.</param>
        /// <param name="cancel">True if the document should not get archived. This parameter comes from the underlying host application event.</param>
        void DocumentBeforeSave(IOfficeDocumentAdapter documentAdapter, bool isInNativeSaveAs, bool saveAsUi, ref bool cancel);

        /// <summary>
        /// Call this for the "query document" "use case" of the native office application
        /// </summary>
        /// <param name="applicationAdapter">Indicates the native application to call this use case for</param>
        /// <param name="documentTypeFilter">Optional filter string to limit the number of documents which are suitable for the query use case.</param>
        void QueryDocument(IOfficeApplicationAdapter applicationAdapter, string documentTypeFilter = null);

        /// <summary>
        /// Call this for the "archive document" "use case" of the native office application
        /// </summary>
        /// <param name="activeDocument">instance of the open native document</param>
        /// <param name="useCaseInfos">Contains additional information for the "archive document" use case.</param>
        /// This can be searched for infos, like 'documentId', 'uploadType' and so on. It can also be empty.
        void ArchiveActiveDocument(IOfficeDocumentAdapter activeDocument, IReadOnlyDictionary<string, string> useCaseInfos = null);

        /// <summary>
        /// Call this for the "archive a new document" "use case" of the native office application
        /// </summary>
        /// <param name="activeDocument">instance of the open native document</param>
        void ArchiveNewDocument(IOfficeDocumentAdapter activeDocument);

        /// <summary>
        /// Call this for the "archive a new document" "use case" of the native office application
        /// </summary>
        /// <param name="activeDocument">instance of the open native document</param>
        void AddToDocument(IOfficeDocumentAdapter activeDocument);

        /// <summary>
        /// Call this for the "archive a new document" "use case" of the native office application
        /// </summary>
        /// <param name="activeDocument">instance of the open native document</param>
        void InsertLink(IOfficeDocumentAdapter activeDocument);

        /// <summary>
        /// Call this for the "archive selected documents" "use case" of the native office application
        /// </summary>
        /// <param name="applicationAdapter">instance of the open native office application</param>
        /// <param name="documents">instances of the selected native documents</param>
        /// <param name="useCaseInfos">Contains additional information for the "archive selected documents" use case.</param>
        /// This can be searched for infos, like 'documentId', 'uploadType' and so on. It can also be empty.
        void ArchiveSelectedDocuments(IOfficeApplicationAdapter applicationAdapter, IReadOnlyList<IOfficeDocumentAdapter> documents,
                                      IReadOnlyDictionary<string, string> useCaseInfos = null);
    }
}
