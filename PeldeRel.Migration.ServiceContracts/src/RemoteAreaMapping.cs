/*
 * Maps one old-archive area, named by both its Guid and its int id, to a primary mapping type. It
 * carries a separate choice for client-related documents and one for case-file-related documents.
 */
using System;

namespace PeldeRel.Migration.ServiceContracts
{
    public class RemoteAreaMapping
    {
        public Guid AreaDmsClassic { get; set; }
        public int AreaDmsClassicId { get; set; }
        public RemoteAreaMappingType PrimaryMapping { get; set; }
        public RemoteAreaMappingChoice DocumentsClientRelated { get; set; }
        public RemoteAreaMappingChoice DocumentsCaseFileRelated { get; set; }
    }
}
