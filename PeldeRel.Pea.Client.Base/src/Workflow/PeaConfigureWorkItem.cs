/*
 * Work item for the settings page that holds the interval for looking up documents. On each run it
 * reads the interval from the configure manager, derives a start date and two flags from it, and
 * stores all of them in State before creating the view. Problems reading the interval are reported
 * to the user by message instead of being thrown. The interval is kept as a string throughout, and
 * GetStartDate lets the page compute the start date for another value without touching State.
 */
using System;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.Base.InternalInterface.Presentation;
using PeldeRel.Pea.Client.Base.InternalInterface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Help;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Client.Base.Workflow
{
    /// <summary>
    /// Workitem-Implementierung für die Abfrageintervalleinstellungen im Doctray-Analyzer.
    /// </summary>
    [WorkItem(typeof(IPeaConfigureWorkItem), Singleton = true)]
    public class PeaConfigureWorkItem : UIWorkItem, IPeaConfigureWorkItem
    {
        /// <summary>
        /// The services are resolved on first use through the properties below and cached
        /// afterwards.
        /// </summary>
        private IPeaConfigureManager configureManager;
        private IMessageManager messageManager;
        private IHelpManager helpManager;
        private ISmartPartManager smartPartManager;

        private IPeaConfigureManager ConfigureManager
        {
            get { return this.configureManager ?? (this.configureManager = this.Services.Get<IPeaConfigureManager>(true)); }
        }

        private IMessageManager MessageManager
        {
            get { return this.messageManager ?? (this.messageManager = this.Services.Get<IMessageManager>(true)); }
        }

        private IHelpManager HelpManager
        {
            get { return this.helpManager ?? (this.helpManager = this.Services.Get<IHelpManager>(true)); }
        }

        private ISmartPartManager SmartPartManager
        {
            get { return this.smartPartManager ?? (this.smartPartManager = this.Services.Get<ISmartPartManager>(true)); }
        }

        private IPeaAuthorizationService PeaAuthorizationService
        {
            get
            {
                // Not cached; every access queries the service container again.
                return this.Services.Get<IPeaAuthorizationService>(true);
            }
        }

        #region UI Code

        /// <summary>
        /// Lifecycle Methode.
        /// Hilfekontext wird gesetzt.
        /// </summary>
        protected override void OnActivated()
        {
            base.OnActivated();
            HelpState hs = this.HelpManager.GetHelpState("SettingsFormState");

            if (hs != null)
            {
                // Directs the shared settings help state to this page's topic when a help state
                // exists.
                hs.State["PeaHelpState"] = "PeaConfigure";
            }
        }
        /// <summary>
        /// Methode, die durch die Execute-Methode vor der Ausführung aufgerufen wird.
        /// </summary>
        protected override void OnRunStarted()
        {
            base.OnRunStarted();
            // Whether the interval may be edited is decided once per run.
            this.State["IsTimeSpanEditable"] = this.PeaAuthorizationService.IsUserAllowedToChangeSettings();
            try
            {
                // State keeps whatever the manager returns. The TimeSpan property and the flag
                // check below read it with 'as string', so a value that is not a string counts as
                // missing there.
                this.State["TimeSpan"] = this.ConfigureManager.GetTimeSpan();
            }
            catch (RemoteServiceCommunicationException e)
            {
                // Only communication failures are caught here. The error is traced and shown, and
                // State gets an empty string, which keeps the null check below from showing a
                // second message.
                Tracer.Error(Namespace.TraceCategory, e);
                this.MessageManager.Show("PeldeRel.Pea.Client.Base.Messages.PEA00012");
                this.State["TimeSpan"] = string.Empty;
            }

            // Only null is tested, so the empty string written after a communication error still
            // goes on to GetStartDate. A null from the manager shows this message and leaves
            // StartDate unset for this run.
            if (this.State["TimeSpan"] == null)
            {
                this.MessageManager.Show("PeldeRel.Pea.Client.Base.Messages.PEA00008");
            }
            else
            {
                // Startdatum aktualisieren
                this.State["StartDate"] = this.ConfigureManager.GetStartDate(this.State["TimeSpan"].ToString());
            }

            // Example: "30" sets IsTimeSpanNull to false, while null, "" and "0" set it to true. A
            // value that is not an integer makes Convert.ToInt32 throw, and this method does not
            // catch that.
            string timeSpanString = this.State["TimeSpan"] as string;
            if (string.IsNullOrEmpty(timeSpanString) || Convert.ToInt32(timeSpanString) == 0)
            {
                this.State["IsTimeSpanNull"] = true;
            }
            else
            {
                this.State["IsTimeSpanNull"] = false;
            }

            // Every State entry the page uses is set before the view is created.
            this.SmartPart = this.SmartPartManager.AddNewSmartPart("SettingsPeaConfigureView", "PeldeRel.Pea.Client.Base.Presentation.SettingsPeaConfigureView", this);
        }
        #endregion

        #region Implementation of IPeaConfigureWorkItem

        /// <summary>
        /// Property, das anzeigt, ob die Einstellungen im Dialog verändert wurden.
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
        /// Property für den aus dem State gelesenen Zeitrahmen, nach dem die Dokumente ermittelt werden sollen.
        /// </summary>
        public string TimeSpan
        {
            get
            {
                // Shares its name with System.TimeSpan but holds the interval as text; it is null
                // if the entry is unset or not a string.
                return this.State["TimeSpan"] as string;
            }
        }

        /// <summary>
        /// Methode, um anhand eines Zeitintervalls wird das korrekte Startdatum zurückgeliefert wird.
        /// </summary>
        /// <param name="timeSpan">Das Zeitintervall, zu dem das passende Startdatum gesucht wird.</param>
        /// <returns>Das Startdatum.</returns>
        public string GetStartDate(string timeSpan)
        {
            // Delegates directly to the manager and does not update State["StartDate"], so callers
            // store the result themselves if they need it.
            return this.ConfigureManager.GetStartDate(timeSpan);
        }

        /// <summary>
        /// Startet das WorkItem.
        /// </summary>
        void ISettingsWorkItemBase.Run()
        {
            // Explicit implementation of the settings interface that forwards to the base Run.
            base.Run();
        }

        #endregion
    }
}
