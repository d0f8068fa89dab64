/*
 * Defines the document archiving profile: the shared profile data plus switches for add mode,
 * closing after filing, a default comment and hiding the revision mask. Clone works like the mail
 * profile's version. It builds a new profile for the same application, copies each property and
 * clones every field mapping into a new list, and CreateCopy returns that clone typed as
 * OiProfileBase.
 */
using System.Collections.Generic;

namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes
{
    /// <summary>
    /// DMS OfficeIntegration profile type 'Archive' <br>
    /// (= successor to MapMask.exe.config's MaskProfileArchive)
    /// </summary>
    public class OiProfileArchive : OiProfileBase, System.ICloneable
    {
        public OiProfileArchive(OiApplication application) : base(application)
        {
        }

        /// <summary>
        /// Hide Filing-Process in Office application's explorer-inspector? <br>
        /// (true is SendAutomatic, false is SendManually)
        /// </summary>
        public bool AddModeOnly { get; set; }

        /// <summary>
        /// Close Office-Application after Filing-Process regardless of whether
        /// the document is filed or not
        /// </summary>
        public bool ArchiveAndClose { get; set; }

        /// <summary>
        /// Predefined filing-process comment
        /// </summary>
        public string DefaultComment { get; set; }

        /// <summary>
        /// Hides the filing-revision mask used to enter a filing-comment
        /// </summary>
        public bool HideRevisionMask { get; set; }

        /// <summary>
        /// Clone this <see cref="OiProfileBase"/> instance incl. all it's related properties
        /// </summary>
        /// <remarks>Stuff implementing this interface should return a cloned instance, aka a deep clone by value (NOT by reference)</remarks>
        /// <returns>Clone of this <see cref="OiProfileBase"/> instance</returns>
        public object Clone()
        {
            // A new list, so the copy does not share its mapping collection with the original.
            var mappings = new List<FieldMapping>();

            // Requires Mappings to be set; a null collection throws here.
            foreach (var mapping in this.Mappings) {
                // Each mapping is cloned separately; the type test never fails for
                // FieldMapping.Clone.
                if (mapping.Clone() is FieldMapping clonedMapping) {
                    mappings.Add(clonedMapping);
                }
            }

            // Status and Image are left out, so the copy has both null. A property added to this
            // class or to the base must be added here too, or the copy loses it.
            var result = new OiProfileArchive(Application)
            {
                AddModeOnly = this.AddModeOnly,
                ArchiveAndClose = this.ArchiveAndClose,
                DefaultComment = this.DefaultComment,
                HideRevisionMask = this.HideRevisionMask,
                Active = this.Active,
                AskForFilename = this.AskForFilename,
                Ddc = this.Ddc,
                GroupList = this.GroupList,
                HideMask = this.HideMask,
                HideRevisionComment = this.HideRevisionComment,
                Mappings = mappings,
                Mask = this.Mask,
                Name = this.Name,
                SectionKey = this.SectionKey,
                SysClient = this.SysClient,
                UserList = this.UserList,
            };

            return result;
        }
        
        /// <summary>
        /// Replaces the base method's null result with a real copy.
        /// </summary>
        public override OiProfileBase CreateCopy()
        {
            return  Clone() as OiProfileBase;
        }
    }
    //###################################################################################################################################################
}
