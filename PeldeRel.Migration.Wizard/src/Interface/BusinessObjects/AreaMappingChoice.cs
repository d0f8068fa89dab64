/*
 * One target choice for a classic area's documents. AreaDms is a nullable id, so a choice may name
 * no target area, and Enabled and Visible carry the choice's UI state.
 */
using System;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class AreaMappingChoice
    {
        public AreaMappingType Type { get; set; }

        public Guid AreaDmsClassic { get; set; }

        public int? AreaDms { get; set; }

        public bool IsStandardAreaDms { get; set; }

        public bool Enabled { get; set; }

        public bool Visible { get; set; }
    }
}
