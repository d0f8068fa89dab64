/*
 * Sets up the application's tray icon when the work item is built and gives it a single menu entry
 * that quits. OnBuiltUp loads the icon from the module's resources and passes it, a fixed tooltip
 * text and the menu list to the notify icon service. The three services are fetched from the
 * service collection on first use and cached in their fields.
 */
using System;
using System.Collections.Generic;
using PeldeRel.Migration.Wizard.Interface;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Workflow
{
    public class NotifyIconWorkItem : WorkItemBase
    {
        private IResourceDataManager _resourceDataManager;
        private INotifyIconService _notifyIconService;
        private IInitializationWorkItem _initializationWorkItem;

        private IResourceDataManager ResourceDataManager
        {
            get { return _resourceDataManager ?? (_resourceDataManager = this.Services.Get<IResourceDataManager>(true)); }
        }

        private INotifyIconService NotifyIconService
        {
            get { return _notifyIconService ?? (_notifyIconService = this.Services.Get<INotifyIconService>(true)); }
        }

        private IInitializationWorkItem InitializationWorkItem
        {
            get { return _initializationWorkItem ?? (_initializationWorkItem = this.Services.Get<IInitializationWorkItem>(true)); }
        }

        /// <inheritdoc/>
        public override void OnBuiltUp( string id )
        {
            base.OnBuiltUp( id );

            var resourceNamespace = Constants.ResourceNamespace;

            var icon = this.ResourceDataManager.Get<System.Drawing.Icon>("FI_Datei_leer_Zauberstab", resourceNamespace);

            this.NotifyIconService.Create("TORDEREL DMS Vorbereitungs- und Umstellungsassistent", icon, CreateMenuEntries());

        }

        private IList<NotifyIconMenuEntry> CreateMenuEntries()
        {
            var closeMenuEntry = new NotifyIconMenuEntry
            {
                Text = this.ResourceDataManager.Get<string>("NotifyIconEntryCloseText", Constants.ResourceNamespace),
                Enabled = true,
                Visible = true,
                Callback = this.OnCloseClicked
            };

            // The menu holds only the close entry, which is always enabled and visible.
            return new List<NotifyIconMenuEntry> { closeMenuEntry };
        }

        private void OnCloseClicked(object sender, EventArgs e)
        {
            // A click on close is ignored until initialization has completed, so quitting during
            // startup does nothing.
            if(!InitializationWorkItem.IsInitialized)
            {
                return;
            }

            // The flag is set before Application.Exit so that it is already in effect while the
            // application tears down.
            InitializationWorkItem.ShutdownServiceOnDispose = true;
            System.Windows.Forms.Application.Exit();
        }
    }
}
