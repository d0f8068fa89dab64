/*
 * Sets up the tray icon when the work item is built up: it loads an icon and a menu with a single
 * close entry and passes both to the notify icon service. The services are looked up lazily and
 * cached in the backing fields on first use. The close entry ends the application only after
 * initialization has finished. It sets ShutdownServiceOnDispose on the initialization work item
 * before calling Application.Exit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <inheritdoc />
    ///  <summary>
    ///  Represents NotifyIconWorkItem
    ///  </summary>
    public class NotifyIconWorkItem : WorkItemBase
    {
        private IResourceDataManager _resourceDataManager;
        private INotifyIconService _notifyIconService;
        private IInitializationWorkItem _initializationWorkItem;

        /// <summary>
        /// Each service is fetched from Services on first access and kept in its field; later
        /// accesses reuse it.
        /// </summary>
        private IResourceDataManager ResourceDataManager => _resourceDataManager ?? (_resourceDataManager = Services.Get<IResourceDataManager>(true));

        private INotifyIconService NotifyIconService => _notifyIconService ?? (_notifyIconService = Services.Get<INotifyIconService>(true));

        private IInitializationWorkItem InitializationWorkItem => _initializationWorkItem ?? (_initializationWorkItem = Services.Get<IInitializationWorkItem>(true));

        /// <summary>
        /// Called when [built up].
        /// </summary>
        /// <param name="id">The identifier.</param>
        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);

            var icon = ResourceDataManager.Get<Icon>("FI_Datei_leer_Zauberstab", "PeldeRel.Migration.Wizard.Export.Resources");

            // The menu is built before Create is called, so the close text is read from the
            // resources once, at build-up.
            NotifyIconService.Create("TORDEREL DMS classic Exportassistent", icon, CreateMenuEntries());
        }

        private IList<NotifyIconMenuEntry> CreateMenuEntries()
        {
            var closeEntry = new NotifyIconMenuEntry
            {
                Text = ResourceDataManager.Get<string>("NotifyIconEntryCloseText", "PeldeRel.Migration.Wizard.Export.Resources"),
                Enabled = true,
                Visible = true,
                Callback = OnCloseClicked
            };

            return new List<NotifyIconMenuEntry>
            {
                closeEntry
            };
        }

        private void OnCloseClicked(object sender, EventArgs e)
        {
            // Before initialization has finished, the click is ignored and the application keeps
            // running.
            if (!InitializationWorkItem.IsInitialized)
            {
                return;
            }

            // The flag is set first, then Application.Exit tells the message loops to end and
            // closes the application's windows.
            InitializationWorkItem.ShutdownServiceOnDispose = true;
            Application.Exit();
        }
    }
}
