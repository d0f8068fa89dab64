/*
 * Trace codes of the AssociationMaskControl module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        public class AssociationMaskControlModule : Recorder.OpCodes.SharedLayerComponent
        {
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.AssociationMaskControl, code, tags);
            }

            public static readonly OPCode MaskControl = Create(1);
        }
    }
}
