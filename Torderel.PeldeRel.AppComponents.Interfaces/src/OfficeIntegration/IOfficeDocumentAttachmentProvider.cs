/*
 * Capability for documents that hold their own attachments: list them as attachment adapters and
 * add a file under a display name. The list comes back as IReadOnlyList, so callers cannot add to
 * it and use AddNewAttachment instead.
 */
using System.Collections.Generic;

namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration
{
    public interface IOfficeDocumentAttachmentProvider
    {
        /// <summary>
        /// The document allows attachments of its own. Make sure to return a list of attachments it contains, even empty ones (Lists of length 0).
        /// </summary>
        /// <returns>List<IOfficeAttachmentAdapter> containing information about all attachments the native document contains.</returns>
        IReadOnlyList<IOfficeAttachmentAdapter> ProvideAttachments();

        /// <summary>
        /// Add a new attachment to the list of attachments contained within the document (native)
        /// </summary>
        /// <param name="fullName">Fully qualified path name of the attachment</param>
        /// <param name="displayName">Name to be displayed for the attachment</param>
        void AddNewAttachment(string fullName, string displayName);
    }
}
