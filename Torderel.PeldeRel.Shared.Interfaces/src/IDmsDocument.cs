/*
 * A document of any kind. It is a DTO and disposable, and it exposes name, subject and file path,
 * several identifiers, folder position and a property collection.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{

    /// <summary>
    /// Provides the generic functionality for each type of PELDEREL document.
    /// </summary>
    public interface IDmsDocument : IDmsBaseDto, IDisposable
    {
        /// <summary>
        /// ReadOnly, Subject and FileFullName have no setter, so callers can read them but not
        /// change them through this interface.
        /// </summary>
        bool ReadOnly { get; }

        string Name { get; set; }

        string Subject { get; }

        string FileFullName { get; }

        string XhDoc { get; set; }

        string UniqueDocId { get; set; }

        /// <summary>
        /// XhDoc, UniqueDocId and XxSysId are three separate identifiers, two strings and one int.
        /// DocumentProperties holds a matching key string for each.
        /// </summary>
        int XxSysId { get; set; }

        /// <summary>
        /// Gets the information whether the document is a link.
        /// </summary>
        bool IsLink { get; }

        /// <summary>
        /// Gets or sets the position of the document in the folder.
        /// </summary>
        int LeafPosition { get; set; }

        string LeafUid { get; set; }

        /// <summary>
        /// Gives keyed access to all properties of this document through IDmsDocumentProperties,
        /// using the key strings from DocumentProperties.
        /// </summary>
        IDmsDocumentProperties Properties { get; }

        string SysDocTypes { get; set; }
        DateTime SysTimeStamp { get; set; }
        string SysModifyUser { get; set; }
        int SysIndexState { get; set; }
        string SysRowId { get; set; }
    }
}
