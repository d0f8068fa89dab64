/*
 * Maps one classic area, by its Guid, to a primary mapping type plus separate choices for
 * client-related and case-file-related documents.
 */
using System;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class AreaMapping
    {
        public Guid AreaDmsClassic { get; set; }

        public AreaMappingType PrimaryMapping { get; set; }

        public AreaMappingChoice DocumentsClientRelated { get; set; }

        public AreaMappingChoice DocumentsCaseFileRelated { get; set; }
    }
}
