/*
 * Contract for getting the classic fields that may be mapped, after the implementer's filtering.
 */
using System.Collections.Generic;
using PeldeRel.Migration.CustomFieldMapper.Interface.BusinessObjects;

namespace PeldeRel.Migration.CustomFieldMapper.Interface.Business
{
    public interface IClassicFieldManager
    {
        IEnumerable<ClassicField> GetCustomClassicFields();
    }
}
