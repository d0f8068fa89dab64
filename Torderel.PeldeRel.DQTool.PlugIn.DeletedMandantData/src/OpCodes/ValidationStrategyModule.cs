/*
 * Supplies the three codes that ValidationStrategy passes to its recorder scopes: Execute,
 * GetStatus and IsDmsProviderDataToLarge. Each is created once through Create with codes 1 to 3.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.OpCodes
{
    /// <summary>
    /// This type contains all OPCode definitions of the Module 'ValidationStrategy' of the Component 'DeletedMandantData'.
    /// </summary>
    public sealed class ValidationStrategyModule : PluginDeletedMandantComponent
    {
        /// <summary>
        /// Binds the codes to the ValidationStrategy module, so they differ from the equal numbers
        /// in the other module classes.
        /// </summary>
        private const Module MODULE = Module.ValidationStrategy;

        static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.Torderel, (int)APPLICATION, (int)DmsApplication.Component.DeletedMandantData, (int)MODULE, code, tags);
        }

        /// <summary>
        /// Operation: Execute
        /// </summary>
        public static readonly OPCode Execute = Create(1);

        /// <summary>
        /// Operation: GetStatus
        /// </summary>
        public static readonly OPCode GetStatus = Create(2);

        /// <summary>
        /// Operation: IsDmsProviderDataToLarge
        /// </summary>
        public static readonly OPCode IsDmsProviderDataToLarge = Create(3);
    }
}
