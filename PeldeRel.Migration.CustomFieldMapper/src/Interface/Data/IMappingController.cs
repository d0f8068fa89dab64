/*
 * Data-side storage of mappings: it checks whether mappings already exist and saves the given
 * list.
 */
using System.Collections.Generic;
using PeldeRel.Migration.CustomFieldMapper.Interface.BusinessObjects;

namespace PeldeRel.Migration.CustomFieldMapper.Interface.Data
{
    public interface IMappingController
    {
        bool AreFieldMappingsAlreadySaved();
        void SaveFieldMappings(IEnumerable<FieldMapping> mappedFields);
    }
}
