/*
 * Connects the list screen to the workflow's state and to the running work item. Three state keys
 * (configuration, data entries, selected action) are exposed as properties that do not store
 * anything themselves; they read from and write into a view model that is created lazily. The
 * matching StateChanged handlers run on the UI thread and reassign those properties, so state
 * updates always pass through the view model's setters. User events go the other way: button, link
 * and instruction clicks, grid selection changes and action combo changes are forwarded to the
 * work item, cast as IListMicropartWorkItemHandler. There are two OnSelectedActionChanged
 * overloads: one receives the state change, the other handles the combo box event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;
using Torderel.Framework.Windows.Controls;

namespace PeldeRel.Migration.Wizard.Presentation.ListMicropart
{
    /// <summary>
    /// Controller class for the presentation of the master list
    /// </summary>
    public class ListMicropartController : Controller
    {
        /// <summary>
        /// Backing field for ListMicropartViewModel; it is only ever assigned by that property's
        /// getter.
        /// </summary>
        private ListMicropartViewModel _listMicropartViewModel;

        /// <summary>
        /// Gets the work item handler as list Micropart work item handler
        /// </summary>
        private IListMicropartWorkItemHandler ListMicropartWorkItemHandler =>
            WorkItem as IListMicropartWorkItemHandler;

        /// <summary>
        /// Gets or sets the resource data manager.
        /// </summary>
        /// <value>The resource data manager.</value>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        /// <summary>
        /// Gets the view model.
        /// </summary>
        public ListMicropartViewModel ListMicropartViewModel
        {
            // The view model is built once, on first access, with whatever ResourceDataManager
            // holds at that moment; a manager injected or replaced later never reaches it.
            get { return _listMicropartViewModel ?? (_listMicropartViewModel = new ListMicropartViewModel(this.ResourceDataManager)); }
        }

        /// <summary>
        /// The migration configuration is a mandatory state.
        /// </summary>
        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.ListMicropartView.Configuration")]
        public ListMicropartConfiguration Configuration
        {
            // The configuration lives only in the view model; setting it goes through
            // SetConfiguration rather than a plain assignment.
            get => this.ListMicropartViewModel.ListMicropartConfiguration;
            set => this.ListMicropartViewModel.SetConfiguration(value);
        }

        /// <summary>
        /// Will be fired when the configuration changed.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="args">State changed event state argument (contains new state).</param>
        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.ListMicropartView.Configuration", ThreadOption.UserInterface)]
        public void OnConfigurationChanged(object sender, StateChangedEventArgs args)
        {
            // Null args, or a new value of another type, end up as a null configuration passed to
            // the setter.
            this.Configuration = args?.NewValue as ListMicropartConfiguration;
        }

        /// <summary>
        /// Gets or sets the data entries.
        /// </summary>
        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.ListMicropartView.DataEntries")]
        public IList<ListMicropartDataEntry> DataEntries
        {
            // Like Configuration, the entries are held by the view model and replaced through
            // SetDataEntries.
            get => this.ListMicropartViewModel.DataEntries;
            set => this.ListMicropartViewModel.SetDataEntries(value);
        }

        /// <summary>
        /// Will be fired when the data entries were changed
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="args">State changed event state argument (contains new state).</param>
        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.ListMicropartView.DataEntries", ThreadOption.UserInterface)]
        public void OnDataEntriesChanged(object sender, StateChangedEventArgs args)
        {
            // A value that is not an IList of ListMicropartDataEntry becomes null before it
            // reaches SetDataEntries.
            this.DataEntries = args?.NewValue as IList<ListMicropartDataEntry>;
        }

        /// <summary>
        /// State for the selected actions
        /// </summary>
        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.SelectedAction")]
        public MigrationAction? SelectedAction
        {
            get => this.ListMicropartViewModel.SelectedAction;
            set => this.ListMicropartViewModel.SelectedAction = value;
        }

        /// <summary>
        /// Will be fired when the selected action changes
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="args">State changed event state argument (contains new state).</param>
        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.SelectedAction", ThreadOption.UserInterface)]
        public void OnSelectedActionChanged(object sender, StateChangedEventArgs args)
        {
            // A null value gives a null action and a boxed MigrationAction unboxes; a value of any
            // other type throws InvalidCastException.
            this.SelectedAction = (MigrationAction?)args?.NewValue;
        }

        /// <summary>
        /// Called when instruction link was clicked
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public void OnInstructionLinkClicked(object sender, EventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            // The fixed key "OpenBrv" is sent with no parameter; the event data is only checked,
            // not used.
            this.ListMicropartWorkItemHandler.ExecuteAction("OpenBrv", null);
        }

        /// <summary>
        /// Called when a button was clicked
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">The <see cref="ActionClickedEventArgs"/> instance containing the event data.</param>
        public void OnButtonClicked(object sender, ActionClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            // The key and parameter pass through unchanged; the work item decides what they mean.
            this.ListMicropartWorkItemHandler.ExecuteAction(e.Key, e.Parameter);
        }

        /// <summary>
        /// Called when the user clicks on a link.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">The <see cref="LinkClickedEventArgs"/> instance containing the event data.</param>
        public void OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            // The clicked link's text itself serves as the action key.
            this.ListMicropartWorkItemHandler.ExecuteAction(e.LinkText, null);
        }

        /// <summary>
        /// On instruction button clicked
        /// </summary>
        public void OnInstructionButtonClicked(object sender, EventArgs e)
        {
            // Only a RoundedButton with a Tag triggers anything; any other sender, or a button
            // without a Tag, is ignored without error.
            if (sender is RoundedButton button && button.Tag != null)
            {
                this.ListMicropartWorkItemHandler.ExecuteAction(button.Tag.ToString(), null);
            }
        }

        /// <summary>
        /// Called when the selected entries changed
        /// </summary>
        public void OnExtendedGridSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A set is used so that equal ids collapse: if two selected rows both have id 7, only
            // one 7 is passed on.
            HashSet<object> selectedRowId = new HashSet<object>();

            foreach (var gridRow in e.Selection.Rows)
            {
                // Each grid row is expected to be bound to a DataRowView from a DataTable source.
                var selectedRow = (gridRow.BindedObject as System.Data.DataRowView);

                if (selectedRow == null)
                {
                    // If a single row is not bound to a DataRowView, the whole update is dropped,
                    // including ids already collected, and the work item keeps its previous
                    // selection.
                    return;
                }

                // The value in the first column of the underlying DataRow is used as the entry's
                // id.
                var idCell = selectedRow.Row.ItemArray.GetValue(0);
                selectedRowId.Add(idCell);
            }

            // Called once per selection change; an empty selection sends an empty set.
            this.ListMicropartWorkItemHandler.UpdateSelectedEntries(selectedRowId);
        }

        /// <summary>
        /// Called when the selected action changed.
        /// </summary>
        public void OnSelectedActionChanged(object sender, EventArgs e)
        {
            var extendedCombo = sender as ExtendedComboBox;
            // If the sender is not an ExtendedComboBox, the variable is null here and the guard
            // rejects it.
            Guard.ArgumentNotNull(extendedCombo, nameof(extendedCombo));

            // An empty selection is ignored; otherwise SelectedValue is unboxed to a non-nullable
            // MigrationAction, and a value of another type throws InvalidCastException.
            if (extendedCombo.SelectedValue == null)
            {
                return;
            }

            this.ListMicropartWorkItemHandler.PerformActionOnSelectedEntries(
                (MigrationAction)extendedCombo.SelectedValue);
        }
    }
}
