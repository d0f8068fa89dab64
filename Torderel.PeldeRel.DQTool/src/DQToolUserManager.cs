/*
 * The DQ host example's user list: the archive users (XSUSR_SCHEMA) read through the DMS data-model access, those whose
 * index state is below 65000.
 */
using System.Collections.Generic;
using System.Linq;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.DQTool.Host
{
    public class DQToolUserManager : IDQToolUserManager
    {
        private readonly IDmsDataModelAccessService _accessService;

        public DQToolUserManager(IDmsDataModelAccessService accessService)
        {
            _accessService = accessService;
        }

        public IList<IUserSchema> GetFiltedredActiveUsers() =>
            _accessService.AsDataModelAccess<IUserSchema>().Read().Where(user => user.SysIndexState < IndexState.Deleted).ToList();
    }
}
