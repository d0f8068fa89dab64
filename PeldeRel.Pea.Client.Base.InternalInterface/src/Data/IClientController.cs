using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using System;
using System.ComponentModel;

namespace PeldeRel.Pea.Client.Base.InternalInterface.Data
{
    /// <summary>
    /// Controller für Client-Einstellungen
    /// </summary>
    public interface IClientController
    {
        /// <summary>
        /// Die ausgeschlossenen Mandanten setzen
        /// </summary>
        /// <param name="clientId">TaxClientID</param>
        /// <param name="isIgnored">wird der Mandant ignoriert</param>
        void SetIgnoredClient(string clientId, bool isIgnored);

        /// <summary>
        /// Die ausgeschlossenen Mandanten abfragen
        /// </summary>
        /// <returns>Liste der ausgeschlossenen Berater</returns>
        BindingList<ITaxClient> GetIgnoredClients();

        /// <summary>
        /// Gibt einen Mandanten anhand der MandantGuid zurück
        /// </summary>
        /// <param name="clientGuid">MandantGuid</param>
        /// <returns>Mandant</returns>
        ITaxClient GetClientByGuid(Guid clientGuid);
    }
}
