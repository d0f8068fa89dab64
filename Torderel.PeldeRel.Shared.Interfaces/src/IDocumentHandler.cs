namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    using System;
    using System.Linq;
    using DomainModel;

    /**
     * IDocumentHandler
     * This class gets information about DMS-Documents and manages this documents.
     */
    public interface IDocumentHandler
    {
        #region GetDocumentInformations

        /**
         * GetDmsDocumentInformation
         * get all information except Document from a DMS-Document
         * @param DmsDocument document     DMS-Document-Object
         * @param bool isReadonly          In mode readonly the DMS-Document will not be checked out
         */ 
        void GetDmsDocumentInformation(IDmsDocument document, bool isReadonly, bool isLeafDocument = false);

        #endregion

        #region DocumentHandlerMethods

        /**
         * CloseDocument
         * close DMS-Document
         * @param DmsDocument document     Document to close
         */ 
        void CloseDocument(IDmsDocument document);

        /**
         * SaveModifiedDocument
         * @param DmsDocument document     Document to save
         */ 
        void SaveModifiedDocument(IDmsDocument document);

        /**
         * StoreNewDocument
         * store a Document in dms (root-document only, no linked or sub-documents are affected)
         * @param DmsDocument document      Document to store
         * @param string maskName           Maskname, which is to use for the document                 
         * @param bool userEdit             if true mask will be opened for user input
         */ 
        void StoreNewDocument(IDmsDocument document, string maskName, bool userEdit);

        /**
         * StoreNewDocument
         * store a Document directly without using a special Mask
         * @param DmsDocument document      Document to store
         */ 
        void StoreNewDocument(IDmsDocument document);

        /**
         * DeleteDmsDocument
         * delete a DMS-Document
         * @param DmsDocument document     DMS-Document-Object
         */ 
        bool DeleteDmsDocument(IDmsDocument dmsDocument);

        /**
         * DirectDeleteDmsDocument
         * directly deletes a DMS-Document without ControlMask
         * @param string xhDoc     id of the DMS-Document
         */ 
        bool DirectDeleteDmsDocument(string xhDoc);

        /**
         * EditDocumentProperties
         * edit the Properties of a DMS-Document
         * @param DmsDocument document      Document with DMS-Documentproperties to edit
         * @param string maskName           Name of the mask to view for edit
         */ 
        bool EditDocumentProperties(IDmsDocument document, string maskName);

        /**
         * CheckDocumentIsAccessible
         * checks if a dms Document is checkedout
         * @param DmsDocument document          Document to check
         */
        bool CheckDocumentIsAccessible(IDmsDocument document);

        /// <summary>
        /// Checks out a root document and all its sub documents
        /// </summary>
        /// <param name="rootDocument">
        /// The root document to check out.
        /// </param>
        /// <param name="withOptionalLock">
        /// Provides if root document should realy be checked out or only locked.
        /// </param>
        /// <param name="resultingLeafDocument">
        /// returns the dms document of the checked out leaf.
        /// Suitable, if another maskcode should be used for the resulting leaf of the checkout.
        /// Use <see cref="GetSubDocumentByLeafPosition"/> if input is not available.
        /// </param>
        void CheckoutDocument(IDmsDocument rootDocument, bool withOptionalLock = true, IDmsDocument resultingLeafDocument = null);

        /// <summary>
        /// Checks in a root document (if loaded) and all its sub documents
        /// </summary>
        /// <param name="document">
        /// The document to check in.
        /// May be the root or a sub document.
        /// </param>
        void CheckinDocument(IDmsDocument document);

        /// <summary>
        /// Discards all modifications of a root document (if loaded) and all its sub documents
        /// </summary>
        /// <param name="document">
        /// Document or its sub document to discard modifications.
        /// </param>
        void DiscardDocument(IDmsDocument document);

        /// <summary>
        /// Gets the user which has the document checked out
        /// </summary>
        /// <param name="document">
        /// Document to check.
        /// </param>
        /// <returns>
        /// User name as string.
        /// </returns>
        string GetCheckOutUser(IDmsDocument document);

        /// <summary>
        /// Get the corresponding uid of a sub dms document in a structured root dms document
        /// From a subdocument its structures are found and looked through up to the root document where the
        /// structures UID is being extracted and returned
        /// </summary>
        /// <param name="document">
        /// The sub dms document.
        /// </param>
        /// <returns>
        /// Uid as string or null when not found.
        /// </returns>
        string GetRootUidForSubDocument(IDmsDocument document);

        /// <summary>
        /// Gets all required sub document information from a DmsDocument loaded in structure mode.
        /// If the root document is loaded non-structured, required sub document information cant be gathered
        /// </summary>
        /// <param name="rootDocument">Root document where the searched sub document is part of</param>
        /// <param name="leafUid">LeafUid of the sub document</param>
        /// <returns>SubDocumentInfo object with information about sub document and its structure</returns>
        SubDocumentInfo GetSubDocumentInfoFromRootDocument(IDmsDocument rootDocument, string leafUid);

        /// <summary>
        /// Gets a sub document object by its leaf position in root document
        /// </summary>
        /// <param name="rootDocument">
        /// The root document.
        /// </param>
        /// <param name="leafPosition">
        /// The leaf position.
        /// </param>
        /// <param name="leafName">
        /// Optional value for the sub document name of the leaf.
        /// Does only fit for immediately following checkout, because subdocument name will be wiped after checkout and always be null.
        /// </param>
        /// <returns>
        /// The <see cref="IDmsDocument"/> which corresponds to the used leaf position.
        /// </returns>
        IDmsDocument GetSubDocumentByLeafPosition(IDmsDocument rootDocument, int leafPosition, string leafName = null);

        /// <summary>
        /// Locks a document
        /// </summary>
        /// <param name="document">
        /// Document to operate with.
        /// </param>
        /// <returns>
        /// The locking user as string on success. If any errors occur a explanatory exception message
        /// </returns>
        string LockDocument(IDmsDocument document);

        /// <summary>
        /// Unlocks a document
        /// </summary>
        /// <param name="document">
        /// Document to operate with.
        /// </param>
        /// <returns>
        /// The unlocked user as string on success. If any errors occur a explanatory exception message
        /// </returns>
        string UnlockDocument(IDmsDocument document);

        /// <summary>
        /// Gets a root document from a given sub document 
        /// </summary>
        /// <param name="subDocument">
        /// The sub document to get root document from
        /// </param>
        /// <returns>
        /// The root document
        /// </returns>
        IDmsDocument GetRootDocumentFromSubDocument(IDmsDocument subDocument);
        #endregion

        /// <summary>
        /// Clones a dms document.
        /// The root document including sub documents will be cloned
        /// </summary>
        /// <param name="masterDocument">
        /// The master document to clone.
        /// Must be the root document.
        /// </param>
        /// <param name="includingDocument">
        /// Defines if the originating document should also be cloned / version copy.
        /// </param>
        /// <returns>
        /// A new instance of the cloned document.
        /// </returns>
        IDmsDocument CloneDmsDocument(IDmsDocument masterDocument, bool includingDocument);

        /// <summary>
        /// Checks out a SubDocument directly without checkin rootdocument
        /// </summary>
        /// <param name="subDocument">
        /// A single Subdocument to checkout
        /// </param>
        void CheckoutSubDocument(IDmsDocument subDocument);

        /// <summary>
        /// Checks in a SubDocument directly without checkout rootdocument
        /// </summary>
        /// <param name="subDocument">
        /// A single subDocument to checkin
        /// </param>
        void CheckinSubDocument(IDmsDocument subDocument);

        /// <summary>
        /// Discards a SubDocument
        /// </summary>
        /// <param name="subDocument">
        /// A single subDocument to discard
        /// </param>
        void DiscardSubDocument(IDmsDocument subDocument);

        /// <summary>
        /// Exports a SubDocument into the <paramref name="destinationFile"/>
        /// </summary>
        /// <param name="subDocument">the DMS-document to export</param>
        /// <param name="destinationFile">destination file</param>
        void ExportSubDocument(IDmsDocument subDocument, string destinationFile);
    }
}
