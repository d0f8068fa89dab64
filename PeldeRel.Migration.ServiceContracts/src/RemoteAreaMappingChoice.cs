/*
 * Records one mapping decision: a type, the source area Guid, an optional target area id, and
 * flags for standard target, enabled and visible.
 */
using System;

namespace PeldeRel.Migration.ServiceContracts
{
    public class RemoteAreaMappingChoice
    {
        public RemoteAreaMappingType Type { get; set; }
        public Guid AreaDmsClassic { get; set; }
        public int? AreaDms { get; set; }
        public bool IsStandardAreaDms { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
    }
}
