/*
 * Defines the query profile, which adds nothing to the shared profile data. OiProfileAdd links one
 * as its query delegate, and CreateCopy on it returns null.
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes
{
    /// <summary>
    /// DMS OfficeIntegration profile type 'Query' <br>
    /// (= successor to MapMask.exe.config's MaskProfileQuery)
    /// </summary>
    public class OiProfileQuery : OiProfileBase
    {
        public OiProfileQuery(OiApplication application) : base(application)
        {
        }
    }
    //###################################################################################################################################################
}
