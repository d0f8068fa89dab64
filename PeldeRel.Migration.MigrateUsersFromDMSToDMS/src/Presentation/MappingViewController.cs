/*
 * Controller behind the mapping view: it reads the available data paths from the work item and
 * starts the user and sender migration after checking the two chosen paths. Both calls cast
 * WorkItem to IMainWorkItemHandler, so the owning work item must implement it.
 */
using System;
using System.Windows.Forms;
using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.BusinessObjects;
using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Presentation
{
    public class MappingViewController : Controller
    {
        private IResourceDataManager _resourceDataManager;

        /// <summary>
        /// Fetched from the work item's services on first use and cached after that.
        /// </summary>
        private IResourceDataManager ResourceDataManager => _resourceDataManager ?? (_resourceDataManager = WorkItem.Services.Get<IResourceDataManager>(true));

        public DatapathInfos GetDataPathPossibilities()
        {
            var documentComparer = ((IMainWorkItemHandler)WorkItem).GetDataPathInfos();

            return documentComparer;
        }
        public void ExecuteUserAndSenderMigration(string sourceDataPath, string destinationDataPath)
        {
            Guard.ArgumentNotNullOrEmptyString(sourceDataPath, nameof(sourceDataPath));
            Guard.ArgumentNotNullOrEmptyString(destinationDataPath, nameof(destinationDataPath));

            // Compares the text ignoring case under invariant culture rules: "D:\Data" and
            // "d:\data" count as the same, but "D:\Data\" and "D:\Data" do not.
            if (sourceDataPath.Equals(destinationDataPath, StringComparison.InvariantCultureIgnoreCase))
            {
                MessageBox.Show(ResourceDataManager.Get<string>(nameof(Resources.Common.DuplicateDataPathErrorMessage)),
                    ResourceDataManager.Get<string>(nameof(Resources.Common.ApplicationName)), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ((IMainWorkItemHandler)WorkItem).ExecuteUserAndSenderMigration(sourceDataPath, destinationDataPath);
        }
    }
}
