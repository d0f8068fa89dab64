/*
 * Defines the fixed set of trace codes that the hosting code hands to the recorder when it opens
 * record scopes and records errors, so each step can be told apart in the trace output. Every code
 * is a static read-only field built once, at type initialisation, by the single private factory.
 * All codes therefore share one domain, one severity, one initial state and the module constant,
 * and differ only in their number. The numbers fall into three groups: 1 to 13, 20 to 28 plus 30,
 * and 40 to 45. DflFunctionsProvider uses the 40s for the scopes of its plug-in and service
 * methods, 24 and 25 for its two type lookups and 12 for the security plug-in check.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes
{
    /// <summary>
    /// OpCode-module for Namespace Torderel.PeldeRel.Shared.Base.DflHosts
    /// </summary>
    public sealed class DflHostsModule : SharedLayerComponent
    {
        #region Constants

        /// <summary>
        /// The module-constant (33 = DflHosts namespace)
        /// </summary>
        private const Module MODULE = Module.DflHosts;

        #endregion

        #region Private methods for Create OPCodes

        /// <summary>
        /// Creates the OPCode with the following permanent parameters: Domain=Application / Type=Independent / Level=Debug / Activation=Off
        /// </summary>
        /// <param name="code">opcode-code (1..999!)</param>
        /// <param name="tags">opcode-tags</param>
        /// <returns>opcode</returns>
        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            // Every field below goes through this call and none passes tags, so the number is the
            // only thing that tells one code from another within the shared module; a new field
            // has to take a number not yet used here, such as 14 or 29, or its trace entries
            // cannot be told apart from an existing code's. The static fields run this method in
            // declaration order during type initialisation, which works because it reads only the
            // compile-time constant MODULE and no other static field; a factory that read a static
            // field declared further down would see that field still at its default value.
            return new OPCode((OPDomain)15, (long)RecorderSeverity.DEBUG, (long)RecorderState.OFF, (int)MODULE, code, tags);
        }

        #endregion
        #region Public OPCode Readonly Fields

        /// <summary>
        /// DflHosts-OPCode (services-location) 1
        /// </summary>
        public static readonly OPCode GetDflServiceFromKey = Create(1);

        /// <summary>
        /// DflHosts-OPCode (services-location) 2
        /// </summary>
        public static readonly OPCode ExecuteDflRequestSync = Create(2);

        /// <summary>
        /// DflHosts-OPCode (services-location) 3
        /// </summary>
        public static readonly OPCode ExecuteDflRequestAsync = Create(3);

        /// <summary>
        /// DflHosts-OPCode (services-location) 4
        /// </summary>
        public static readonly OPCode TerminateDflApplication = Create(4);

        /// <summary>
        /// DflHosts-OPCode (services-location) 5
        /// </summary>
        public static readonly OPCode GetDflService = Create(5);

        /// <summary>
        /// DflHosts-OPCode (services-location) 6
        /// </summary>
        public static readonly OPCode LoadDflPlugIn = Create(6);

        /// <summary>
        /// DflHosts-OPCode (application-location) 7
        /// </summary>
        public static readonly OPCode Start = Create(7);

        /// <summary>
        /// DflHosts-OPCode (application-location) 8
        /// </summary>
        public static readonly OPCode Terminate = Create(8);

        /// <summary>
        /// DflHosts-OPCode (application-location) 9
        /// </summary>
        public static readonly OPCode CreateApplicationThreadContext = Create(9);

        /// <summary>
        /// DflHosts-OPCode (application-location) 10
        /// </summary>
        public static readonly OPCode CreateApplicationRepresentation = Create(10);

        /// <summary>
        /// DflHosts-OPCode (application-location) 11
        /// </summary>
        public static readonly OPCode GuardSecurityPlugin = Create(11);

        /// <summary>
        /// DflHosts-OPCode (application-location) 12
        /// </summary>
        public static readonly OPCode EnsureSecurityPlugIn = Create(12);

        /// <summary>
        /// DflHosts-OPCode (application-location) 13
        /// </summary>
        public static readonly OPCode GuardComponentPlugIn = Create(13);

        /// <summary>
        /// DflHosts-OPCode (application-location) 20
        /// </summary>
        public static readonly OPCode GetServiceFromKey = Create(20);

        /// <summary>
        /// DflHosts-OPCode (application-location) 21
        /// </summary>
        public static readonly OPCode LoadPlugIn = Create(21);

        /// <summary>
        /// DflHosts-OPCode (application-location) 22
        /// </summary>
        public static readonly OPCode LoadComponentPlugIn = Create(22);

        /// <summary>
        /// DflHosts-OPCode (application-location) 23
        /// </summary>
        public static readonly OPCode LoadAssemblyPlugIn = Create(23);

        /// <summary>
        /// DflHosts-OPCode (application-location) 24
        /// </summary>
        public static readonly OPCode GetServiceTypeFromServicesCollection = Create(24);

        /// <summary>
        /// DflHosts-OPCode (application-location) 25
        /// </summary>
        public static readonly OPCode GetServiceTypeFromTypeCatalog = Create(25);

        /// <summary>
        /// DflHosts-OPCode (application-location) 26
        /// </summary>
        public static readonly OPCode SetUpMainSynchronizationContext = Create(26);

        /// <summary>
        /// DflHosts-OPCode (application-location) 27
        /// </summary>
        public static readonly OPCode EnsureComponentPlugIn = Create(27);

        /// <summary>
        /// DflHosts-OPCode (application-location) 28
        /// </summary>
        public static readonly OPCode AssemblyCodeBase = Create(28);

        /// <summary>
        /// DflHosts-OPCode (application-location) 30
        /// </summary>
        public static readonly OPCode SynchronizationContextSetter = Create(30);

        /// <summary>
        /// DflHosts-OPCode (application-location) 40
        /// </summary>
        public static readonly OPCode FunctionGetServiceFromKey = Create(40);

        /// <summary>
        /// DflHosts-OPCode (application-location) 41
        /// </summary>
        public static readonly OPCode FunctionLoadPlugIn = Create(41);

        /// <summary>
        /// DflHosts-OPCode (application-location) 42
        /// </summary>
        public static readonly OPCode FunctionLoadComponentPlugIn = Create(42);

        /// <summary>
        /// DflHosts-OPCode (application-location) 43
        /// </summary>
        public static readonly OPCode FunctionLoadAssemblyPlugIn = Create(43);

        /// <summary>
        /// DflHosts-OPCode (application-location) 44
        /// </summary>
        public static readonly OPCode FunctionEnsureComponentPlugIn = Create(44);

        /// <summary>
        /// DflHosts-OPCode (application-location) 45
        /// </summary>
        public static readonly OPCode FunctionEnsureSecurityPlugIn = Create(45);
        #endregion
    }
}
