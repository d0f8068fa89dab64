/*
 * Shows an error headline and instruction text chosen by the migration check's error kind, plus a
 * button that closes the hosting form. The framework injects the resource manager and pushes the
 * ErrorType state. The state-changed handler runs on the UI thread, stores the new kind and
 * refreshes the labels. OnLoad wires the button and fills the texts, and Dispose unhooks the
 * button handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.BusinessObjects;
using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Resources;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Presentation
{
    [SmartPart("PeldeRel.Migration.MigrateUsersFromDMSToDMS.SmartParts.ErrorSmartPart")]
    public partial class ErrorView : UserControl
    {
        /// <summary>
        /// Must be injected before OnLoad runs, since OnLoad and UpdateTexts dereference it without
        /// a null check.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        public ErrorView()
        {
            InitializeComponent();
        }

        #region Life cycle

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            _buttonClose.Click += CloseApplication;
            _buttonClose.Text = ResourceDataManager.Get<string>(nameof(Common.ButtonCloseApplicationText));
            UpdateTexts();

            // Red is set once here and UpdateTexts changes only the texts, so the colour holds for
            // every error kind.
            _labelErrorHeadline.ForeColor = Color.Red;
        }

        /// <summary>
        /// Handles three error kinds; any other value leaves both labels unchanged, which before
        /// the first match means the designer placeholders stay visible.
        /// </summary>
        private void UpdateTexts()
        {
            if (ErrorType == EnumMigrationCheck.PeldeRelIsNotAvailable)
            {
                _labelErrorHeadline.Text = ResourceDataManager.Get<string>(nameof(Common.ErrorPeldeRelIsNotAvailableHeadlineText));
                _labelErrorInstructionText.Text = ResourceDataManager.Get<string>(nameof(Common.ErrorPeldeRelIsNotAvailableInstructionText));
            }

            if (ErrorType == EnumMigrationCheck.SqlError)
            {
                _labelErrorHeadline.Text = ResourceDataManager.Get<string>(nameof(Common.ErrorSqlErrorHeadlineText));
                _labelErrorInstructionText.Text = ResourceDataManager.Get<string>(nameof(Common.ErrorSqlErrorInstructionText));
            }

            if (ErrorType == EnumMigrationCheck.NotMultipleDmsDatapathsAvailable)
            {
                _labelErrorHeadline.Text = ResourceDataManager.Get<string>(nameof(Common.ErrorNotMultipleDmsDatapathsAvailableHeadlineText));
                _labelErrorInstructionText.Text = ResourceDataManager.Get<string>(nameof(Common.ErrorNotMultipleDmsDatapathsAvailableInstructionText));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _buttonClose.Click -= CloseApplication;
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region State management

        /// <summary>
        /// Setting this property directly does not refresh the labels; only OnErrorTypeChanged and
        /// OnLoad call UpdateTexts.
        /// </summary>
        [State("PeldeRel.Migration.MigrateUsersFromDMSToDMS.StateKeys.ErrorType")]
        public EnumMigrationCheck ErrorType { get; set; }

        [StateChanged("PeldeRel.Migration.MigrateUsersFromDMSToDMS.StateKeys.ErrorType", ThreadOption.UserInterface)]
        public void OnErrorTypeChanged(object sender, StateChangedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            // The unboxing cast requires NewValue to hold an EnumMigrationCheck; a value of
            // another type, or null, throws.
            ErrorType = (EnumMigrationCheck)e.NewValue;
            UpdateTexts();
        }
        #endregion
        #region private methods
        private void CloseApplication(object sender, EventArgs e)
        {
            ParentForm?.Close();
        }
        #endregion private methods
    }
}
