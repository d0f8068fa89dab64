using System;
using System.Collections.Generic;

using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes;

namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileServices
{
    /// <summary>
    /// Interface zum OI Profile Service
    /// </summary>
    public interface IOiProfileService
    {
        /// <summary>
        /// Holt Profile einer Anwendung
        /// </summary>
        /// <typeparam name="TProfile">Typ des gesuchten Profils</typeparam>
        /// <param name="application">Anwendung deren Profile man auflisten will</param>
        /// <returns>Liste mit Profilen der Anwendung</returns>
        IEnumerable<TProfile> GetApplicationProfiles<TProfile>(OiApplication application) where TProfile : OiProfileBase;

        /// <summary>
        /// Holt Profile der Anwendung
        /// </summary>
        /// <typeparam name="TProfile">Typ des gesuchten Profils</typeparam>
        /// <param name="application">Anwendung deren Profile man auflisten will</param>
        /// <param name="getOnlyActiveProfiles">Nur benutzte Profile holen</param>
        /// <returns>Liste mit Profilen des Typen der Anwendung</returns>
        IEnumerable<TProfile> GetApplicationProfiles<TProfile>(OiApplication application, bool getOnlyActiveProfiles) where TProfile : OiProfileBase;

        /// <summary>
        /// Holt Profile einer Anwendung
        /// </summary>
        /// <param name="application">Anwendung deren Profile man auflisten will</param>
        /// <param name="oiProfileType">Typ des gesuchten Profils</param>
        /// <returns>Liste mit Profilen des Typen der Anwendung</returns>
        IEnumerable<OiProfileBase> GetApplicationProfiles(OiApplication application, Type oiProfileType, string userName);

        /// <summary>
        /// Holt Profile der Anwendung
        /// </summary>
        /// <param name="application">Anwendung deren Profile man auflisten will</param>
        /// <param name="oiProfileType">Typ des gesuchten Profils</param>
        /// <param name="getOnlyActiveProfiles">Nur benutzte Profile holen</param>
        /// <returns>Liste mit Profilen des Typen der Anwendung</returns>
        IEnumerable<OiProfileBase> GetApplicationProfiles(OiApplication application, Type oiProfileType, bool getOnlyActiveProfiles, string userName);

        /// <summary>
        /// Holt ein Profil anhand des Namen
        /// </summary>
        /// <typeparam name="TProfile">Gesuchter Profiltyp</typeparam>
        /// <param name="application">Anwendung</param>
        /// <param name="name">Name des Profils</param>
        /// <returns>Gefundenes Profil oder null</returns>
        TProfile GetApplicationProfileByName<TProfile>(OiApplication application, string name) where TProfile : OiProfileBase;

        /// <summary>
        /// Prüft die übergebenen Profile auf Gültigkeit
        /// </summary>
        /// <param name="profileList">Liste mit zu prüfenden Profilen</param>
        /// <returns>Liste an ungültigen Profilen</returns>
        Dictionary<string, OiProfileBase> ValidateProfiles(List<OiProfileBase> profileList);
    }
}
