using System;

namespace PeldeRel.Pea.Client.Base.InternalInterface.Business
{
    /// <summary>
    /// Interface für Autorisierung
    /// </summary>
    public interface IPeaAuthorizationService
    {
        /// <summary>
        /// Ist der Benutzer berechtigt Einstellungen zu verändern oder nur anzusehen?
        /// </summary>
        /// <returns>Wahr, wenn der Benutzer Einstellungen verändern darf, ansonsten Falsch</returns>
        bool IsUserAllowedToChangeSettings();

        /// <summary>
        /// Ist der Benutzer über<c>guid</c>eine Beratung berechtigt als Korrespondenzpartner zu fungieren?
        /// </summary>
        /// <param name="guid">Korrespondenzpartner-Guid</param>
        /// <returns>Wahr wenn berechtigt, ansonsten Falsch</returns>
        bool IsCorrespondencePartnerAllowed(string guid);
    }
}
