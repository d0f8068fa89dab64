/*
 * Shows records supplied by the controller in a grid, lets the user narrow them with a
 * quick-search text, an optional filter row and a grouping box, and hands the chosen record back
 * to the controller before closing the host form. The controller arrives through the Controller
 * property, whose setter subscribes to its PropertyChanged. OnLoad then skins the controls, binds
 * the grid and check boxes, and queues focus and the first RefreshView. Controller notifications
 * drive rebinding, prompts and enabled states. OK, double-click and Enter all end in
 * SetSelectedRow followed by closing the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.Skinning;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Controls;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;
using Torderel.Framework.Windows.Forms;

namespace Torderel.PeldeRel.AppComponents.Presentation.Microparts.DataBrowseDialog
{
    [SmartPart("Microparts.DataBrowseDialogView")]
    public partial class DataBrowseDialogView : UserControl, ISmartPartInfoProvider
    {
        public DataBrowseDialogView()
        {
            InitializeComponent();
            // InitializeWindowsSmartPartInfo must follow InitializeComponent, because it assigns
            // buttonCancel to windowSmartPartInfo1 and InitializeComponent creates both.
            InitializeWindowsSmartPartInfo();
        }

        private DataBrowseDialogController _controller;
        /// <summary>
        /// A non-null controller gets this view subscribed to its PropertyChanged. That
        /// subscription is the only path by which grid rebinding and prompt updates reach the view.
        /// </summary>
        [Dependency(NotPresentBehavior = NotPresentBehavior.CreateNew)]
        public DataBrowseDialogController Controller
        {
            get { return _controller; }
            set
            {
                _controller = value;
                if (_controller != null)
                {
                    _controller.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnDataBrowseDialogControllerPropertyChanged);
                }
            }
        }

        #region ISmartPartInfoProvider Member

        public event EventHandler RefreshSmartPartInfo;

        /// <summary>
        /// Returns the same window info for any requested type. It carries the cancel button, the
        /// minimum size and the window styles set in InitializeWindowsSmartPartInfo.
        /// </summary>
        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            return windowSmartPartInfo1;
        }

        #endregion


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            CallSkinning();
            InitializeDataBindings();
            // Both posts run after the load message has been handled, so focus lands on the search
            // box once the form exists. The first RefreshView also runs after the bindings are in
            // place, so its notification can rebind the grid.
            System.Threading.SynchronizationContext.Current.Post((state) =>
            {
                extendedTextBoxSearchInput.Focus();
            }, null);

            System.Threading.SynchronizationContext.Current.Post((state) =>
            {
                Controller.RefreshView();

            }, null);
        }

        /// <summary>
        /// RecursiveControls dereferences its argument, so ParentForm must already be set when
        /// OnLoad runs. The grid lies inside the form and so is skinned a second time during the
        /// walk.
        /// </summary>
        private void CallSkinning()
        {
            // bugid: 100870, für skinning muss die gesamte Grid übergeben werden.
            Controller.WorkItem.Services.Get<ISkinningManager>().ApplySkin(this.extendedGridSearchResultData);

            RecursiveControls(this.ParentForm);
        }

        /// <summary>
        /// Walks depth-first, skinning each control before its children.
        /// </summary>
        private void RecursiveControls(Control control)
        {
            Controller.WorkItem.Services.Get<ISkinningManager>().ApplySkin(control);

            if (!control.HasChildren)
                return;
            foreach (Control item in control.Controls)
            {
                RecursiveControls(item);
            }
        }

        private void InitializeWindowsSmartPartInfo()
        {
            windowSmartPartInfo1.CancelButton = this.buttonCancel;

            //Set minimum size for dialog
            windowSmartPartInfo1.MinimumSize = DialogMinimumSize;
            windowSmartPartInfo1.MaximizeBox = false;
            windowSmartPartInfo1.MinimizeBox = false;
            windowSmartPartInfo1.BorderStyle = FormBorderStyle.Sizable;
            windowSmartPartInfo1.StartPosition = FormStartPosition.CenterScreen;
            windowSmartPartInfo1.ShowIcon = false;
        }

        /// <summary>
        /// With this floor the dialog can shrink from the designer's 1024 by 768 down to 640 by
        /// 480, but no further.
        /// </summary>
        private static readonly Size DialogMinimumSize = new Size(640, 480);

        private void InitializeDataBindings()
        {
            // Replaces the designer caption with one that ends in a colon.
            extendedTextBoxSearchInput.Caption = "Schnellsuche:";
            this.extendedGridSearchResultData.DataSource = Controller.DataBrowseGridData;
            // The bindings use OnPropertyChanged, so the grid's group box and group-by permission
            // follow the grouping check box at once, and the filter row follows the filter check
            // box. Clearing Checked in DisableComboBoxes therefore hides both.
            this.extendedGridSearchResultData.DataBindings.Add("GroupByBoxVisible", this.extendedCheckBoxGrouping, "Checked", false,
                                                               DataSourceUpdateMode.OnPropertyChanged);
            this.extendedGridSearchResultData.DataBindings.Add("AllowGroupBy", this.extendedCheckBoxGrouping, "Checked", false,
                                                               DataSourceUpdateMode.OnPropertyChanged);
            this.extendedGridSearchResultData.DataBindings.Add("FilterVisible", this.extendedCheckBoxFilter, "Checked", false,
                                                               DataSourceUpdateMode.OnPropertyChanged);
            
            this.extendedGridSearchResultData.DataSourceChangedOption = DataSourceChangedOptions.RebindAndRest;
        }

        /// <summary>
        /// Liefert die markierte Zeile
        /// </summary>
        private GridRow GetGridRowFromSelection(GridSelection currentSelection)
        {
            // Yields null for a null selection, null Rows or an empty Rows. Otherwise it yields
            // the first selected row, even when several rows are selected.
            GridRow currentRow = null;

            if (currentSelection != null && currentSelection.Rows != null && currentSelection.Rows.Count > 0)
            {
                currentRow = currentSelection.Rows[0];
            }

            return currentRow;
        }

        /// <summary>
        /// Closes through ParentForm, so nothing happens while the view is not hosted in a form.
        /// </summary>
        private void CloseDataBrowseDialog(bool closeRequest)
        {
            if (closeRequest)
            {
                if (ParentForm != null)
                {
                    ParentForm.Close();
                }
            }
        }

        private void FireRefreshSmartPartInfo()
        {
            // Raises RefreshSmartPartInfo only when a handler is attached.
            if (RefreshSmartPartInfo != null)
            {
                RefreshSmartPartInfo(this, EventArgs.Empty);
            }
        }

        void OnDataBrowseDialogControllerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Property DataBrowsing.DataBinding of DataBrowseDialogController is changed...
            if (e.PropertyName == "Microparts.DataBrowsing.GridDataBinding")
            {
                this.extendedGridSearchResultData.SuspendLayout();
                // Clearing DataSource first makes the grid drop its old binding, so a list the
                // controller refreshed in place is bound anew.
                this.extendedGridSearchResultData.DataSource = null;
                this.extendedGridSearchResultData.DataSource = Controller.DataBrowseGridData;
                this.extendedGridSearchResultData.ResumeLayout();
                if (this.extendedGridSearchResultData.DataSource != null)
                {
                    if (this.extendedGridSearchResultData.BandsCount >= 0
                        && this.extendedGridSearchResultData?.GetColumns(0)?.Count >= 0
                        && this.extendedGridSearchResultData?.GetRows(0)?.Count > 0)
                    {
                        // Only a non-empty result moves the first column to display position 3 and
                        // enables the check boxes and OK. An empty result leaves them as they
                        // were.
                        this.extendedGridSearchResultData.GetColumns(0)[0].DisplayIndex = 3;
                        this.extendedCheckBoxFilter.Enabled = true;
                        this.extendedCheckBoxGrouping.Enabled = true;
                        this.buttonExecute.Enabled = true;
                    }
                    GridRow gridrow = this.extendedGridSearchResultData.GetFirstVisibleRow();
                    // A first row whose object is IBrowseEmpty stands for no result. The grid
                    // shows the controller's count message in its place, hides that row and
                    // disables OK.
                    if (gridrow.BindedObject is IBrowseEmpty)
                    {
                        this.extendedGridSearchResultData.ShowPrompt(PromptTypes.NoData, Controller.DataCountMessage);
                        gridrow.Visible = false;
                        this.buttonExecute.Enabled = false;                      
                    }

                    // With no visible data rows, both check boxes are unchecked and disabled,
                    // which also hides the filter row and the group box through the bindings.
                    if (this.extendedGridSearchResultData.VisibleDataRowCount == 0)
                    {
                        this.buttonExecute.Enabled = false;
                        DisableComboBoxes();
                    }
                }
                else
                {
                    this.buttonExecute.Enabled = false;
                    DisableComboBoxes();
                }
            }
            if (e.PropertyName == "Microparts.DataBrowsing.DataCount")
            {
                // A DataCount change only replaces the prompt text.
                this.extendedGridSearchResultData.ShowPrompt(PromptTypes.NoData, Controller.DataCountMessage);
            }
        }
        private void DisableComboBoxes()
        {
            // Unchecking comes before disabling so the bound grid properties reset. Unchecking the
            // filter also raises CheckedChanged, which clears every filter-row filter.
            this.extendedCheckBoxFilter.Checked = false;
            this.extendedCheckBoxGrouping.Checked = false;
            this.extendedCheckBoxFilter.Enabled = false;
            this.extendedCheckBoxGrouping.Enabled = false;
        }

        void OnButtonExecuteClicked(object sender, EventArgs e)
        {
            // OK acts only when exactly one row is selected. With none or several selected, the
            // dialog stays open.
            if (this.extendedGridSearchResultData.Selection.Rows.Count == 1)
            {
                GridRow currentRow = GetGridRowFromSelection(this.extendedGridSearchResultData.Selection);
                Controller.SetSelectedRow(currentRow.BindedObject);
                CloseDataBrowseDialog(true);
            }
        }

        void OnButtonCancel_Click(object sender, EventArgs e)
        {
            CloseDataBrowseDialog(true);
        }

        void ExtendedTextBoxSearchInput_KeyUp(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
            {
                // While OK is disabled, which covers no rows and the empty placeholder, Enter is
                // swallowed and nothing is chosen.
                if (!buttonExecute.Enabled)
                {
                    e.Handled = true;
                    return;
                }
                // Enter selects only when exactly one row is visible. Without the filter row, that
                // row is taken from visible index 0.
                if (extendedGridSearchResultData.GetVisibleRows(0).Count == 1 && !extendedGridSearchResultData.FilterVisible)
                {
                    GridRow gridRow = extendedGridSearchResultData.GetRowAtVisibleIndex(0);
                    Controller.SetSelectedRow(gridRow.BindedObject);
                    CloseDataBrowseDialog(true);
                }
                if (extendedGridSearchResultData.GetVisibleRows(0).Count == 1 && extendedGridSearchResultData.FilterVisible)
                {
                    // With the filter row shown, the row is taken from visible index 1.
                    GridRow gridRow = extendedGridSearchResultData.GetRowAtVisibleIndex(1);
                    Controller.SetSelectedRow(gridRow.BindedObject);
                    CloseDataBrowseDialog(true);
                }
            }
            else
            {
                e.Handled = false;
            }
        }

        private void extendedTextBoxSearchInput_TextChanged(object sender, EventArgs e)
        {
            // Every text change sets Filter and queries again. The result comes back through
            // OnDataBrowseDialogControllerPropertyChanged.
            Controller.Filter = this.extendedTextBoxSearchInput.Text;
            Controller.RefreshView();
        }

        private void extendedGridSearchResultData_DoubleClickSelectedRow(object sender, DoubleClickEventArgs e)
        {
            // Passes null when the arguments or the row are missing. The dialog closes either way.
            Controller.SetSelectedRow(e?.CurrentRow?.BindedObject);
            CloseDataBrowseDialog(true);
        }

        private void extendedGridSearchResultData_KeyCodeEnterSelectedRow(object sender, KeyCodeEnterEventArgs e)
        {
            // Enter inside the grid is treated like a double-click, reading CurrentRow through
            // DoubleClickEventArgs.
            Controller.SetSelectedRow(((DoubleClickEventArgs)e)?.CurrentRow?.BindedObject);
            CloseDataBrowseDialog(true);
        }
        private void extendedCheckBoxFilter_CheckedChanged(object sender, EventArgs e)
        {
            ExtendedCheckBox cbx = sender as ExtendedCheckBox;

            // Unchecking clears all filter-row filters so that filtered-out rows reappear.
            // Checking only shows the filter row, through the binding.
            if (cbx?.Checked == false)
            {           
                this.extendedGridSearchResultData.ClearAllFilterRowFilters();
            }
        }
    }
}
