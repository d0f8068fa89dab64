/*
 * Internal contract for the mapping workflow: which fields remain available, adding and removing
 * mappings, and saving them.
 */
using System.Collections.Generic;
using PeldeRel.Migration.CustomFieldMapper.Interface.BusinessObjects;

namespace PeldeRel.Migration.CustomFieldMapper.Interface.Business
{
    internal interface IMappingManager
    {
        IEnumerable<ClassicField> GetAvailableClassicFields(IEnumerable<ClassicField> classicFields, IEnumerable<FieldMapping> mappedFields);
        IEnumerable<DmsField> GetAvailableDmsFields(ClassicField classicField, IEnumerable<DmsField> dmsFields, IEnumerable<FieldMapping> mappedFields);

        /// <summary>
        /// Both methods take the current mappings and return the resulting set. The caller
        /// therefore holds the list and must keep the returned one.
        /// </summary>
        IEnumerable<FieldMapping> AddFieldMapping(FieldMapping fieldMapping, IEnumerable<FieldMapping> mappedFields);
        IEnumerable<FieldMapping> RemoveFieldMapping(FieldMapping fieldMapping, IEnumerable<FieldMapping> mappedFields);

        bool AreFieldMappingsAlreadySaved();
        void SaveFieldMappings(IEnumerable<FieldMapping> mappedFields);
    }
}
