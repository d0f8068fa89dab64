/*
 * Declares a service that holds the current native mask and puts client, order and case-file data
 * into a data cache. Only client data can be read back; order and case-file data can only be set.
 */
using System.Diagnostics.CodeAnalysis;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Saperion.Interfaces.Presentation
{
    public interface IMaskDataPresetService
    {
        /// <summary>
        /// Muss vor jeder Operation der Datenbereitstellung aufgerufen werden, da die Saperion-Klasse eine Transient ist und 
        /// derzeit zwischen jedem Maskenaufruf eine Freigabe durch den .Net Framework Garbage Collector geschieht.
        /// </summary>
        void SetCurrentMask(object saperionMask);

        /// <summary>
        /// Client:in:Daten aus der DataCache holen.
        /// </summary>
        IClient GetClientData();

        /// <summary>
        /// Client:in:Daten im DataCache speichern.
        /// </summary>
        void SetClientData(IClient client);

        /// <summary>
        /// Auftrag:s:Daten im DataCache speichern.
        /// </summary>
        void SetOrderData(IOrder order);

        /// <summary>
        /// Akte:n:Daten im DataCache setzen.
        /// </summary>
        void SetCaseFileData(ICaseFile caseFile);
    }
}
