/*
 * Shows the report controller's data in a single grid. On load, the controller fills its data, the
 * grid is bound through a lazily built binding source, the grid is sized and configured, and a
 * focus call is queued. Controller must be set before load, because every step, plus the error
 * caption and icon, reads from it. Disposal unbinds the grid before releasing the binding source
 * this control owns.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.ReportDialog;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.Windows.Forms;

namespace Torderel.PeldeRel.AppComponents.Presentation.Microparts.ReportDialog
{
  [SmartPart("Microparts.ReportListView")]
  public class ReportListView : UserControl
  {
    public ReportListView()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Setting a controller subscribes to its PropertyChanged event; the object builder creates a
    /// new controller when none is present.
    /// </summary>
    [Dependency(NotPresentBehavior = NotPresentBehavior.CreateNew)]
    public ReportListController Controller
    {
      get
      {
        return _controller;
      }

      set
      {
        _controller = value;

        if (_controller != null)
        {
          _controller.PropertyChanged += OnReportListControllerPropertyChanged;
        }
      }
    }

    protected override void OnLoad(System.EventArgs e)
    {
      // The order matters: binding needs the loaded data, and auto-sizing needs the bound rows.
      // System exceptions propagate; any other exception is shown in a dialog, and base.OnLoad
      // still runs.
      try
      {
        InitializeWithData();

        InitializeDataBinding();

        InitializeReportListLayout();

        InitializeFocusState();
      }
      catch (Exception exception)
      {
        if (DmsExceptionHelper.IsSystemException(exception))
        {
          throw;
        }

        ExceptionInfoDialog.Show(Caption, DmsIcon, exception);
      }

      base.OnLoad(e);
    }

    protected override void Dispose(bool disposing)
    {
      try
      {
        if (disposing)
        {
          // The grid is detached first so that it no longer refers to the binding source disposed
          // next.
          reportGrid.DataSource = null;

          if (_bindingSource != null)
          {
            _bindingSource.Dispose();
            _bindingSource = null;
          }

          if (components != null)
          {
            components.Dispose();
          }
        }
      }
      catch (Exception exception)
      {
        if (DmsExceptionHelper.IsSystemException(exception))
        {
          throw;
        }

        DmsRecorder.RecordError(Reasons.UserInterfaceClosed, ReportDialogModule.ListDispose, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", exception);
      }
      finally
      {
        // This sits in finally so the base cleanup runs even after a cleanup error has been
        // recorded.
        base.Dispose(disposing);
      }
    }

    private string Caption => Controller.ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_Microparts_ReportDialog_Caption", "Torderel.PeldeRel.AppComponents.Microparts.Resources.Text");

    private System.Drawing.Icon DmsIcon => Controller.ResourceDataManager.Get<System.Drawing.Icon>("PI_Dokumentenmanagement_System", "Torderel.PeldeRel.AppComponents.Microparts.Resources.Image");

    private BindingSource BindingSource
    {
      get
      {
        if (_bindingSource == null)
        {
          // Built once and owned by this control; DataMember selects the controller's DataView
          // member as the list the grid shows.
          _bindingSource = new BindingSource
          {
            DataSource = Controller,
            DataMember = "DataView",
            RaiseListChangedEvents = true
          };
        }

        return _bindingSource;
      }
    }

    private void InitializeDataBinding()
    {
      bindingSourceReportList.DataSource = Controller;

      reportGrid.DataBindings.DefaultDataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;

      reportGrid.DataSource = BindingSource;

      reportGrid.DataSourceChangedOption = DataSourceChangedOptions.GridSettingsResetByGridStatusInfo;
    }

    private void InitializeWithData()
    {
      try
      {
        // Non-system errors are shown and swallowed here, so binding and layout still run,
        // possibly over empty data.
        Controller.InitializeData();
      }
      catch (Exception exception)
      {
        if (DmsExceptionHelper.IsSystemException(exception))
        {
          throw;
        }

        ExceptionInfoDialog.Show(Caption, DmsIcon, exception);
      }
    }

    private void InitializeReportListLayout()
    {
      reportGrid.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

      reportGrid.MultiSelect = false;

      reportGrid.SelectionMode = GridSelectionMode.Row;

      // Sizes band 0 over all its rows, which is why this runs only after data loading and
      // binding.
      reportGrid.PerformAutoSize(0, PerformAutoSizeType.AllRowsInBand, true);
    }

    private void InitializeFocusState()
    {
      // Posting to the UI synchronization context defers the focus call until the current load
      // message has been handled, so it runs after OnLoad returns.
      SynchronizationContext.Current.Post(state =>
      {
        reportGrid.Focus();
      },
      null);
    }

    private void OnReportListControllerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.reportGrid = new ExtendedGrid();
      this.bindingSourceReportList = new System.Windows.Forms.BindingSource(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.bindingSourceReportList)).BeginInit();
      this.SuspendLayout();
      // 
      // reportGrid
      // 
      this.reportGrid.ActiveCell = null;
      this.reportGrid.ActiveRow = null;
      this.reportGrid.AlphaNumericComparisonMode = AlphaNumericComparisonMode.Off;
      this.reportGrid.BodyContextMenuKey = null;
      this.reportGrid.CalcFrequency = CalcFrequency.Automatic;
      this.reportGrid.CommandBarHost = null;
      this.reportGrid.DefaultSettings = null;
      this.reportGrid.DefaultSettingsContextKey = null;
      this.reportGrid.DeferredCalculationsEnabled = false;
      this.reportGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.reportGrid.GotoSearchStrategy = null;
      this.reportGrid.GridSettingsChanged = false;
      this.reportGrid.GroupByRowContextMenuKey = null;
      this.reportGrid.HeaderContextMenuKey = null;
      this.reportGrid.InputDataPrompt = "Bitte geben Sie ein Filterkriterium ein.";
      this.reportGrid.Key = null;
      this.reportGrid.Location = new System.Drawing.Point(0, 0);
      this.reportGrid.Name = "reportGrid";
      this.reportGrid.NoDataPrompt = "Keine Daten vorhanden";
      this.reportGrid.OwnerWorkItem = null;
      this.reportGrid.PrintTorderelIcon = false;
      this.reportGrid.PrintFooter = false;
      this.reportGrid.PrintHeader = false;
      this.reportGrid.PrintOrientationLandscape = false;
      this.reportGrid.ResetColumnCaption = true;
      this.reportGrid.SelectedValue = null;
      this.reportGrid.SimpleSearchProvider = null;
      this.reportGrid.Size = new System.Drawing.Size(600, 300);
      this.reportGrid.TabIndex = 0;
      this.reportGrid.UniversalLayoutGridSettings = null;
      this.reportGrid.UniversalLayoutGridSettingsContext = null;
      this.reportGrid.UseCalcManager = false;
      this.reportGrid.UseDefaultColors = true;
      this.reportGrid.ValueMember = null;

      // bindingSourceReportList
      // 
      this.bindingSourceReportList.DataSource = typeof(ReportListController);
      // 
      // ReportListView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.reportGrid);
      this.Name = "ReportListView";
      this.Size = new System.Drawing.Size(600, 300);
      ((System.ComponentModel.ISupportInitialize)(this.bindingSourceReportList)).EndInit();
      this.ResumeLayout(false);

    }

    private ReportListController _controller;
    private BindingSource _bindingSource;
    private System.ComponentModel.IContainer components;
    private ExtendedGrid reportGrid;
    private BindingSource bindingSourceReportList;
  }
}
