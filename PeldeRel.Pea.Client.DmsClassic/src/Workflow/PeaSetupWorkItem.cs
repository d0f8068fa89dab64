/*
 * Backs the setup part of the options page, where the intake feature is switched on or off and set
 * to start automatically. At run it puts the licence permission and the loaded settings into its
 * State under "IsPeaAllowed" and "PeaSettings", then creates the setup view whose controller binds
 * to those keys. The controller writes changed settings back into State and sets IsDirty. The
 * settings work item later reads SetupSettings, saves it and clears IsDirty. Enabling changes are
 * vetted here by trying to allocate a licence.
 */
using System.ComponentModel;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.Base.InternalInterface.Workflow;
using PeldeRel.Pea.Client.DmsClassic.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.DmsClassic.InternalInterface.Workflow;
using Torderel.Framework.EventModel;
using Torderel.Framework.Hosting.Interface.Services;
using Torderel.Framework.Messages;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Help;
using Torderel.Framework.PresentationModel.SmartParts;

namespace PeldeRel.Pea.Client.DmsClassic.Workflow
{
    [Service(typeof(IPeaSetupWorkItem))]
    public class PeaSetupWorkItem : UIWorkItem, IPeaSetupWorkItem, ISettingsWorkItemBase
    {
        #region PrivateFields

        private IPeaLicenseManager peaLicenseManager;
        private IMessageManager messageManager;
        private IPeaSaveManager peaSaveManager;
        private ISmartPartManager smartPartManager;
        private IHelpManager helpManager;

        #endregion

        #region PrivateProperties

        private IPeaLicenseManager PeaLicenseManager => peaLicenseManager ?? (peaLicenseManager = Services.Get<IPeaLicenseManager>());

        private IMessageManager MessageManager => messageManager ?? (messageManager = Services.Get<IMessageManager>());

        private IPeaSaveManager PeaSaveManager => peaSaveManager ?? (peaSaveManager = Services.Get<IPeaSaveManager>());

        private ISmartPartManager SmartPartManager => smartPartManager ?? (smartPartManager = Services.Get<ISmartPartManager>());

        private IHelpManager HelpManager => helpManager ?? (helpManager = Services.Get<IHelpManager>());

        #endregion

        /// <summary>
        /// Handles the enabling-change request published by the setup controller and cancels it
        /// when no licence can be allocated.
        /// </summary>
        [EventSubscription("topics://PeldeRel.Dokumentekorb.Workflow.PeaEnablingChanging", ThreadOption.Publisher)]
        public void OnPeaEnablingChanging(object sender, CancelEventArgs cancelEventArgs)
        {
            IMessageObject peaMessageObject;
            // A failed allocation sets Cancel, which makes the controller's CanChangePeaEnabling
            // return false.
            cancelEventArgs.Cancel = !PeaLicenseManager.TryAllocatePeaLicense(out peaMessageObject);

            // Any message returned by the licence manager is shown, whether the allocation
            // succeeded or failed.
            if (peaMessageObject != null)
            {
                MessageManager.Show(peaMessageObject);
            }
        }

        protected override void OnActivated()
        {
            base.OnActivated();

            // When the settings form has a help state, pointing it at the setup page makes help
            // follow this view whenever it is activated. Without one, nothing is changed.
            HelpState helpState = HelpManager.GetHelpState("SettingsFormState");
            if (helpState != null)
            {
                helpState.State["PeaHelpState"] = "PeaSetup";
            }
        }

        protected override void OnRunStarted()
        {
            base.OnRunStarted();

            // Both State entries are set before the smart part is created, so the view's
            // controller finds them under the same keys its State attributes name.
            State["IsPeaAllowed"] = PeaLicenseManager.IsPeaAllowed;
            State["PeaSettings"] = PeaSaveManager.LoadSettings<PeaSettings>();

            // add smart part
            SmartPart = SmartPartManager.AddNewSmartPart("SettingsPeaSetupView", "PeldeRel.Pea.Client.DmsClassic.Presentation.SettingsPeaSetupView", this);
        }

        public bool IsDirty { get; set; }

        public ISmartPart SmartPart { get; private set; }

        /// <summary>
        /// Returns null when State holds no PeaSettings under this key.
        /// </summary>
        public IPeaSettings SetupSettings => State["PeaSettings"] as PeaSettings;

        #region ISettingsWorkItemBase implementation

        /// <summary>
        /// Exposes the base Run through ISettingsWorkItemBase, which lets the settings work item
        /// start this child.
        /// </summary>
        void ISettingsWorkItemBase.Run()
        {
            base.Run();
        }

        #endregion
    }
}
