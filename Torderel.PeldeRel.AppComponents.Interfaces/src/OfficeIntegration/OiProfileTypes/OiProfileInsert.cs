/*
 * Defines the insert profile, which adds one flag to the shared profile data. It does not override
 * CreateCopy, so copying it through OiProfileBase yields null.
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes
{
    /// <summary>
    /// DMS OfficeIntegration profile type 'Insert' <br>
    /// (= successor to MapMask.exe.config's MaskProfileInsert)
    /// </summary>
    public class OiProfileInsert : OiProfileBase
    {
        /// <summary>
        /// Passes the application to the base, which fixes it for the profile's lifetime.
        /// </summary>
        public OiProfileInsert(OiApplication application) : base(application)
        {
        }
        
        /// <summary>
        /// insert document into the document and not as attachment-container
        /// </summary>
        public bool AttachAsOriginalFile { get; set; }
    }
    //###################################################################################################################################################
}
