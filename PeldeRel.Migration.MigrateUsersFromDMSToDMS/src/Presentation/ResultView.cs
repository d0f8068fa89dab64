/*
 * Displays how many senders and users the migration updated, taken from a report object pushed in
 * through framework state, and offers a button that closes the hosting form. The state property
 * setter and the UI-thread state-changed handler both end in UpdateGui, so a new report refreshes
 * the count labels either way. OnLoad sets the localized captions and wires the button.
 */
using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Business;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Presentation
{
    [SmartPart("PeldeRel.Migration.MigrateUsersFromDMSToDMS.SmartParts.ResultSmartPart")]
    public partial class ResultView : UserControl
    {
        private SenderUserMigrationReport _senderUserMigrationReport;

        [ServiceDependency]
        public UIWorkItem WorkItem { get; set; }

        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        public ResultView()
        {
            InitializeComponent();
        }

        [State("PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.SenderUserMigrationReport")]
        public SenderUserMigrationReport SenderUserMigrationReport
        {
            get { return _senderUserMigrationReport; }
            // Assigning the report refreshes the labels at once, so injected state shows without
            // waiting for a change event.
            set
            {
                _senderUserMigrationReport = value;
                UpdateGui();
            }
        }
        [StateChanged("PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.SenderUserMigrationReport", ThreadOption.UserInterface)]
        public void OnMigrationReportChanged(object sender, StateChangedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            // The as-cast turns a value of any other type into null. UpdateGui then skips, leaving
            // the counts from the previous report or the designer's 0.
            SenderUserMigrationReport = e.NewValue as SenderUserMigrationReport;
            UpdateGui();
        }

        /// <summary>
        /// Runs once when the control first loads, so the captions and the click handler are set a
        /// single time.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _headline.OwnerWorkItem = WorkItem;
            _headline.Text = ResourceDataManager.Get<string>(nameof(PeldeRel.Migration.MigrateUsersFromDMSToDMS.Resources.Common.SummaryTopHeadline));

            lblMigratedSenders.Text = ResourceDataManager.Get<string>(nameof(PeldeRel.Migration.MigrateUsersFromDMSToDMS.Resources.Common.ResultMigratedSendersText));
            lblUpdatedUsers.Text = ResourceDataManager.Get<string>(nameof(PeldeRel.Migration.MigrateUsersFromDMSToDMS.Resources.Common.ResultMigratedUsersText));

            _buttonClose.Text = ResourceDataManager.Get<string>(nameof(Resources.Common.ButtonCloseApplicationText));
            _buttonClose.Click += CloseApplication;
        }

        private void UpdateGui()
        {
            if (SenderUserMigrationReport != null)
            {
                // CountMigratedSenders goes to countSenderMigrated and CountUpdatedUsers goes to
                // countUsersChecked; the designer places each label beside its matching caption.
                countSenderMigrated.Text = SenderUserMigrationReport.CountMigratedSenders.ToString(CultureInfo.CurrentCulture);
                countUsersChecked.Text = SenderUserMigrationReport.CountUpdatedUsers.ToString(CultureInfo.CurrentCulture);
            }
        }
        private void CloseApplication(object sender, EventArgs e)
        {
            this.ParentForm?.Close();
        }
    }
}
