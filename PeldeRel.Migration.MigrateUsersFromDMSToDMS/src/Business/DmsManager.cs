/*
 * Business-layer entry point that answers three questions: whether the DMS is available, which
 * DokAb data path is active, and which DokAb data paths exist. It forwards each call unchanged to
 * the injected IDmsController.
 */
using System.Collections.Generic;
using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.Business;
using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Business
{
    [Service(typeof(IDmsManager))]
    public class DmsManager : IDmsManager
    {
        /// <summary>
        /// Set once by the injection constructor. Nothing is cached, so every call reaches the
        /// controller again.
        /// </summary>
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

        public string GetActiveDbPathDokAb()
        {
            return _dmsController.GetActiveDbPathDokAb();
        }

        public IList<string> GetAllDbPathsDokAb()
        {
            return _dmsController.GetAllDbPathsDokAb();
        }
    }
}
