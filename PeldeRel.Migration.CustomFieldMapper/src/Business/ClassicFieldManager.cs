/*
 * Picks the classic index fields offered for mapping by combining three lists from the injected
 * controller: all fields, default fields and a white list. It keeps no state beyond the controller
 * reference it receives by constructor injection.
 */
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Migration.CustomFieldMapper.Interface.BusinessObjects;
using PeldeRel.Migration.CustomFieldMapper.Interface.Business;
using PeldeRel.Migration.CustomFieldMapper.Interface.Data;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;


namespace PeldeRel.Migration.CustomFieldMapper.Business
{
    [Service(typeof(IClassicFieldManager))]
    public class ClassicFieldManager : IClassicFieldManager
    {
        private readonly IClassicFieldController _classicFieldController;

        [InjectionConstructor]
        public ClassicFieldManager([ServiceDependency] IClassicFieldController classicFieldController)
        {
            _classicFieldController = classicFieldController;
        }

        public IEnumerable<ClassicField> GetCustomClassicFields()
        {
            // This is copied into an array because both Except and Intersect below read it. The
            // default and white-list sequences stay lazy and are read only when the caller
            // enumerates the result.
            var allClassicFields = GetAllClassicFields().ToArray();

            var defaultClassicFields = GetDefaultClassicFields();
            var whiteListClassicFields = GetWhiteListClassicFields();

            var classicFieldsOnWhiteList = allClassicFields.Except(defaultClassicFields);
            var classicFieldsOnDefaultAndWhiteList = allClassicFields.Intersect(whiteListClassicFields);

            // The result holds every field that is not a default field, plus every white-listed
            // field. Union drops duplicates using ClassicField's own equality. Example: all
            // {A,B,C}, default {B,C}, white list {C} gives {A} and {C}, so the result is {A,C}. A
            // white-listed field missing from all fields is never returned.
            return classicFieldsOnWhiteList.Union(classicFieldsOnDefaultAndWhiteList);
        }

        private IEnumerable<ClassicField> GetAllClassicFields()
        {
            return _classicFieldController.GetAllClassicFields();
        }

        private IEnumerable<ClassicField> GetDefaultClassicFields()
        {
            return _classicFieldController.GetDefaultClassicFields();
        }

        private IEnumerable<ClassicField> GetWhiteListClassicFields()
        {
            return _classicFieldController.GetWhiteListClassicFields();
        }
    }
}
