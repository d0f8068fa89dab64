using System;
namespace PeldeRel.Pea.Client.Base.InternalInterface.Business
{
    /// <summary>
    /// Schnittstelle zum Smartfix.PluginSetup
    /// </summary>
    public interface ISmartfixManager
    {
        /// <summary>
        /// Aktualisiert den Mandanten im SmartFix
        /// </summary>
        /// <param name="mandantGuid">Mandantenmerkmal</param>
        void UpdateSmartfixClient(Guid mandantGuid);
        
        /// <summary>
        /// Initialisiert die Mandanten im SmartFix neu
        /// </summary>
        void ReinitializeSmartfixClient();

        /// <summary>
        /// Aktualisiert die Liste der DocTypes im SmartFix
        /// </summary>
        void ReinitializeSmartfixDoctype();
    }
}
