/*
 * Work item for the messages page of the settings. Each run only creates the message view; it sets
 * no State, no help context and no permission flag, and IsDirty stays false unless a caller sets
 * it.
 */
using PeldeRel.Pea.Client.Base.InternalInterface.Presentation;
using PeldeRel.Pea.Client.Base.InternalInterface.Workflow;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Client.Base.Workflow
{
    [WorkItem(typeof(IPeaMessageWorkItem), Singleton = true)]
    public class PeaMessageWorkItem : UIWorkItem, IPeaMessageWorkItem
    {
        private ISmartPartManager smartPartManager;

        private ISmartPartManager SmartPartManager
        {
            // Resolved on first use and cached for later calls.
            get { return this.smartPartManager ?? (this.smartPartManager = this.Services.Get<ISmartPartManager>(true)); }
        }

        #region UI Code

        /// <summary>
        /// Methode, die durch die Execute-Methode vor der Ausführung aufgerufen wird.
        /// </summary>
        protected override void OnRunStarted()
        {
            base.OnRunStarted();
            // Creates the message view with this work item as its owner.
            this.SmartPart = this.SmartPartManager.AddNewSmartPart("SettingsPeaMessageView", "PeldeRel.Pea.Client.Base.Presentation.SettingsPeaMessage", this);
        }
        #endregion

        #region Implementation of IPeaMessageWorkItem

        /// <summary>
        /// Property, das anzeigt, ob die Einstellungen im Dialog veraendert wurden.
        /// </summary>
        public bool IsDirty { get; set; }

        /// <summary>
        /// Property für das SmartPart.
        /// </summary>
        public ISmartPart SmartPart
        {
            get;
            private set;
        }

        /// <summary>
        /// Startet das WorkItem.
        /// </summary>
        void ISettingsWorkItemBase.Run()
        {
            // Explicit interface implementation, reachable only through ISettingsWorkItemBase,
            // that forwards to the base Run.
            base.Run();
        }
        #endregion
    }
}
