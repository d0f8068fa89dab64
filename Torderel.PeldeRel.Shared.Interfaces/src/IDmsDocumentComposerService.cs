using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System.Collections.Generic;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Provides service methods for composing native documents.
    /// A new document whose storage type is native will be composed for an instance of <see cref="IDmsDocument"/> if any native file is inserted.
    /// </summary>
    public interface IDmsDocumentComposerService
    {
        /// <summary>
        /// Specifies the native file to the given instance of <see cref="IDmsDocument"/> (meaning creating the initial composed
        /// native document). Now the storage type of the document instance is native.
        /// </summary>
        /// <param name="document">DMS Document.</param>
        void CreateInitialNativeDocument(IDmsDocument document);

        /// <summary>
        /// Inserts a native file to the specified composed native document.
        /// Before insertion instance of <see cref="IDmsDocument"/> must be initialised via <see cref="CreateInitialNativeDocument"/>,
        /// then the storage type of the document instance is native.
        /// </summary>
        /// <param name="document">DMS Document.</param>
        /// <param name="physicalFileName">A physical name of native file to insert.</param>
        /// <param name="position">Position where the file should be inserted.</param>
        void InsertPhysicalFile(IDmsDocument document, string physicalFileName, int position = 0);

        /// <summary>
        /// Inserts native files to the specified composed native document.
        /// Before insertion instance of <see cref="IDmsDocument"/> must be initialised via <see cref="CreateInitialNativeDocument"/>,
        /// then the storage type of the document instance is native.
        /// </summary>
        /// <param name="document">DMS Document.</param>
        /// <param name="filesToInsert">A collection of physical names of native files to insert.</param>
        /// <param name="position">Position where the file should be inserted.</param>
        void InsertPhysicalFiles(IDmsDocument document, IReadOnlyList<string> filesToInsert, int position = 0);

        /// <summary>
        /// Replaces the native file at the specified index in the specified composed native document.
        /// Before insertion instance of <see cref="IDmsDocument"/> must be initialised via <see cref="CreateInitialNativeDocument"/>,
        /// then the storage type of the document instance is native.
        /// </summary>
        /// <param name="document">DMS Document.</param>
        /// <param name="physicalFileName">A physical name of native file to replace.</param>
        /// <param name="position">Position where the file should be replaced.</param>
        void ReplacePhysicalFile(IDmsDocument document, string physicalFileName, int position = 0);

        /// <summary>
        /// Checks whether the given sub-document belongs to the given root.
        /// </summary>
        /// <param name="rootDocument">The root DMS Document.</param>
        /// <param name="subDocument">The sub DMS Document.</param>
        bool CheckDmsDocumentIsStructure(IDmsDocument rootDocument, IDmsDocument subDocument);
    }
}
