/*
 * Op codes of the migration's RequirementsWorkItem module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    public sealed class RequirementsWorkItemModule : MigrationComponent
    {
        private const Module MODULE = Module.RequirementsWorkItem;

        /// <summary>
        /// The only op code of this module; a further field would take Create(2), and its name
        /// would not enter the resulting OPCode.
        /// </summary>
        public static readonly OPCode StartCheckRequirementsTask = Create(1);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
