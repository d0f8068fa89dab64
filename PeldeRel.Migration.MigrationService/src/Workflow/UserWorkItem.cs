/*
 * Thin service that reads and sets the current migration user through IUserManager, which is
 * resolved from this work item's services on first use. The execution queue reads the caller's
 * user here when an entry is created, then sets that user again on the worker before the entry
 * runs.
 */
using PeldeRel.Migration.MigrationService.Interfaces.Workflow;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.Service.Interface.Workflow;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.Migration.Service.Interface.Business;

namespace PeldeRel.Migration.MigrationService.Workflow
{
	[Service(typeof(IUserWorkItem))]
    public class UserWorkItem : WorkItem, IUserWorkItem
    {

        private IUserManager _userManager;
        private IUserManager UserManager
		{
			get { return _userManager ?? (_userManager = Services.Get<IUserManager>(true)); }
		}

        public MigrationUser GetCurrentUser()
        {
            return UserManager.GetCurrentMigrationUser();
        }
        
        public void SetCurrentUser(MigrationUser migrationUser)
        {
            UserManager.SetCurrentMigrationUser(migrationUser);
        }
  	}
}
