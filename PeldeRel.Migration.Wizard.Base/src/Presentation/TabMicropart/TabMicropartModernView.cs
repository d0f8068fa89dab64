/*
 * Hosts the navigation pane, two button rows and a deck workspace, and connects them to the
 * injected controller. OnLoad gives the navigation control the controller's work item, routes
 * button clicks and selection events to the controller, and binds the button lists, categories and
 * selection to the controller's view model. The view model's ActiveSmartPart is bound to this
 * view's ActiveSmartPart, so each change there shows the new smart part in the workspace.
 * Controller must be set before the view loads, and Dispose detaches the same handlers.
 */
using System;
using System.Windows.Forms;
using PeldeRel.ExtensionTypes;
using PeldeRel.Migration.Wizard.Base.Interface;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;

namespace PeldeRel.Migration.Wizard.Base.Presentation.TabMicropart
{
    /// <summary>
    /// Represents the class for the view of the <see cref="TabMicropartController"/>.
    /// </summary>
    [SmartPart("PeldeRel.Migration.Wizard.Base.Presentation.TabMicropartModernView")]
    public partial class TabMicropartModernView
        : UserControl
    {
        #region field

        /// <summary>
        /// The currently active <see cref="ISmartPart"/> in the smart part workspace.
        /// </summary>
        private ISmartPart _activeSmartPart;

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the <see cref="TabMicropartController"/> for this view.
        /// </summary>
        [CreateNew]
        public TabMicropartController Controller { get; set; }

        /// <summary>
        /// Gets or sets the active smart part in the smart part workspace.
        /// </summary>
        public ISmartPart ActiveSmartPart
        {
            get
            {
                return _activeSmartPart;
            }
            set
            {
                // Null and the part already shown are ignored, so a repeated binding push does not
                // show it again, and clearing the view model's value leaves the last part on
                // screen.
                if (!ReferenceEquals(_activeSmartPart, value) && value != null)
                {
                    _activeSmartPart = value;
                    ShowSmartPartInWorkspace();
                }
            }
        }

        #endregion

        #region construction & destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="TabMicropartModernView"/> class.
        /// </summary>
        public TabMicropartModernView()
        {
            InitializeComponent();
        }

        #endregion

        #region others

        /// <inheritdoc />
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The navigation control gets the controller's work item here, before any binding is
            // added.
            _navigationControl.WorkItem = Controller.WorkItem;

            // Both rows share one handler, so the controller tells buttons apart by what the event
            // carries, not by which row sent it.
            _buttonsFlowControlLeft.ButtonClicked += Controller.OnButtonClicked;
            _buttonsFlowControlRight.ButtonClicked += Controller.OnButtonClicked;

            _navigationControl.SelectionChanging += Controller.OnSelectionChanging;
            _navigationControl.SelectionChanged += Controller.OnSelectionChanged;

            // The Buttons property of each row is bound to the view model's list, so adding,
            // replacing or clearing items there redraws that row.
            _buttonsFlowControlLeft.DataBindings.Add(nameof(RoundedButtonFlowControl.Buttons),
                Controller.TabMicropartViewModel, $"{nameof(ViewModels.TabMicropartViewModel.ButtonsLeft)}");
            _buttonsFlowControlRight.DataBindings.Add(nameof(RoundedButtonFlowControl.Buttons),
                Controller.TabMicropartViewModel, $"{nameof(ViewModels.TabMicropartViewModel.ButtonsRight)}");

            _navigationControl.DataBindings.Add(nameof(_navigationControl.NavigationCategories),
                Controller.TabMicropartViewModel, $"{nameof(ViewModels.TabMicropartViewModel.NavigationCategories)}");

            _navigationControl.DataBindings.Add(nameof(_navigationControl.Selection),
                Controller.TabMicropartViewModel, $"{nameof(ViewModels.TabMicropartViewModel.UiNavigationSelection)}");

            // The property name is a literal string, so renaming ActiveSmartPart on this view
            // breaks the binding at runtime rather than at compile time.
            DataBindings.Add("ActiveSmartPart",
                Controller.TabMicropartViewModel, $"{nameof(ViewModels.TabMicropartViewModel.ActiveSmartPart)}",
                true);
        }

        /// <summary>
        /// Shows the <see cref="ISmartPart"/> <see cref="_activeSmartPart"/> in the smart part <see cref="_deckWorkspace"/>.
        /// </summary>
        private void ShowSmartPartInWorkspace()
        {
            // Focus is only moved to the workspace when Show succeeds.
            try
            {
                _deckWorkspace.Show(_activeSmartPart);

                _deckWorkspace.Focus();
            }
            catch (Exception ex) when (!ex.IsSystemException())
            {
                // Exceptions that IsSystemException flags are not caught here and propagate to the
                // caller; all others are shown to the user under the application name.
                ExceptionInfo.ShowException(Texts.ApplicationName, ex);
            }
        }

        #endregion
    }
}
