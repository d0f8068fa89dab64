// Stand-in for the new DMS's business-object plug-in: file-number areas by their number (the area's short name) and new
// ones from migrated data, as rows of TORDEREL.u_bo_aktenzeichenbereiche in the DOKORG database (BoFileNumberAreaManager).
namespace PeldeRel.PlugIn.Bo
{
    using System;
    using System.Collections.Generic;
    using PeldeRel.Base.Interface.Business.Bo;
    using PeldeRel.Base.Interface.Dto.Bo;
    using PeldeRel.Base.Interface.Dto.BoMigration;
    using PeldeRel.Data;
    using PeldeRel.PlugIn.Bo.Interface;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IBoFileNumberAreaFacadeManager))]
    public class BoFileNumberAreaFacadeManager : IBoFileNumberAreaFacadeManager
    {
        private readonly ConnectionController connectionController;

        public BoFileNumberAreaFacadeManager([ServiceDependency] IConnectionController connectionController)
        {
            this.connectionController = (ConnectionController)connectionController;
        }

        public IList<BoFileNumberAreaDto> GetFileNumberAreaByNumber(string area) => BoFileNumberAreaManager.Find(this.connectionController, "bereich", area);

        public BoFileNumberAreaDto AddBoFileNumberArea(BoMigrationFileNumberAreaDto fileNumberArea) =>
            BoFileNumberAreaManager.Insert(this.connectionController, Guid.NewGuid(), fileNumberArea.Area, fileNumberArea.Description, DateTime.Now);
    }
}
