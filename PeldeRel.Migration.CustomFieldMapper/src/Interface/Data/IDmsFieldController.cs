/*
 * Data-side source of the new system's custom fields, which DmsFieldManager passes through
 * unchanged.
 */
using System.Collections.Generic;
using PeldeRel.Migration.CustomFieldMapper.Interface.BusinessObjects;

namespace PeldeRel.Migration.CustomFieldMapper.Interface.Data
{
    public interface IDmsFieldController
    {
        IEnumerable<DmsField> GetCustomDmsFields();
    }
}
