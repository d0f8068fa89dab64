/*
 * Defines the trace code for performance measurements of the Pea component. Each code is built
 * from the domain, application and component constants of the base classes plus this module's own
 * value.
 */
using PeldeRel.OpCodes;
using PeldeRel.Pea.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using JetBrains.Annotations;

namespace PeldeRel.Pea.FileSystemWatcher.Interface.OpCodes
{
    /// <summary>
    /// <para>Hint: The component <see cref="DmsApplication.Component.Pea" /> may host multiple modules.</para>
    /// </summary>
    [UsedImplicitly]
    public sealed class PerfAnalyzerModule : PeaComponent
    {
        private const Module MODULE = Module.PerfAnalyzer;

        /// <summary>
        /// When no tags are given, the code is created with OPCodeTags.None, as it is for
        /// Interaction.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None) =>
            new OPCode(DOMAIN, (int) APPLICATION, (int) COMPONENT, (int) MODULE, code, tags);

        public static readonly OPCode Interaction = Create(0x1);
    }
}
