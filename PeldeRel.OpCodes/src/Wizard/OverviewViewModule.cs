/*
 * Op codes of the migration wizards' OverviewView module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    public sealed class OverviewViewModule : WizardComponent
    {
        /// <summary>
        /// Module value 8 in WizardComponent's enum, so these four OPCodes carry component 24 and
        /// module 8.
        /// </summary>
        private const Module MODULE = Module.OverviewView;

        public static readonly OPCode AddBindingsForTile = Create(1);

        /// <summary>
        /// Dispose here is a static OPCode field, not a method; codes 1 to 4 follow the
        /// alphabetical field order.
        /// </summary>
        public static readonly OPCode Dispose = Create(2);

        public static readonly OPCode OnLoad = Create(3);

        public static readonly OPCode SetWorkItemOnTiles = Create(4);

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
