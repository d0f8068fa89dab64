/*
 * Another data-side source that returns only the full classic field list, with the same signature
 * as IClassicFieldController.GetAllClassicFields.
 */
using System.Collections.Generic;
using PeldeRel.Migration.CustomFieldMapper.Interface.BusinessObjects;

namespace PeldeRel.Migration.CustomFieldMapper.Interface.Data
{
    public interface ISaperionController
    {
        IEnumerable<ClassicField> GetAllClassicFields();
    }
}
