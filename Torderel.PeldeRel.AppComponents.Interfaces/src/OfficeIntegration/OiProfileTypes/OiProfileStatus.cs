/*
 * Pairs a profile's usage state with text describing it; OiProfileBase.Status holds one, and the
 * archive profiles' clones leave it unset.
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes
{
    /// <summary>
    /// DMS OfficeIntegration OiProfile's usage-state representation
    /// </summary>
    public class OiProfileStatus
    {
        public OiProfileUseageState UsageState { get; set; }
        public string               UsageDescription { get; set; }
    }
    //###################################################################################################################################################
}
