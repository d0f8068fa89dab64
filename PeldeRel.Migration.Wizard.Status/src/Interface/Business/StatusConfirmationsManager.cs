/*
 * Turns stored confirmations into the Confirmation objects used in the status export. The hint
 * list pairs each stored hint with its caption from the texts manager. The two single
 * confirmations, product activation and the ban on working during migration, are read by key from
 * the confirmations manager. In every case the user name is looked up only for a positive user id,
 * and timestamps are formatted as text with the German general pattern. The managers are resolved
 * lazily from the injected work item on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Workflow;
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Status.Interface.Business
{
    [Service(typeof(IStatusConfirmationsManager))]
    public class StatusConfirmationsManager : IStatusConfirmationsManager
    {
        #region Fields

        /// <summary>
        /// Service container for the lazily resolved managers below; the constructor sets it once.
        /// </summary>
        private readonly WorkItem _workItem;

        #endregion
        #region Properties

        private IUserManager _userManager;
        private IConfirmationsManager _confirmationsManager;
        private ITextsManager _textsManager;
        private IMigrationWizardResourceManager _wizardResourceManager;
        private IResourceDataManager _statusResourceManager;
        private IHintsWorkItem _hintsWorkItem;
        private IUserManager UserManager => _userManager ?? (_userManager = _workItem.Services.Get<IUserManager>(true));
        private IConfirmationsManager ConfirmationsManager => _confirmationsManager ?? (_confirmationsManager = _workItem.Services.Get<IConfirmationsManager>(true));
        private ITextsManager TextsManager => _textsManager ?? (_textsManager = _workItem.Services.Get<ITextsManager>());
        private IMigrationWizardResourceManager WizardResourceManager => _wizardResourceManager ?? (_wizardResourceManager = _workItem.Services.Get<IMigrationWizardResourceManager>());
        private IResourceDataManager StatusResourceManager => _statusResourceManager ?? (_statusResourceManager = _workItem.Services.Get<IResourceDataManager>(true));
        private IHintsWorkItem HintsWorkItem => _hintsWorkItem ?? (_hintsWorkItem = _workItem.Services.Get<IHintsWorkItem>(true));


        #endregion
        #region Constructors

        [InjectionConstructor]
        public StatusConfirmationsManager([ServiceDependency] WorkItem workItem)
        {
            this._workItem = workItem;
        }

        #endregion
        /// <summary>
        /// The German "G" pattern (day.month.year with a 24-hour time to the second) is used for
        /// every timestamp here, whatever the current culture is.
        /// </summary>
        readonly System.Globalization.DateTimeFormatInfo dateTimeFormat = new System.Globalization.CultureInfo("de-DE").DateTimeFormat;         

        public List<Confirmation> GetHintsStatus()
        {
            var hintsToSend = new List<Confirmation>();
            var allExistingHints = HintsWorkItem.GetHints();
            var hintData = TextsManager.GetHintsContent();
            foreach (var remoteConfirmation in allExistingHints)
            {
                // A user id of zero or below means there is no user, and TorderelUserName stays
                // null.
                var user = remoteConfirmation.UserId > 0 ? UserManager.GetMigrationUser(remoteConfirmation.UserId) : null;
                // The caption is matched by key. With no match, DisplayName stays null; with
                // duplicate keys, the first text wins.
                var hint = hintData.Hints.FirstOrDefault(x => x.Key == remoteConfirmation.Key);
                var hintToSend = new Confirmation
                {
                    Key = remoteConfirmation.Key,
                    DisplayName = hint?.Caption,
                    IsChecked = remoteConfirmation.IsChecked,
                    TorderelUserName = user?.TorderelUserName,
                };
                // A hint carries a timestamp only when it is checked, so an unchecked hint leaves
                // it null even if a time was stored.
                if (hintToSend.IsChecked)
                {
                    hintToSend.Timestamp = remoteConfirmation.Timestamp.ToString("G", dateTimeFormat);
                }
                hintsToSend.Add(hintToSend);
            }
            return hintsToSend;
        }

        public Confirmation GetPeldeRelActivationState()
        {
            var confirmation = ConfirmationsManager.GetConfirmation("IsPeldeRelActivated");
            var user = confirmation.UserId > 0 ? UserManager.GetMigrationUser(confirmation.UserId) : null;
            var activationState = new Confirmation
            {
                Key = confirmation.Key,
                DisplayName = WizardResourceManager.Get<string>("IsPeldeRelActivatedText"),
                IsChecked = confirmation.IsChecked,
                TorderelUserName = user?.TorderelUserName,
            };
            // Unlike hints, the timestamp here depends only on whether a time was stored, with
            // DateTime.MinValue meaning none. So an unchecked confirmation can still carry a
            // timestamp.
            if (confirmation.Timestamp != DateTime.MinValue)
            {
                activationState.Timestamp = confirmation.Timestamp.ToString("G", dateTimeFormat);
            }
            return activationState;
        }

        public Confirmation GetWorkingDuringMigrationConfirmation()
        {
            var confirmation = ConfirmationsManager.GetConfirmation("WorkDuringMigrationIsForbidden");
            var user = confirmation.UserId > 0 ? UserManager.GetMigrationUser(confirmation.UserId) : null;
            var activationState = new Confirmation
            {
                Key = confirmation.Key,
                IsChecked = confirmation.IsChecked,
                DisplayName = StatusResourceManager.Get<string>("ConfirmationExplanationTextWorkDuringMigrationIsForbidden", "PeldeRel.Migration.Wizard.Status.Resources"),
                TorderelUserName = user?.TorderelUserName,
            };
            if (confirmation.Timestamp != DateTime.MinValue)
            {
                activationState.Timestamp = confirmation.Timestamp.ToString("G", dateTimeFormat);
            }
            return activationState;
        }
    }
}
