/*
 * Defines the mail archiving profile: the shared profile data from OiProfileBase plus Outlook
 * switches for closing, deleting, bulk handling and attachment selection. Clone builds a new
 * profile for the same application, copies every listed property and gives the copy its own list
 * of cloned field mappings. CreateCopy hands that copy out through the base-class signature.
 */
using System.Collections.Generic;

namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes
{
    /// <summary>
    /// DMS OfficeIntegration profile type 'ArchiveMail' <br>
    /// (= successor to MapMask.exe.config's MaskProfileMail)
    /// </summary>
    public class OiProfileArchiveMail : OiProfileBase, System.ICloneable
    {
        public OiProfileArchiveMail(OiApplication application) : base(application)
        {
        }

        /// <summary>
        /// Hide processing in Outlook's explorer inspector? <br>
        /// (true is SendAutomatic, false is SendManually)
        /// </summary>
        public bool AddModeOnly { get; set; }

        /// <summary>
        /// close Outlook item inspector after archiving regardless of whether the document was archived or not
        /// </summary>
        public bool ArchiveAndClose { get; set; }

        /// <summary>
        /// delete Outlook item after archiving
        /// </summary>
        public bool ArchiveAndDelete { get; set; }

        /// <summary>
        /// allow multiple archiving actions on a single Outlook item
        /// </summary>
        public bool BulkMode { get; set; }
        
        /// <summary>
        /// archive copy as original file?
        /// </summary>
        public bool ArchiveOriginal { get; set; }
        
        /// <summary>
        /// should Outlook item's attachments be archived as well?
        /// </summary>
        public bool ArchiveAttachments { get; set; }
        
        /// <summary>
        /// allow choosing attachments at runtime?
        /// </summary>
        public bool AttachmentSelection { get; set; }
        
        /// <summary>
        /// archive attachments only (instead of Outlook attachment mail bricks!)
        /// </summary>
        public bool AttachmentsOnlyFiles { get; set; }

        /// <summary>
        /// allows to preselect attachments to be archived when selection dialog is provided
        /// </summary>
        public AttachmentsRuleType AttachmentsRule { get; set; }

        /// <summary>
        /// preselected attachments to be archived
        /// </summary>
        public string AttachmentsList { get; set; }

        /// <summary>
        /// Clone this <see cref="OiProfileBase"/> instance incl. all it's related properties
        /// </summary>
        /// <remarks>Stuff implementing this interface should return a cloned instance, aka a deep clone by value (NOT by reference)</remarks>
        /// <returns>Clone of this <see cref="OiProfileBase"/> instance</returns>
        public object Clone()
        {
            // A fresh list keeps the copy's mappings independent, so adding, removing or editing a
            // mapping in the copy leaves the original untouched.
            var mappings = new List<FieldMapping>();

            // Precondition: Mappings must be set, because the base class does not initialize it
            // and iterating a null collection throws.
            foreach (var mapping in Mappings) {
                // FieldMapping.Clone always returns a FieldMapping, so the type test never drops
                // an entry; a null entry in the collection would throw at this call.
                if (mapping.Clone() is FieldMapping clonedMapping) {
                    mappings.Add(clonedMapping);
                }
            }

            // Every other property is copied by value, and the strings stay shared but are
            // immutable. Status and Image are not copied, so the copy starts with both null. Any
            // property added to this class or to the base must also be added here, or the copy
            // silently drops it.
            var result = new OiProfileArchiveMail(Application)
            {
                AddModeOnly = AddModeOnly,
                ArchiveAndClose = ArchiveAndClose,
                ArchiveAndDelete = ArchiveAndDelete,
                ArchiveAttachments = ArchiveAttachments,
                ArchiveOriginal = ArchiveOriginal,
                AttachmentSelection = AttachmentSelection,
                AttachmentsOnlyFiles = AttachmentsOnlyFiles,
                AttachmentsList = AttachmentsList,
                AttachmentsRule = AttachmentsRule,
                BulkMode = BulkMode,
                Active = Active,
                AskForFilename = AskForFilename,
                Ddc = Ddc,
                GroupList = GroupList,
                HideMask = HideMask,
                HideRevisionComment = HideRevisionComment,
                Mappings = mappings,
                Mask = Mask,
                Name = Name,
                SectionKey = SectionKey,
                SysClient = SysClient,
                UserList = UserList,
            };

            return result;
        }
        
        /// <summary>
        /// Overrides the base version, which returns null, so callers holding an OiProfileBase get
        /// a real copy for this profile type.
        /// </summary>
        public override OiProfileBase CreateCopy()
        {
            return Clone() as OiProfileBase;
        }
    }
    //###################################################################################################################################################
}
