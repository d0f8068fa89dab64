/*
 * Defines the add profile, which links to an archive profile, a mail archive profile and a query
 * profile, each marked MandatoryField without type arguments. It does not override CreateCopy, so
 * copying it through OiProfileBase yields null.
 */
using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.MetaData;

namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes
{
    /// <summary>
    /// DMS OfficeIntegration profile type 'Add' <br>
    /// (= successor to MapMask.exe.config's MaskProfileAdd)
    /// </summary>
    [UseCase("Anhängen-Profil")]
    public class OiProfileAdd : OiProfileBase
    {
        public OiProfileAdd(OiApplication application) : base(application)
        {
        }

        /// <summary>
        /// Linked delegate ArchiveProfile to process in archive-mode
        /// </summary>
        [MandatoryField]
        public OiProfileArchive ArchiveProfile { get; set; }

        /// <summary>
        /// Mail counterpart of ArchiveProfile, and equally required.
        /// </summary>
        [MandatoryField]
        public OiProfileArchiveMail ArchiveMailProfile { get; set; }

        /// <summary>
        /// Linked delegate Profile to process in query-mode
        /// </summary>
        [MandatoryField]
        public OiProfileQuery QueryProfile { get; set; }
    }
    //###################################################################################################################################################
}
