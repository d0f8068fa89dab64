/*
 * Wraps one open native Office document, so use cases can read its names and state, save, close or
 * delete it, and read or write its metadata without touching the native object model. Each
 * document adapter points back to its application adapter, which gives it access to
 * application-wide members. GetProperty and GetField read single values and use an out flag to
 * report whether the value was found. SetDocumentProperties writes a whole dictionary, either as
 * properties or as document variables. Link adapters are fetched with GetDocumentLinks, changed in
 * place and handed back to UpdateDocumentLinks.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration
{
    /// <summary>
    /// Derives from IDisposable and also raises Disposed, so other code holding a reference can
    /// learn when the adapter is gone and stop using it. IOiUseCasesEntryPoint.DocumentBeforeClose
    /// disposes the adapter passed to it, so the adapter must not be used after that call. Modified
    /// is settable, so the document's dirty flag can be cleared or forced from outside. ReadOnly
    /// and HasMacros are read-only facts about the opened document, and HasMacros pairs with the
    /// beAwareOfMacros flag of SaveAs.
    /// </summary>
    public interface IOfficeDocumentAdapter : IDisposable
    {
        /// <summary>
        /// Uses the plain EventHandler, so handlers receive no data beyond the sender and
        /// EventArgs.
        /// </summary>
        event EventHandler Disposed;

        /// <summary>
        /// Settable link to the owning application adapter, which gives document code
        /// application-wide members such as GetDefaultSaveExtension next to this document's own
        /// GetDocumentSaveExtension. Since it can be assigned after the adapter is created, code
        /// should not assume it is set at construction.
        /// </summary>
        IOfficeApplicationAdapter ApplicationAdapter { get; set; }

        /// <summary>
        /// In general a representation of the native document instance.
        /// </summary>
        object NativeDocument { get; set; }

        /// <summary>
        /// Returns the full path INCLUDING the filename.
        /// </summary>
        string FullPath { get; }

        /// <summary>
        /// Returns the name of the document without path information.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// returns the full path and name including filename. Same as Path + Name.
        /// </summary>
        string FullFileName { get; }

        /// <summary>
        /// Read or write the Office Document's object Modified flag.
        /// </summary>
        bool Modified { get; set; }

        /// <summary>
        /// Ob das Dokument schreibgschützt geöffnet wurde.
        /// </summary>
        bool ReadOnly { get; }

        /// <summary>
        /// Retrieves whether the document has VBA (macro) code modules set.
        /// </summary>
        bool HasMacros { get; }

        /// <summary>
        /// Save the office document as a new physical file.
        /// Implement an UI way in the OfficeAddIn when which FileFormat should be chosen.
        /// </summary>
        /// <param name="saveFullName">new filename</param>
        /// <param name="beAwareOfMacros">Whether the implementation should "protect" macros, macro warnings, possibly loss of macros, etc.</param>
        void SaveAs(string saveFullName, bool beAwareOfMacros = false);

        /// <summary>
        /// Saves the document using the native Office save strategy
        /// </summary>
        void Save();

        /// <summary>
        /// Closes the office document. Whether the document is saved should be configurable in the OfficeAddIn.
        /// Think of document error recoveries in the native application.
        /// </summary>
        void Close();

        /// <summary>
        /// Implement this method if it is possiblee to determine the native save extension.
        /// </summary>
        /// Call in DocumentBeforeSave ussecase to configure the correct native save extension to use for approved extensions.
        /// It follows the approved extensions to save the approved types.
        /// <returns>The original save extension of the Office product.</returns>
        string GetDocumentSaveExtension();

        /// <summary>
        /// Activate or deacivates the Database bindings of the office document (content controls)
        /// </summary>
        void ToggleEvents(bool enableEvents);

        /// <summary>
        /// Gets the value of a document level Customs Document Property. Lookup is done in specific office application's native CustomDocumentProperties
        /// Also, a flag is provided whether the property was found and processed (processed could be null if not found).
        /// </summary>
        /// <param name="propertyName">Name of the document level custom property.</param>
        /// <param name="propertyProcessed">Flag indicating whether the property was found and successfully retrieved. Null if the property was not found.</param>
        /// <returns>value if the document level custom property as retrieved from the document's custom properties.</returns>
        string GetProperty(string propertyName, out bool propertyProcessed);

        /// <summary>
        /// Gets the value of document level office field when this is of nature type FieldType.FieldDocProperty. Lookup is done in specific office application's native Fields.
        /// Also, a flag is provided whether the field was found and processed (processed could be null if not found).
        /// </summary>
        /// <param name="fieldName">Name of the document field.</param>
        /// <param name="fieldProcessed">Flag indicating whether the field was found and successfully retrieved. Null if the field was not found.</param>
        /// <returns>value if the document level custom property as retrieved from the specific office application's native Fields.</returns>
        string GetField(string fieldName, out bool fieldProcessed);

        /// <summary>
        /// Create a native link to the document at the specific address given.
        /// </summary>
        /// <param name="displayName">Name to display as link</param>
        /// <param name="address">Address to which the link target refers to</param>
        /// <param name="tooTipText">The tooltip to display</param>
        void CreateDocumentLink(string displayName, string address, string tooTipText);

        /// <summary>
        /// Retrieve DocumentLinks contained in this documents. Use the optional filter to limit the result returned.
        /// </summary>
        /// <param name="predicate">Optional filter</param>
        /// <returns>Links as found</returns>
        IReadOnlyCollection<IOfficeDocumentLinkAdapter> GetDocumentLinks(Func<IOfficeDocumentLinkAdapter, bool> predicate);

        /// <summary>
        /// Update the old links of the OfficeDocumentLinkAdapters with new values that was editted in the OfficeAddIn
        /// </summary>
        /// Use following pattern in the Ribbon Class
        /// <example> 
        ///   var links = model.ActiveOfficeDocument.GetDocumentLinks(l => l.Address.Contains(uri));
        ///   links.ForEach(l =>
        ///                 {
        ///                   l.Address = address;
        ///                     model.ActiveOfficeDocument.UpdateDocumentLinks(new List<IOfficeDocumentLinkAdapter> { l });
        ///                 });
        /// </example>
        void UpdateDocumentLinks(IReadOnlyCollection<IOfficeDocumentLinkAdapter> documentLinks);

        /// <summary>
        /// Give a caption to the document if supported by the office application.
        /// </summary>
        /// <param name="caption">Text to give as caption.</param>
        void SetCaption(string caption);

        /// <summary>
        /// Set the given document properties via native API calls. Make sure to set at least the supported properties.
        /// </summary>
        /// <param name="officeProperties">Office document property key values.</param>
        /// <param name="useDocumentVariables">Whether to use Office document variables instead of document properties.</param>
        void SetDocumentProperties(IReadOnlyDictionary<string, OiDocumentProperty> officeProperties, bool useDocumentVariables);

        /// <summary>
        /// Takes no arguments and returns nothing, so any effect shows only in the native document;
        /// unlike SetDocumentProperties, it works on the document as a whole rather than on a
        /// passed dictionary.
        /// </summary>
        void UpdateDocumentPropertyFields();

        /// <summary>
        /// Determines if this document should be deleted when moved to external.
        /// </summary>
        void Delete();

        /// <summary>
        /// Deletes the native metadata for this document. Native metadata collected must be deleted in non-native applications.
        /// </summary>
        void DeleteNativeMetadata();
    }
}
