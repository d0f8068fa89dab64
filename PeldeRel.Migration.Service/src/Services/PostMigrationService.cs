/*
 * Gives remote callers the post-migration report by forwarding to a post-migration work item
 * resolved lazily from the injected WorkItem. The constructor records under
 * MigrationControlServiceModule.Constructor, the same code the control service's constructor uses.
 */
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Service.Interface;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.OpCodes;

namespace PeldeRel.Migration.Service.Services
{
    [RemoteService(typeof(IPostMigrationService))]
    public class PostMigrationService : IPostMigrationService
    {
        ///<summary>
        /// Initializes a new instance of the <see cref="PostMigrationService"/> class.
        /// This constructor is executed when the service is being called remote.
        ///</summary>
        [InjectionConstructor]
        public PostMigrationService(
          [ServiceDependency]WorkItem workItem)
        {
            using (new RecorderScope(Reasons.Infos, MigrationControlServiceModule.Constructor))
            {
                _workItem = workItem;
            }
        }

        private readonly WorkItem _workItem;

        private IPostMigrationWorkItem _postMigrationWorkItem;
        private IPostMigrationWorkItem PostMigrationWorkItem
        {
            // Resolved once on first use and then reused from the backing field.
            get { return _postMigrationWorkItem ?? (_postMigrationWorkItem = _workItem.Services.Get<IPostMigrationWorkItem>(true)); }
        }

        public RemotePostMigrationReport GetPostMigrationReport()
        {
            // Passes the work item's report straight through, with no recorder scope and no
            // exception wrapping.
            return PostMigrationWorkItem.GetPostMigrationReport();
        }
    }
}
