/*
 * Data-side source of three classic field lists: all fields, defaults and a white list.
 * ClassicFieldManager combines them into the mappable set.
 */
using System.Collections.Generic;
using PeldeRel.Migration.CustomFieldMapper.Interface.BusinessObjects;

namespace PeldeRel.Migration.CustomFieldMapper.Interface.Data
{
    public interface IClassicFieldController
    {
        IEnumerable<ClassicField> GetAllClassicFields();
        IEnumerable<ClassicField> GetDefaultClassicFields();
        IEnumerable<ClassicField> GetWhiteListClassicFields();
    }
}
