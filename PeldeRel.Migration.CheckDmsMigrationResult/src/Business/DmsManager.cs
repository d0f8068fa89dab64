/*
 * Business-layer facade that forwards every query unchanged to the injected DMS controller, with
 * no caching or error handling of its own. Exceptions from the controller reach the caller as they
 * are. The exception is IsPeldeRelAvailable, where the controller itself maps failures that are
 * not system exceptions to false.
 */
using PeldeRel.Migration.CheckDmsMigrationResult.Interface.Business;
using PeldeRel.Migration.CheckDmsMigrationResult.Interface.Data;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.CheckDmsMigrationResult.Business
{
    [Service(typeof(IDmsManager))]
    public class DmsManager : IDmsManager
    {
        private readonly IDmsController _dmsController;

        [InjectionConstructor]
        public DmsManager([ServiceDependency] IDmsController dmsController)
        {
            _dmsController = dmsController;
        }

        public bool IsPeldeRelAvailable()
        {
            return _dmsController.IsPeldeRelAvailable();
        }

        public bool AreMigrationInfosAvailable()
        {
            return _dmsController.AreMigrationInfosAvailable();
        }

        public bool DocumentActionsXmlExist()
        {
            return _dmsController.DocumentActionsXmlExist();
        }

        public string GetDbPathDokAb()
        {
            return _dmsController.GetDbPathDokAb();
        }
    }
}
