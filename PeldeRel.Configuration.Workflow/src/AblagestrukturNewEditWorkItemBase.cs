/*
 * The common course of the filing-structure new/edit dialogs (area, folder, register), started by
 * AblagestrukturWorkItem: OnRunStarted opens an SDI window with the dialog's view and puts into
 * State the entry to edit (a copy of the selected one, or a fresh one with a new id from the
 * filing manager), the access lists to choose from and the possible parents. SaveChanges refuses an
 * entry without a name (DMS90010), a folder or register without its parent (DMS90012) or an entry
 * with a name its parent already holds (DMS90011), else adds the new entry or modifies the edited
 * one; when an edited entry's name or parent changed, the documents filed under the old name are
 * refiled behind the waiting progress. CloseForm and closing the window end the work item without
 * saving.
 */
namespace PeldeRel.Configuration.Workflow
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;
    using PeldeRel.Configuration.Interface.Business.ARP;
    using PeldeRel.Configuration.Interface.Waiting;
    using Torderel.Framework.ActionModel;
    using Torderel.Framework.EventModel;
    using Torderel.Framework.Messages;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.PresentationModel.Workspaces;
    using Torderel.Framework.WorkItemModel;

    public abstract class AblagestrukturNewEditWorkItemBase : UIWorkItem
    {
        public const string DataKey = "PeldeRel.Configuration.Ablagestruktur.NewEditData";
        public const string ZugriffslisteKey = "PeldeRel.Configuration.Ablagestruktur.NewEditZugriffsliste";
        public const string ParentsKey = "PeldeRel.Configuration.Ablagestruktur.NewEditParents";

        private readonly object edited;
        private IShellWorkspace shellWorkspace;
        private ISmartPart smartPart;
        private object actionContext;

        protected AblagestrukturNewEditWorkItemBase(object edited)
        {
            this.edited = edited;
        }

        [EventPublication("topic://IActionManager/ActivateActionContext")]
        public event EventHandler<ActionContextEventArgs> ActivateActionContext;

        [EventPublication("topic://IActionManager/RemoveActionContext")]
        public event EventHandler<ActionContextEventArgs> RemoveActionContext;

        /// <summary>True when an existing entry is edited, false for a new one.</summary>
        public bool IsEdit => this.edited != null;

        protected IArpManager ArpManager => this.Services.Get<IArpManager>();

        protected abstract string ViewName { get; }

        protected abstract object CreateActionContext();

        /// <summary>A new entry with its id, below the parent chosen in the structure (may be null).</summary>
        protected abstract object NewEntry();

        /// <summary>The entries one level up that the view offers as parent (null for areas).</summary>
        protected abstract IList Parents();

        protected abstract string NameOf(object entry);

        protected abstract bool Add(object entry);

        protected abstract bool Modify(object entry);

        /// <summary>True when another entry of the same parent has the entry's name.</summary>
        protected abstract bool Exists(object entry);

        /// <summary>The id of the entry's parent (null for areas).</summary>
        protected virtual int? ParentId(object entry) => null;

        /// <summary>Refiles the documents filed under the old name to the edited entry and its parents.</summary>
        protected abstract void ChangeDocuments(string oldName, object entry, IProgress progress);

        protected override void OnInitialized()
        {
            base.OnInitialized();
            this.actionContext = this.CreateActionContext();
        }

        protected override void OnRunStarted()
        {
            base.OnRunStarted();
            this.shellWorkspace = this.Services.Get<IWorkspaceManager>().AddNewWorkspace(Guid.NewGuid().ToString(), typeof(ISdiWorkspace).ToString(), this) as IShellWorkspace;
            if (this.shellWorkspace != null)
            {
                ((Form)this.shellWorkspace.MainWindow.PlatformObject).Name = this.ViewName.Substring(this.ViewName.LastIndexOf('.') + 1);
                this.shellWorkspace.SmartPartClosing += this.ShellWorkspaceSmartPartClosing;
            }

            this.State[DataKey] = this.edited != null ? ((ICloneable)this.edited).Clone() : this.NewEntry();
            this.State[ZugriffslisteKey] = this.ArpManager.GetZugriffsliste();
            this.State[ParentsKey] = this.Parents();
            this.smartPart = this.Services.Get<ISmartPartManager>().AddNewSmartPart(Guid.NewGuid().ToString(), this.ViewName, this);
            if (this.shellWorkspace != null && this.smartPart != null)
            {
                this.shellWorkspace.Show(this.smartPart);
            }
        }

        protected override void OnActivated()
        {
            base.OnActivated();
            this.ActivateActionContext?.Invoke(this, new ActionContextEventArgs(this.actionContext, true, true));
        }

        protected override void OnTerminating(CancelEventArgs args)
        {
            base.OnTerminating(args);
            this.RemoveActionContext?.Invoke(this, new ActionContextEventArgs(this.actionContext, true, true));
        }

        public void SaveChanges()
        {
            var entry = this.State[DataKey];
            if (entry != null)
            {
                if (string.IsNullOrEmpty(NameOf(entry)))
                {
                    this.Services.Get<IMessageManager>().Show(this, "DMS90010");
                    return;
                }

                if (this.State[ParentsKey] != null && this.ParentId(entry) == null)
                {
                    this.Services.Get<IMessageManager>().Show(this, "DMS90012");
                    return;
                }

                if (this.Exists(entry))
                {
                    this.Services.Get<IMessageManager>().Show(this, "DMS90011", NameOf(entry));
                    return;
                }

                if (!this.IsEdit)
                {
                    this.Add(entry);
                }
                else if (this.Modify(entry) && (NameOf(entry) != NameOf(this.edited) || this.ParentId(entry) != this.ParentId(this.edited)))
                {
                    this.RenameDocuments(NameOf(this.edited), entry);
                }
            }

            this.Terminate();
        }

        public void CloseForm()
        {
            this.Terminate();
        }

        private void RenameDocuments(string oldName, object entry)
        {
            if (this.shellWorkspace != null)
            {
                ((Form)this.shellWorkspace.MainWindow.PlatformObject).Visible = false;
            }

            using (var progress = this.Services.Get<IWaitingManager>().AddNewWaitingProgress(this))
            using (var worker = new BackgroundWorker())
            {
                worker.DoWork += (sender, e) => this.ChangeDocuments(oldName, entry, progress);
                worker.RunWorkerCompleted += (sender, e) => progress.Close();
                worker.RunWorkerAsync();
                progress.Show(this.smartPart?.PlatformObject as Control);
            }
        }

        private void ShellWorkspaceSmartPartClosing(object sender, WorkspaceCancelEventArgs e)
        {
            if (e.SmartPart != this.smartPart?.PlatformObject || this.Status == WorkItemStatus.Terminated)
            {
                return;
            }

            this.Terminate();
        }
    }
}
