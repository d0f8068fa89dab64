using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using System;
using System.ComponentModel;

namespace PeldeRel.Pea.Client.Base.InternalInterface.Business
{
    /// <summary>
    /// Manager für Mandanten
    /// </summary>
    public interface IClientManager
    {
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

        /// <summary>
        /// Speichert die Ausschlussliste
        /// </summary>
        /// <param name="exclusionList">Ausgeschlossene Mandanten</param>
        /// <param name="clientsToRemove">Zu löschende Mandanten</param>
        /// <returns>Erfolgsmeldung</returns>
        bool SaveExclusionList(BindingList<ITaxClient> exclusionList, BindingList<ITaxClient> clientsToRemove);
    }
}
