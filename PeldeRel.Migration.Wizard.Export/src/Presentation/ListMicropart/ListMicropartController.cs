/*
 * Binds a list page's view model to shared wizard state and forwards user input to the work item.
 * The configuration, data-entry and selected-action properties all read from and write to one
 * lazily created view model. Their state-changed handlers run on the UI thread and push new values
 * through those same setters. The click, grid-selection and combo handlers turn control events
 * into action keys or entry sets and hand them to the work item, cast as the list handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using PeldeRel.Migration.Wizard.Interface;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;
using Torderel.Framework.Windows.Controls;

namespace PeldeRel.Migration.Wizard.Export.Presentation.ListMicropart
{
    public class ListMicropartController : Controller
    {
        private ListMicropartViewModel _listMicropartViewModel;

        /// <summary>
        /// The cast yields null when the work item does not implement the handler interface, so
        /// each forwarding call below would then throw NullReferenceException.
        /// </summary>
        private IListMicropartWorkItemHandler ListMicropartWorkItemHandler => WorkItem as IListMicropartWorkItemHandler;

        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        /// <summary>
        /// Created on first access and reused afterwards, so it captures whatever
        /// ResourceDataManager holds at that moment.
        /// </summary>
        public ListMicropartViewModel ListMicropartViewModel => _listMicropartViewModel ?? (_listMicropartViewModel = new ListMicropartViewModel(ResourceDataManager));

        [State(StateKeys.ListMicropartView.Configuration)]
        public ListMicropartConfiguration Configuration
        {
            get => ListMicropartViewModel.ListMicropartConfiguration;
            set => ListMicropartViewModel.SetConfiguration(value);
        }

        [StateChanged(StateKeys.ListMicropartView.Configuration, ThreadOption.UserInterface)]
        public void OnConfigurationChanged(object sender, StateChangedEventArgs args)
        {
            // Null args or a new value of another type become null, which is still passed to
            // SetConfiguration.
            Configuration = args?.NewValue as ListMicropartConfiguration;
        }

        [State(StateKeys.ListMicropartView.DataEntries)]
        public IList<ListMicropartDataEntry> DataEntries
        {
            get => ListMicropartViewModel.DataEntries;
            set => ListMicropartViewModel.SetDataEntries(value);
        }

        [StateChanged(StateKeys.ListMicropartView.DataEntries, ThreadOption.UserInterface)]
        public void OnDataEntriesChanged(object sender, StateChangedEventArgs args)
        {
            DataEntries = args?.NewValue as IList<ListMicropartDataEntry>;
        }

        [State(StateKeys.ListMicropartView.SelectedAction)]
        public MigrationAction? SelectedAction
        {
            get => ListMicropartViewModel.SelectedAction;
            set => ListMicropartViewModel.SelectedAction = value;
        }

        [StateChanged(StateKeys.ListMicropartView.SelectedAction, ThreadOption.UserInterface)]
        public void OnSelectedActionChanged(object sender, StateChangedEventArgs args)
        {
            // Null args or a null new value give a null action; a boxed value of another type
            // throws InvalidCastException.
            SelectedAction = (MigrationAction?)args?.NewValue;
        }

        public void OnInstructionLinkClicked(object sender, EventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));
            
            // Uses a fixed action key with no parameter; the link's own text is ignored, unlike in
            // OnLinkClicked.
            ListMicropartWorkItemHandler.ExecuteAction("OpenBrv", null);
        }

        public void OnButtonClicked(object sender, ActionClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            ListMicropartWorkItemHandler.ExecuteAction(e.Key, e.Parameter);
        }

        public void OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            // The visible link text serves as the action key.
            ListMicropartWorkItemHandler.ExecuteAction(e.LinkText, null);
        }

        public void OnInstructionButtonClicked(object sender, EventArgs e)
        {
            // Only rounded buttons with a Tag act, using the Tag's string form as the action key;
            // other senders are ignored without error.
            if (sender is RoundedButton button && button.Tag != null)
            {
                string actionToPerform = button.Tag.ToString();

                ListMicropartWorkItemHandler.ExecuteAction(actionToPerform, null);
            }
        }

        public void OnExtendedGridSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A set, so rows sharing the same first-column value count once.
            var selectedMicroparts = new HashSet<object>();

            foreach (GridRow gridRow in e.Selection.Rows)
            {
                var dataRowView = gridRow.BindedObject as DataRowView;
                if (dataRowView == null)
                {
                    // A single row not bound to a DataRowView ends the handler, so
                    // UpdateSelectedEntries is not called for this selection at all.
                    return;
                }

                // The first column of the bound row is taken as the entry's identity.
                object microPart = (dataRowView.Row.ItemArray.GetValue(0));

                selectedMicroparts.Add(microPart);
            }

            ListMicropartWorkItemHandler.UpdateSelectedEntries(selectedMicroparts);
        }

        /// <summary>
        /// Shares its name with the state handler above but takes EventArgs; it reacts to the
        /// user's combo choice by applying it to the selected entries.
        /// </summary>
        public void OnSelectedActionChanged(object sender, EventArgs e)
        {
            var extendedCombo = sender as ExtendedComboBox;
            Guard.ArgumentNotNull(extendedCombo, nameof(extendedCombo));

            // An empty selection is ignored; otherwise unboxing needs SelectedValue to hold a
            // MigrationAction.
            if (extendedCombo.SelectedValue == null)
            {
                return;
            }

            ListMicropartWorkItemHandler.PerformActionOnSelectedEntries((MigrationAction)extendedCombo.SelectedValue);
        }
    }
}
