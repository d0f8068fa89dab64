/*
 * Contract for getting the new system's custom fields that can be chosen as mapping targets.
 */
using System.Collections.Generic;
using PeldeRel.Migration.CustomFieldMapper.Interface.BusinessObjects;

namespace PeldeRel.Migration.CustomFieldMapper.Interface.Business
{
    public interface IDmsFieldManager
    {
        IEnumerable<DmsField> GetCustomDmsFields();
    }
}
