/*
 * Contract for the application manager, which starts and terminates the core services, loads
 * plug-ins by name, location and type, resolves services by key and runs actions.
 */
namespace Torderel.PeldeRel.Shared.PrivateInterfaces
{
    using System;
    using Interfaces;

    /// <summary>
    /// Manages the DFL Core Services (Plug-Ins, Extensions, Services).
    /// </summary>
    public interface IApplicationManager
    {
        /// <summary>
        /// The flag is passed by ref, so the implementation both reads it and may change it,
        /// altering the caller's search state during this lookup.
        /// </summary>
        object GetDflServiceFromKey(string key, ref bool continueSearch);

        void LoadDflPlugIn(string plugInName, string plugInLocation, DflPlugInType plugInType);

        void Start();

        void Terminate();

        void Execute(Action action);

        /// <summary>
        /// Forces to load the configured security plug-in. 
        /// It is supposed to be used from the base GUI only.
        /// </summary>
        bool GuardSecurityPlugin();          
    
        void GuardComponentPlugIn(string plugInName, string plugInLocation);
    }
}
