/*
 * Shows three grids: program areas, available masks, and the per-control settings of the chosen
 * mask, with save, reset and up/down buttons beside them. The injected controller exposes a
 * presentation object. When the controller reports a change of the property named
 * FormConfigurationPresentation, or the control loads with a presentation already present,
 * SetBindings wraps its lists in BindingSources and attaches them to the grids. Picking a single
 * row in the first two grids writes the choice back to the presentation, and every change of the
 * control list reapplies cell locks through SetControlConfigurationGrid. The up and down buttons
 * swap Position values between neighbouring configurations, using a shared row field that
 * RefreshUpDownButtons keeps current, while save and reset are bound to controller actions by key.
 */
namespace Torderel.PeldeRel.DiagPro.PlugIn.Presentation.FormConfiguration
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Torderel.PeldeRel.DocTrayPlugIn.Business;
    using Torderel.PeldeRel.Interface.Common;
    using Torderel.Framework;
    using Torderel.Framework.ActionModel;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.ResourceDataModel;
    using Torderel.Framework.WorkItemModel;
    using Torderel.Framework.Windows.Controls;

    /// <summary>
    /// UserControl that provides the mask configuration user interface.
    /// </summary>
    [SmartPart("Torderel.PeldeRel.DiagPro.PlugIn.Presentation.FormConfiguration.MaskConfigurationSmartPart")]
    public partial class MaskConfigurationView : UserControl, ISmartPartInfoProvider
    {
        /// <summary>
        /// Set through the Controller property; its presentation supplies every list and selection
        /// this view works with.
        /// </summary>
        private MaskConfigurationController controller;
        /// <summary>
        /// Last non-null row passed to RefreshUpDownButtons; the up and down handlers move the
        /// configuration bound to this row and return at once while it is null.
        /// </summary>
        private GridRow currentSelectedRow;

        /// <summary>
        /// Gets or sets the controller.
        /// </summary>
        /// <value>The controller.</value>
        [CreateNew]
        public MaskConfigurationController Controller
        {
            get
            {
                using (IMethodTrace failSafeMethodTrace = Tracer.TraceMethod(Level.Middle, Namespace.TraceCategory, this))
                {
                    Tracer.SetMethodReturnValue(failSafeMethodTrace, this.controller);
                    return this.controller;
                }
            }
            // The CreateNew attribute has the object builder assign a new controller here.
            // Subscribing to its PropertyChanged is what later triggers SetBindings; assigning
            // null stores null and subscribes nothing.
            set
            {
                using (Tracer.TraceMethod(Level.Middle, Namespace.TraceCategory, this, value))
                {
                    this.controller = value;
                    if (this.controller != null)
                    {
                        this.controller.PropertyChanged += this.ControllerPropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Controllers the property changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void ControllerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            using (Tracer.TraceMethod(Level.Middle, Namespace.TraceCategory, this, sender, e))
            {
                // Only the FormConfigurationPresentation notification rebuilds the bindings; every
                // other property change is ignored.
                if (e.PropertyName != "FormConfigurationPresentation")
                {
                    return;
                }

                this.SetBindings();
            }
        }

        /// <summary>
        /// Set bindings to the view
        /// </summary>
        private void SetBindings()
        {
            using (Tracer.TraceMethod(Level.Middle, Namespace.TraceCategory, this))
            {
                // Binding is skipped until a presentation exists and the control has been created,
                // so an early notification does nothing; OnLoad calls back in once both hold.
                if (this.Controller.MaskConfigurationPresentation == null || !this.Created)
                {
                    return;
                }

                // Each presentation list gets its own BindingSource; the one for the control list
                // also raises ListChanged, which is hooked further down.
                BindingSource maskPartsBinding = new System.Windows.Forms.BindingSource
                                                        {
                                                            DataSource = this.Controller.MaskConfigurationPresentation.MaskParts,
                                                        };

                BindingSource configurationsBinding = new System.Windows.Forms.BindingSource
                                                          {
                                                              DataSource = this.Controller.MaskConfigurationPresentation.Configurations,
                                                          };

                BindingSource maskControlConfigurationsBinding = new System.Windows.Forms.BindingSource
                                                                     {
                                                                         DataSource = this.Controller.MaskConfigurationPresentation.ControlConfiguration,
                                                                     };

                // Bind Grids
                this.grdProgramParts.DataSource = maskPartsBinding;
                this.grdProgramParts.SelectionChanged += (sender, e) =>
                                                             {
                                                                 // Only an exact single-row selection picks a program
                                                                 // area; an empty or multi-row selection sets
                                                                 // SelectedMaskPart to null. A bound object that is
                                                                 // not an IConfigurableMaskPart also yields null
                                                                 // through the as cast.
                                                                 if (e.Selection.Rows.Count == 1)
                                                                 {
                                                                     this.Controller.MaskConfigurationPresentation.
                                                                         SelectedMaskPart =
                                                                         e.Selection.Rows[0].BindedObject as
                                                                         IConfigurableMaskPart;
                                                                 }
                                                                 else
                                                                 {
                                                                     this.Controller.MaskConfigurationPresentation.
                                                                         SelectedMaskPart = null;
                                                                 }
                                                             };
                this.grdConfigurations.DataSource = configurationsBinding;
                this.grdConfigurations.SelectionChanged += (sender, e) =>
                                                               {
                                                                   // Same rule for the mask grid: one row sets
                                                                   // SelectedConfiguration, anything else clears it to
                                                                   // null.
                                                                   if (e.Selection.Rows.Count == 1)
                                                                   {
                                                                       this.Controller.
                                                                           MaskConfigurationPresentation.
                                                                           SelectedConfiguration =
                                                                           e.Selection.Rows[0].BindedObject as IAvailableMaskConfiguration;
                                                                   }
                                                                   else
                                                                   {
                                                                       this.Controller.
                                                                           MaskConfigurationPresentation.
                                                                           SelectedConfiguration = null;
                                                                   }
                                                               };

                this.grdControlConfiguration.DataSource = maskControlConfigurationsBinding;

                // Configure Grids
                foreach (GridColumn gridColumn in this.grdProgramParts.GetColumns(0))
                {
                    // Of the bound columns only the one keyed Name stays visible, and with headers
                    // hidden the grid reads as a plain list.
                    gridColumn.Visible = gridColumn.Key == "Name";
                }
                this.grdProgramParts.SetColumnHeadersVisible(0, false);

                foreach (GridColumn gridColumn in this.grdConfigurations.GetColumns(0))
                {
                    gridColumn.Visible = gridColumn.Key == "Name";
                }
                this.grdConfigurations.SetColumnHeadersVisible(0, false);

                foreach (GridColumn gridColumn in this.grdControlConfiguration.GetColumns(0))
                {
                    // Helper columns (the parent and control references and the three Changeable
                    // flags that drive cell locking) are hidden, and the Name column is widened to
                    // 300 pixels. Other columns keep the grid's defaults.
                    switch (gridColumn.Key)
                    {
                        case "Parent":
                        case "MandatoryChangeable":
                        case "StickyChangeable":
                        case "VisibleChangeable":
                        case "AssociatedControl":
                            gridColumn.Visible = false;
                            break;

                        case "Name":
                            gridColumn.Width = 300;
                            break;
                    }
                }

                this.grdControlConfiguration.SelectionChanged += (sender, e) =>
                                                                     {
                                                                         // Selecting exactly one row recomputes the buttons
                                                                         // and updates currentSelectedRow; a selection of
                                                                         // zero or several rows leaves both untouched.
                                                                         if (e.Selection.Rows != null && e.Selection.Rows.Count == 1)
                                                                         {
                                                                             this.RefreshUpDownButtons(e.Selection.Rows[0]);
                                                                         }
                                                                         return;
                                                                     };

                this.grdControlConfiguration.AfterCellActivate += (sender, e) =>
                                                                      {
                                                                          // Activating a cell, including the row.Activate call
                                                                          // in the move handlers, also updates the buttons for
                                                                          // the row that owns that cell.
                                                                          this.RefreshUpDownButtons(e.CurrentCell.GridRow);
                                                                          return;
                                                                      };

                // Whenever the bound control list reports a change, the cell locks and enabled
                // states are reapplied to the rows present at that moment.
                maskControlConfigurationsBinding.ListChanged += (sender, e) =>
                                                                    {
                                                                        this.SetControlConfigurationGrid();
                                                                        return;
                                                                    };

                // Both move buttons start disabled until a row is selected.
                this.RefreshUpDownButtons(null);
                // Sorting is turned off so rows stay in list order, which the up/down enabling
                // reads through row Index.
                this.grdControlConfiguration.AllowSort = false;
            }
        }

        /// <summary>
        /// Prepares additional information for the control configuration grid
        /// </summary>
        private void SetControlConfigurationGrid()
        {
            using (Tracer.TraceMethod(Level.Middle, Namespace.TraceCategory, this))
            {
                // With an empty list there are no rows to lock, so only the enabled states at the
                // end are applied.
                if (this.Controller.MaskConfigurationPresentation.ControlConfiguration.Count > 0)
                {
                    var positionColumn = this.grdControlConfiguration.GetColumn(0, "Position");
                    if (positionColumn != null)
                    {
                        // The Position column is made editable, so order can be typed in as well
                        // as changed with the buttons.
                        positionColumn.CellActivation = Activation.AllowEdit;
                    }

                    var rows = this.grdControlConfiguration.GetRows();
                    if (rows.Count > 0)
                    {
                        foreach (var row in rows)
                        {
                            // Rows whose bound object is not an IMaskControlConfiguration are left
                            // as they are.
                            if ((row.BindedObject is IMaskControlConfiguration controlConfiguration))

                            {
                                // Freezes some cells regarding control editability
                                foreach (var gridCell in row.GridCells)
                                {
                                    // Each of the three option cells becomes read-only when its
                                    // matching Changeable flag is false. For example, a row with
                                    // MandatoryChangeable false and StickyChangeable true gets a
                                    // locked Mandatory cell and an editable Sticky cell. Other
                                    // columns are not touched here.
                                    switch (gridCell.ColumnKey)
                                    {
                                        case ("Mandatory"):
                                            if (!controlConfiguration.MandatoryChangeable)
                                            {
                                                gridCell.Activation = Activation.ReadOnly;
                                            }
                                            break;

                                        case ("Sticky"):
                                            if (!controlConfiguration.StickyChangeable)
                                            {
                                                gridCell.Activation = Activation.ReadOnly;
                                            }
                                            break;

                                        case ("Visible"):
                                            if (!controlConfiguration.VisibleChangeable)
                                            {
                                                gridCell.Activation = Activation.ReadOnly;
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }

                // AllowEdit gates the whole grid and both buttons. When it is true, both buttons
                // are enabled whatever row is active, and the next selection or cell activation
                // narrows them again through RefreshUpDownButtons.
                this.grdControlConfiguration.Enabled = this.Controller.MaskConfigurationPresentation.ControlConfiguration.AllowEdit;
                this.btnUp.Enabled = this.Controller.MaskConfigurationPresentation.ControlConfiguration.AllowEdit;
                this.btnDown.Enabled = this.Controller.MaskConfigurationPresentation.ControlConfiguration.AllowEdit;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MaskConfigurationView"/> class.
        /// </summary>
        public MaskConfigurationView()
        {
            using (Tracer.TraceMethod(Level.Middle, Namespace.TraceCategory, this))
            {
                // Builds the child controls and wires the up and down Click handlers; data binding
                // waits for OnLoad or a controller notification.
                this.InitializeComponent();
            }
        }

        /// <summary>
        /// Called when [load].
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            using (Tracer.TraceMethod(Level.Middle, Namespace.TraceCategory, this, e))
            {
                base.OnLoad(e);

                // Bind Actions
                IActionSource aSrc = this.Controller.ActionSourceHost.GetActionSource("PeldeRel.Dokumentekorb.DiagPro.PlugIn.ActionKey.ResetFormConfiguration");
                // Reset is bound to the controller action by key: the button's Enabled follows the
                // action's Executable status, and its Click executes the action. Without that
                // action source, the button keeps its designer state and triggers nothing.
                if (aSrc != null)
                {
                    aSrc.AddNewActionStatusBinding(this.btnResetToDefault, "Enabled", "Executable");
                    aSrc.AddNewActionTargetBinding(this.btnResetToDefault, "Click");
                }

                // Save is wired the same way through its own action key.
                aSrc = this.Controller.ActionSourceHost.GetActionSource("PeldeRel.Dokumentekorb.DiagPro.PlugIn.ActionKey.SaveFormConfiguration");
                if (aSrc != null)
                {
                    aSrc.AddNewActionStatusBinding(this.btnSave, "Enabled", "Executable");
                    aSrc.AddNewActionTargetBinding(this.btnSave, "Click");
                }

                // The move buttons carry no text, so their icons are their only visible content.
                this.ShowDpiAwareImages();

                // Infotext holen
                IResourceDataManager resourceManager = this.Controller.WorkItem.Services.Get<IResourceDataManager>();
                // The info label stays empty when no resource manager service is registered.
                if (resourceManager != null)
                {
                    this.lblInfo.Text = resourceManager.Get<string>(
                        "PeldeRel.Dokumentekorb.DiagPro.PlugIn.FormConfigurationRestrictionInfo_Text",
                        "Torderel.PeldeRel.DiagPro.PlugIn.Resources");
                }

                // If the presentation was set before the control was created, any notification it
                // raised was skipped by the Created check in SetBindings. Binding is therefore
                // triggered here by hand with the same property name.
                if (this.Controller.MaskConfigurationPresentation != null)
                {
                    this.ControllerPropertyChanged(this, new PropertyChangedEventArgs("FormConfigurationPresentation"));
                }
            }
        }

        /// <summary>
        /// Shows the in dpi awareness needed west formated images
        /// </summary>
        private void ShowDpiAwareImages()
        {
            using (Tracer.TraceMethod(Level.Low, Namespace.TraceCategory, this))
            {
                const string controlConfigurationAreaRessource = "Torderel.Framework.Resources.CommonResources";
                const string upImageRessource = "CopyCut.MoveUp_ImageIcon";
                // Both icons are requested at 16 by 16 from the shared common resources; a null
                // result leaves the button without an image.
                var upImage = DpiHelper.GetResourceImage(
                    upImageRessource,
                    controlConfigurationAreaRessource,
                    this.Controller.WorkItem,
                    16,
                    16);

                if (upImage != null)
                {
                    this.btnUp.Image = upImage;
                }

                const string downImageRessource = "CopyCut.MoveDown_ImageIcon";
                var downImage = DpiHelper.GetResourceImage(
                    downImageRessource,
                    controlConfigurationAreaRessource,
                    this.Controller.WorkItem,
                    16,
                    16);

                if (downImage != null)
                {
                    this.btnDown.Image = downImage;
                }
            }
        }

        /// <summary>
        /// Button for moving selected configuration up in the list
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnUpClick(object sender, EventArgs e)
        {
            using (Tracer.TraceMethod(Level.Middle, Namespace.TraceCategory, this, sender, e))
            {
                // The first row cannot move up, and with no tracked row there is nothing to move.
                if (this.currentSelectedRow == null || this.currentSelectedRow.Index <= 0)
                {
                    return;
                }

                var configurationSelectedRow = this.currentSelectedRow.BindedObject as IMaskControlConfiguration;
                // The neighbour is found by Position one lower, not by grid row. With the selected
                // item at Position 3, the item at Position 2 is chosen; if no item holds that
                // value, nothing is swapped.
                var preceedingConfiguration = this.Controller.MaskConfigurationPresentation.ControlConfiguration.FirstOrDefault(
                    controlConfiguration => configurationSelectedRow != null && (controlConfiguration.Position == configurationSelectedRow.Position - 1));

                if (preceedingConfiguration != null && configurationSelectedRow != null)
                {
                    // Swapping the two values keeps the set of positions unchanged: positions 2
                    // and 3 become 3 and 2.
                    int currentPosition = preceedingConfiguration.Position;
                    preceedingConfiguration.Position = configurationSelectedRow.Position;
                    configurationSelectedRow.Position = currentPosition;
                }

                // After the swap, the presentation refreshes its control list, and the grid rows
                // are looked up again below instead of reusing currentSelectedRow.
                this.Controller.MaskConfigurationPresentation.RefreshControlConfiguration();

                // The row bound to the moved configuration is selected and activated, and the
                // buttons are recomputed for its new index; break stops after the first match. If
                // the bound object was not an IMaskControlConfiguration, the predicate matches
                // every row and the first row is taken.
                foreach (var row in this.grdControlConfiguration.GetRows().Where(
                                                                                row => configurationSelectedRow == null || row.BindedObject == configurationSelectedRow))
                {
                    row.Selected = true;
                    row.Activate();
                    this.RefreshUpDownButtons(row);
                    break;
                }
            }
        }

        /// <summary>
        /// Button for moving selected configuration down in the list
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnDownClick(object sender, EventArgs e)
        {
            using (Tracer.TraceMethod(Level.Middle, Namespace.TraceCategory, this, sender, e))
            {
                // Nothing moves without a tracked row, or when its index is not below the
                // configuration count.
                if (this.currentSelectedRow == null || this.currentSelectedRow.Index >= this.Controller.MaskConfigurationPresentation.ControlConfiguration.Count)
                {
                    return;
                }

                var configurationSelectedRow = this.currentSelectedRow.BindedObject as IMaskControlConfiguration;
                // Mirror of the up case: the neighbour is the item at Position one higher, so an
                // item at Position 3 swaps with the one at 4. With no such item, nothing changes.
                var successiveConfiguration = this.Controller.MaskConfigurationPresentation.ControlConfiguration.FirstOrDefault(
                                                                                                                               controlConfiguration =>
                                                                                                                                   configurationSelectedRow != null && (controlConfiguration.Position == configurationSelectedRow.Position + 1));

                if (successiveConfiguration != null && configurationSelectedRow != null)
                {
                    int currentPosition = successiveConfiguration.Position;
                    successiveConfiguration.Position = configurationSelectedRow.Position;
                    configurationSelectedRow.Position = currentPosition;
                }

                // As in BtnUpClick, the list is refreshed and the moved item's row is selected
                // again below.
                this.Controller.MaskConfigurationPresentation.RefreshControlConfiguration();

                foreach (var row in this.grdControlConfiguration.GetRows().Where(
                                                                                row => configurationSelectedRow == null || row.BindedObject == configurationSelectedRow))
                {
                    row.Selected = true;
                    row.Activate();
                    this.RefreshUpDownButtons(row);
                    break;
                }
            }
        }

        /// <summary>
        /// Refreshes the up down buttons.
        /// </summary>
        /// <param name="selectedRow">The selected row.</param>
        private void RefreshUpDownButtons(GridRow selectedRow)
        {
            using (Tracer.TraceMethod(Level.Middle, Namespace.TraceCategory, this, selectedRow))
            {
                // A null row disables both buttons and leaves currentSelectedRow at its previous
                // value.
                if (selectedRow != null)
                {
                    this.currentSelectedRow = selectedRow;
                    // Up needs a row above and down a row below. With five configurations, index 0
                    // enables only down, index 4 only up, and indexes 1 to 3 enable both.
                    this.btnUp.Enabled = selectedRow.Index > 0;
                    this.btnDown.Enabled = selectedRow.Index < this.Controller.MaskConfigurationPresentation.ControlConfiguration.Count - 1;
                }
                else
                {
                    this.btnUp.Enabled = false;
                    this.btnDown.Enabled = false;
                }
            }
        }
    }
}
