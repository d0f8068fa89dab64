/*
 * Checks Office-integration profiles: one profile by generic type, one profile by a runtime Type,
 * or all profiles of an application at once.
 */
using System;

using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes;

namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileServices
{
    public interface IOiProfileValidator
    {
        /// <summary>
        /// Liefert Anhand des Profiles zurück ob dieses gültig ist.
        /// </summary>
        /// <param name="oiProfile">das Profil welches geprüft werden soll.</param>
        /// <returns><c>True</c> Profil ist ok, ansonsten <c>False</c></returns>
        bool ValidateProfile<TProfile>(TProfile oiProfile) where TProfile : OiProfileBase;

        /// <summary>
        /// Liefert Anhand des Profiles zurück ob dieses gültig ist.
        /// </summary>
        /// <param name="oiProfile">das Profil welches geprüft werden soll.</param>
        /// <returns><c>True</c> Profil ist ok, ansonsten <c>False</c></returns>
        bool ValidateProfile(Type oiProfileType,
                             OiProfileBase oiProfile);

        /// <summary>
        /// Checks every profile of the given application at once; the IProfileValidationResult
        /// passed in has an InvalidProfiles collection where invalid profiles can be collected, and
        /// the bool gives the overall outcome.
        /// </summary>
        bool ValidateApplicationProfiles(OiApplication application, IProfileValidationResult result);
    }
}
