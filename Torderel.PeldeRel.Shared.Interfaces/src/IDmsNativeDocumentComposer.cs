/*
 * Declares how an IDmsDocument is built from physical files: creating it, inserting one or several
 * file names or replacing one at a position that defaults to 0, and querying its structure, sub
 * documents, next leaf position, image status and document type.
 */
using System.Collections.Generic;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    public interface IDmsNativeDocumentComposer
    {
        void CreateNewNativeDocument(IDmsDocument document);

        void InsertPhysicalFile(IDmsDocument document, string physicalFileName, int position = 0);

        void InsertPhysicalFiles(IDmsDocument document, IReadOnlyList<string> filesToInsert, int position = 0);

        void ReplacePhysicalFile(IDmsDocument document, string physicalFileName, int position = 0);

        bool CheckDmsDocumentIsStructure(IDmsDocument rootDocument, IDmsDocument subDocument);
        /// <summary>
        /// Overload without a sub document checks the root alone.
        /// </summary>
        bool CheckDmsDocumentIsStructure(IDmsDocument rootDocument);

        int GetNextSubDocumentLeafPosition(IDmsDocument rootDocument);

        IEnumerable<IDmsDocument> GetSubDocuments(IDmsDocument parentDocument);

        void InsertOnlyOnePhysicalFile(IDmsDocument document, string physicalFileName);

        bool IsImageFile(string physicalFileName);

        DmsDocumentType GetDmsDocumentType(IDmsDocument document);
    }
}
