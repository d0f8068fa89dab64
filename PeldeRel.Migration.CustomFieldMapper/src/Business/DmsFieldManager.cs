/*
 * Supplies the new system's custom fields as mapping targets by passing the call straight to the
 * injected IDmsFieldController. It holds nothing but that reference.
 */
using System.Collections.Generic;
using PeldeRel.Migration.CustomFieldMapper.Interface.Business;
using PeldeRel.Migration.CustomFieldMapper.Interface.BusinessObjects;
using PeldeRel.Migration.CustomFieldMapper.Interface.Data;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.CustomFieldMapper.Business
{
    [Service(typeof(IDmsFieldManager))]
    public class DmsFieldManager : IDmsFieldManager
    {
        private readonly IDmsFieldController _dmsFieldController;

        [InjectionConstructor]
        public DmsFieldManager([ServiceDependency] IDmsFieldController dmsFieldController)
        {
            _dmsFieldController = dmsFieldController;
        }

        /// <summary>
        /// Returns the controller's sequence as it is, with no filtering.
        /// </summary>
        public IEnumerable<DmsField> GetCustomDmsFields()
        {
            return _dmsFieldController.GetCustomDmsFields();
        }
    }
}
