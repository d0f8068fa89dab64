/*
 * Drives the overview page's tiles. It finds the tile view models through the type catalog, feeds
 * them the four reports held in shared state, and turns tile and link clicks into calls on the
 * owning work item. Each report property is bound to a state key; when that state changes, the
 * matching handler assigns the property, and its setter pushes the report into every tile. The
 * tile view models are created lazily on first use of TileViewModels, so the injected TypeCatalog,
 * ResourceDataManager and NavigationStateWorkItem must be set before any report or tile state
 * arrives.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TileControl;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Presentation.Overview;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using Torderel.Framework.Collections;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Migration.Wizard.Export.Presentation.Overview
{
    public class OverviewController : Controller
    {
        #region Members

        private IOverviewWorkItemHandler _overviewWorkItemHandler;
        private IActionHandler _actionHandler;

        /// <summary>
        /// Keyed by the index in each type's TileViewModelAttribute; CreateTileViewModels fills it
        /// once and it is never rebuilt afterwards.
        /// </summary>
        private IDictionary<TileViewModelIndex, TileViewModelBase> _tileViewModels;

        private RequirementsReport _requirementsReport;
        private MigrationReport _migrationReport;
        private PostMigrationReport _postMigrationReport;
        private ActivationReport _activationReport;

        #endregion

        #region Properties

        /// <summary>
        /// Both handler properties cache a cast of WorkItem; while the cast yields null, it is
        /// tried again on every access.
        /// </summary>
        private IOverviewWorkItemHandler OverviewWorkItemHandler => _overviewWorkItemHandler ?? (_overviewWorkItemHandler = WorkItem as IOverviewWorkItemHandler);

        private IActionHandler ActionHandler => _actionHandler ?? (_actionHandler = WorkItem as IActionHandler);

        /// <summary>
        /// Gets or sets the resource data manager.
        /// </summary>
        /// <value>
        /// The resource data manager.
        /// </value>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        /// <summary>
        /// Gets or sets the navigation state work item.
        /// </summary>
        /// <value>
        /// The navigation state work item.
        /// </value>
        [ServiceDependency]
        public INavigationStateWorkItem NavigationStateWorkItem { get; set; }

        /// <summary>
        /// Gets or sets the type catalog.
        /// </summary>
        /// <value>
        /// The type catalog.
        /// </value>
        [ServiceDependency]
        public ITypeCatalog TypeCatalog { get; set; }


        /// <summary>
        /// The first access builds the dictionary, and that access may come from inside a report
        /// setter; if no types are registered the dictionary is empty and the setter loops do
        /// nothing.
        /// </summary>
        public IDictionary<TileViewModelIndex, TileViewModelBase> TileViewModels => _tileViewModels ?? (_tileViewModels = CreateTileViewModels());

        [State("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.RequirementsReport")]
        public RequirementsReport RequirementsReport
        {
            get => _requirementsReport;

            set
            {
                _requirementsReport = value;

                // Every tile receives every report, whatever its index, and uses what it needs;
                // UpdateEnabledState follows so that each tile's enabled state reflects the newest
                // report.
                foreach (var tileViewModel in TileViewModels.Values)
                {
                    tileViewModel.SetRequirementsReport(_requirementsReport);
                    tileViewModel.UpdateEnabledState();
                }
            }
        }

        /// <summary>
        /// The UserInterface thread option asks for delivery on the UI thread, since the setter
        /// updates tiles. Null args or a value of another type clear the report to null in all
        /// tiles.
        /// </summary>
        [StateChanged("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.RequirementsReport", ThreadOption.UserInterface)]
        public void OnRequirementsReportChanged(object sender, StateChangedEventArgs args)
            => RequirementsReport = args?.NewValue as RequirementsReport;

        [State("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.MigrationReport")]
        public MigrationReport MigrationReport
        {
            get => _migrationReport;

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

        [StateChanged("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.MigrationReport", ThreadOption.UserInterface)]
        public void OnMigrationStateChanged(object sender, StateChangedEventArgs args)
            => MigrationReport = args?.NewValue as MigrationReport;

        [State("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.Tile1ActiveSmartPart")]
        public ISmartPart Tile1ActiveSmartPart
        {
            get
            {
                // Without a Tile1 view model, the getter returns null and the setter ignores the
                // value.
                if (!TileViewModels.TryGetValue(TileViewModelIndex.Tile1, out var item))
                    return null;
                return item.ActiveSmartPart;
            }
            set
            {
                if (TileViewModels.TryGetValue(TileViewModelIndex.Tile1, out var item))
                {
                    item.ActiveSmartPart = value;
                }
            }
        }

        /// <summary>
        /// Like the report handlers, a null or non-ISmartPart value assigns null to Tile1's active
        /// smart part.
        /// </summary>
        [StateChanged("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.Tile1ActiveSmartPart", ThreadOption.UserInterface)]
        public void OnTile1ActiveSmartPartChanged(object sender, StateChangedEventArgs args)
            => Tile1ActiveSmartPart = args?.NewValue as ISmartPart;

        [State("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.PostMigrationReport")]
        public PostMigrationReport PostMigrationReport
        {
            get => _postMigrationReport;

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

        [StateChanged("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.PostMigrationReport", ThreadOption.UserInterface)]
        public void OnPostMigrationReportChanged(object sender, StateChangedEventArgs args)
            => PostMigrationReport = args?.NewValue as PostMigrationReport;

        [State("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.ActivationReport")]
        public ActivationReport ActivationReport
        {
            get => _activationReport;

            set
            {
                _activationReport = value;

                // Unlike the other three setters, this loop does not call UpdateEnabledState, so
                // enabled states change only with the next requirements, migration or
                // post-migration report.
                foreach (var tileViewModel in TileViewModels.Values)
                {
                    tileViewModel.SetActivationReport(_activationReport);
                }
            }
        }

        [StateChanged("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OverviewView.ActivationReport", ThreadOption.UserInterface)]
        public void OnActivationReportChanged(object sender, StateChangedEventArgs args)
            => ActivationReport = args?.NewValue as ActivationReport;

        #endregion

        #region Events

        /// <summary>
        /// Each tile index maps to one work item callback: 1 to requirements, 2 to migration, 3 to
        /// post-migration work and 4 to activation. Null args pass a null key.
        /// </summary>
        public void OnTile1TileItemControlClicked(object sender, TileItemClickedEventArgs e)
            => OverviewWorkItemHandler.OnRequirementsItemClicked(e?.Key);

        public void OnTile2TileItemControlClicked(object sender, TileItemClickedEventArgs e)
            => OverviewWorkItemHandler.OnMigrationItemClicked(e?.Key);

        public void OnTile3TileItemControlClicked(object sender, TileItemClickedEventArgs e)
            => OverviewWorkItemHandler.OnPostMigrationWorkItemClicked(e?.Key);

        public void OnTile4TileItemControlClicked(object sender, TileItemClickedEventArgs e)
            => OverviewWorkItemHandler.OnActivateDmsItemClicked(e?.Key);

        /// <summary>
        /// Runs the link text as an action with a null second argument; unlike the tile handlers,
        /// it reads e directly, so the args must not be null.
        /// </summary>
        public void OnLinkClicked(object sender, LinkClickedEventArgs e) => ActionHandler.ExecuteAction(e.LinkText, null);

        #endregion

        #region Helpers

        private IDictionary<TileViewModelIndex, TileViewModelBase> CreateTileViewModels()
        {
            var result = new Dictionary<TileViewModelIndex, TileViewModelBase>();

            // Every registered type is checked, and types without TileViewModelAttribute are
            // skipped.
            var tileViewModelTypes = TypeCatalog.GetRegisteredTypes();

            foreach (var tileViewModelType in tileViewModelTypes)
            {
                if (!(Attribute.GetCustomAttribute(tileViewModelType, typeof(TileViewModelAttribute)) is TileViewModelAttribute tileViewModelAttribute))
                    continue;

                // Each type needs a public constructor that takes the resource data manager and
                // the navigation state work item. A type that is not a TileViewModelBase stores
                // null. If two types share an Index, the one handled later replaces the earlier
                // one.
                result[tileViewModelAttribute.Index] = Activator.CreateInstance(tileViewModelType, ResourceDataManager, NavigationStateWorkItem) as TileViewModelBase;
            }
            return result;
        }
        #endregion
    }
}
