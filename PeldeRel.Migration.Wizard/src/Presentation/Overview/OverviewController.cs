/*
 * Backs the migration overview with one view model per tile and pushes each incoming report into
 * all of them. On first use, the tile view models are found by reflection: every type registered
 * in TypeCatalog that carries TileViewModelAttribute is created with the resource manager and
 * navigation state and stored under the attribute's index. Each report property is bound to a
 * state key. When that state changes, its handler assigns the property, and the setter passes the
 * report to every tile. Tile clicks and description links are forwarded to the work item, which is
 * cast to IOverviewWorkItemHandler or IActionHandler.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Presentation.Overview;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using Torderel.Framework.Collections;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;

#endregion

namespace PeldeRel.Migration.Wizard.Presentation.Overview
{
    public class OverviewController : Controller
    {
        IOverviewWorkItemHandler _overviewWorkItemHandler;

        /// <summary>
        /// The cast result is cached only when it is non-null. If WorkItem does not implement the
        /// interface, the cast is repeated on every access and yields null each time.
        /// </summary>
        IOverviewWorkItemHandler OverviewWorkItemHandler =>
            _overviewWorkItemHandler ?? (_overviewWorkItemHandler = WorkItem as IOverviewWorkItemHandler);

        IActionHandler _actionHandler;

        IActionHandler ActionHandler => _actionHandler ?? (_actionHandler = WorkItem as IActionHandler);

        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        [ServiceDependency]
        public INavigationStateWorkItem NavigationStateWorkItem { get; set; }

        [ServiceDependency]
        public ITypeCatalog TypeCatalog { get; set; }

        IDictionary<TileViewModelIndex, TileViewModelBase> _tileViewModels;

        /// <summary>
        /// Built on first read, so TypeCatalog, ResourceDataManager and NavigationStateWorkItem
        /// must be injected before any report setter or tile property runs.
        /// </summary>
        public IDictionary<TileViewModelIndex, TileViewModelBase> TileViewModels => _tileViewModels ?? (_tileViewModels = CreateTileViewModels());

        RequirementsReport _requirementsReport;

        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.OverviewView.RequirementsReport")]
        public RequirementsReport RequirementsReport
        {
            get { return _requirementsReport; }
            set
            {
                // The same report instance goes to every tile. A null report is passed on
                // unchanged, and UpdateEnabledState then recomputes each tile from its new data.
                _requirementsReport = value;

                foreach (var tileViewModel in TileViewModels.Values)
                {
                    tileViewModel.SetRequirementsReport(_requirementsReport);

                    tileViewModel.UpdateEnabledState();
                }
            }

        }

        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.OverviewView.RequirementsReport", ThreadOption.Publisher)]
        public void OnRequirementsReportChanged(object sender, StateChangedEventArgs args)
        {
            // Null args or a value of another type both become null through the conditional access
            // and the as cast, which clears the report for all tiles.
            RequirementsReport = args?.NewValue as RequirementsReport;
        }

        MigrationReport _migrationReport;

        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.OverviewView.MigrationReport")]
        public MigrationReport MigrationReport
        {
            get { return _migrationReport; }
            set
            {
                _migrationReport = value;


                foreach (var tileViewModel in TileViewModels.Values)
                {
                    tileViewModel.SetMigrationReport(_migrationReport);

                    tileViewModel.UpdateEnabledState();
                }

            }

        }

        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.OverviewView.MigrationReport", ThreadOption.Publisher)]
        public void OnMigrationStateChanged(object sender, StateChangedEventArgs args)
        {
            MigrationReport = args?.NewValue as MigrationReport;
        }

        /// <summary>
        /// Holds no field of its own: it reads and writes the Tile1 view model's ActiveSmartPart.
        /// When no registered type has the Tile1 index, the getter returns null and the setter
        /// ignores the value.
        /// </summary>
        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.OverviewView.Tile1ActiveSmartPart")]
        public ISmartPart Tile1ActiveSmartPart
        {
            get { return TileViewModels.TryGetValue(TileViewModelIndex.Tile1, out var tileViewModel) ? tileViewModel.ActiveSmartPart : null; }
            set
            {
                if (TileViewModels.TryGetValue(TileViewModelIndex.Tile1, out var tileViewModel))
                {
                    tileViewModel.ActiveSmartPart = value;
                }

            }

        }

        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.OverviewView.Tile1ActiveSmartPart", ThreadOption.Publisher)]
        public void OnTile1ActiveSmartPartChanged(object sender, StateChangedEventArgs args)
        {
            Tile1ActiveSmartPart = args?.NewValue as ISmartPart;
        }

        PostMigrationReport _postMigrationReport;

        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.OverviewView.PostMigrationReport")]
        public PostMigrationReport PostMigrationReport
        {
            get { return _postMigrationReport; }
            set
            {
                _postMigrationReport = value;

                foreach (var tileViewModel in TileViewModels.Values)
                {
                    tileViewModel.SetPostMigrationReport(_postMigrationReport);

                    tileViewModel.UpdateEnabledState();
                }

            }

        }

        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.OverviewView.PostMigrationReport", ThreadOption.Publisher)]
        public void OnPostMigrationReportChanged(object sender, StateChangedEventArgs args)
        {
            PostMigrationReport = args?.NewValue as PostMigrationReport;
        }

        ActivationReport _activationReport;

        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.OverviewView.ActivationReport")]
        public ActivationReport ActivationReport
        {
            get { return _activationReport; }
            set
            {
                _activationReport = value;
                
                // Unlike the other report setters, this one does not call UpdateEnabledState, so
                // an activation report alone does not change tile enablement.
                foreach (var tileViewModel in TileViewModels.Values)
                {
                    tileViewModel.SetActivationReport(_activationReport);
                }

            }

        }

        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.OverviewView.ActivationReport", ThreadOption.Publisher)]
        public void OnActivationReportChanged(object sender, StateChangedEventArgs args)
        {
            ActivationReport = args?.NewValue as ActivationReport;
        }

        #region OnTileItemClicked

        /// <summary>
        /// Each tile index maps to one handler method on the work item. Null event args pass a null
        /// key on to that method.
        /// </summary>
        public void OnTile1TileItemControlClicked(object sender, HelperLibrary.Controls.Winforms.Presentation.TileControl.TileItemClickedEventArgs e)
        {

            OverviewWorkItemHandler.OnRequirementsItemClicked(e?.Key);
        }

        public void OnTile2TileItemControlClicked(object sender, HelperLibrary.Controls.Winforms.Presentation.TileControl.TileItemClickedEventArgs e)
        {
            OverviewWorkItemHandler.OnMigrationItemClicked(e?.Key);
        }

        public void OnTile3TileItemControlClicked(object sender, HelperLibrary.Controls.Winforms.Presentation.TileControl.TileItemClickedEventArgs e)
        {
            OverviewWorkItemHandler.OnPostMigrationWorkItemClicked(e?.Key);
        }

        public void OnTile4TileItemControlClicked(object sender, HelperLibrary.Controls.Winforms.Presentation.TileControl.TileItemClickedEventArgs e)
        {
            OverviewWorkItemHandler.OnActivateDmsItemClicked(e?.Key);
        }

        public void OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            // The clicked link's text is passed as the action name, with null as the second
            // argument.
            ActionHandler.ExecuteAction(e.LinkText, null);
        }

        #endregion

        IDictionary<TileViewModelIndex, TileViewModelBase> CreateTileViewModels()
        {
            IDictionary<TileViewModelIndex, TileViewModelBase> viewModels = new Dictionary<TileViewModelIndex, TileViewModelBase>();
            // The dictionary indexer is used rather than Add, so when two types share an index the
            // one enumerated later replaces the earlier one without an error. Activator needs a
            // public constructor taking the resource manager and navigation state work item, and a
            // type that is not a TileViewModelBase is stored as null.
            foreach (var type in TypeCatalog.GetRegisteredTypes())
            {
                if (type.GetCustomAttribute(typeof(TileViewModelAttribute)) is TileViewModelAttribute attribute)
                {
                    viewModels[attribute.Index] = Activator.CreateInstance(type, ResourceDataManager, NavigationStateWorkItem) as TileViewModelBase;
                }
            }
            return viewModels;
        }
    }
}
