/*
 * Normal is an alias of None, and both are 0; Error is 1 and Inactiv is 2.
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes
{
    public enum
        OiProfileUseageState
    {
        None,
        Normal = None,
        Error,
        Inactiv,
        /// <summary>A profile whose mandatory fields are not all mapped (set by 108's validation).</summary>
        RequiredFieldsNotFullfilled
    }
}
