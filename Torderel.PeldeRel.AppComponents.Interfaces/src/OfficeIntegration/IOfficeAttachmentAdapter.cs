/*
 * Wraps one attachment held inside a native Office item or document. It exposes the attachment's
 * names and path and can save it out as a physical file. FileNameNew and FullFileName are the only
 * settable name values, so code that renames or moves an attachment writes its result back through
 * them, while FileName, DisplayName and PathName are read-only. NativeAttachment is typed as
 * object, so callers cast it to the native attachment type.
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration
{
    public interface IOfficeAttachmentAdapter
    {
        /// <summary>
        /// Retrieves the native attachment of the specific office application
        /// </summary>
        object NativeAttachment { get; set; }

        /// <summary>
        /// Retrieves the display name of the attachment
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Retrieves the name of the attachment with extension (if any), but without the path. The name is the best guess to use when archiving the attachment separately.
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// This property is only for temporal reasons. The new FileName has to be written back to the OfficeAttachmentAdapter.
        /// </summary>
        string FileNameNew { get; set; }

        /// <summary>
        /// Returns the path of the attachment.
        /// </summary>
        string PathName { get; }

        /// <summary>
        /// This property is only for temporal reasons. FullFileName has to be written back to the OfficeAttachmentAdapter.
        /// </summary>
        string FullFileName { get; set; }

        /// <summary>
        /// Save the native attachment as a new physical file denoted by The new name has to consider the physical location (full filename?)
        /// </summary>
        /// <param name="pathName">Location to save the attachment at.</param>
        void SaveAsFile(string pathName);
    }
}
