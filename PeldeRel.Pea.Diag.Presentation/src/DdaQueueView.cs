/*
 * Lets staff filter the recognition queue and act on selected entries, handing every query and
 * change to DdaQueueController. On load the view subscribes to the controller's PropertyChanged
 * and fills the three filter lists from the RecognitionStatus, RecognitionProgress and ErrorType
 * enum names. The show button turns the filter inputs into typed values and asks the controller
 * for entries. When the controller reports that QueueEntries changed, the grid is rebound to the
 * new list. Reset, delete and selection changes all collect GUIDs from the grid's selected rows
 * and pass them to the controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.RuntimeModel;
using Torderel.Framework.Services;
using Torderel.Framework.StateModel;
using Torderel.Framework.Windows.Forms;
using Torderel.Framework.Windows.Controls;
using PeldeRel.Recognition;

namespace PeldeRel.Pea.Diag.Presentation
{
  [SmartPart("PeldeRel.Pea.Diag.DdaQueueView")]
  public class DdaQueueView : System.Windows.Forms.UserControl, ISmartPartInfoProvider
  {
    private IContainer components;
    private WindowSmartPartInfo windowSmartPartInfo1;
    private ExtendedGroupBox extendedGroupBoxQueueEntries;
    private ExtendedGrid extendedGridQueueEntries;
    private ExtendedGroupBox extendedGroupBoxFilter;
    private ExtendedComboBox extendedComboBoxProgress;
    private ExtendedComboBox extendedComboBoxStatus;
    private ExtendedTextBox extendedTextBoxUserId;
    private Button buttonShowEntries;
    private ExtendedComboBox extendedComboBoxErrorType;
    private ExtendedGroupBox extendedGroupBoxActions;
    private Button buttonResetStatus;
    private Button buttonDeleteFromQueue;
    private TableLayoutPanel tableLayoutPanel1;

    [CreateNew]
    public DdaQueueController DdaQueueController { set; get; }

    [InjectionConstructor]
    public DdaQueueView()
    {
      this.InitializeComponent();
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // This is subscribed here rather than in the constructor because the controller is a
      // settable property, so it can only be filled after construction. This handler drives every
      // grid update, so without it no entries would ever appear.
      this.DdaQueueController.PropertyChanged += new PropertyChangedEventHandler(this.DdaQueueController_PropertyChanged);
      this.InitializeComboBoxes();
    }

    private void InitializeComboBoxes()
    {
      // Clearing first replaces any items set in InitializeComponent, so each list always matches
      // the enum names that buttonShowEntries_Click parses back with Enum.TryParse.
      this.extendedComboBoxStatus.Items.Clear();
      foreach (string name in Enum.GetNames(typeof(PeldeRel.Recognition.RecognitionStatus)))
        this.extendedComboBoxStatus.Items.Add(name);
      this.extendedComboBoxProgress.Items.Clear();
      foreach (string name in Enum.GetNames(typeof(PeldeRel.Recognition.RecognitionProgress)))
        this.extendedComboBoxProgress.Items.Add(name);
      this.extendedComboBoxErrorType.Items.Clear();
      foreach (string name in Enum.GetNames(typeof(PeldeRel.Recognition.ErrorType)))
        this.extendedComboBoxErrorType.Items.Add(name);
    }

    private void DdaQueueController_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Only a QueueEntries change rebinds the grid; every other property change just repaints.
      if (e.PropertyName == "QueueEntries")
        this.InitializeGrid();
      this.RefreshMainForm();
    }

    private void InitializeGrid()
    {
      // The grid is rebound to whatever list the controller now holds, and GetSelectedGuids later
      // reads the GUID column of this list.
      this.extendedGridQueueEntries.DataSource = this.DdaQueueController.QueueEntries;
      this.extendedGridQueueEntries.GroupByBoxVisible = true;
      this.extendedGridQueueEntries.PerformAutoSize(0);
    }

    #region ISmartPartInfoProvider Member

    private SmartPartInfoProvider infoProvider;

    /// <summary>
    /// Gets the smart part info.
    /// </summary>
    /// <param name="smartPartInfoType">Type of the smart part info.</param>
    public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
    {
      // Returns the info from infoProvider, which InitializeComponent fills with
      // windowSmartPartInfo1 carrying the window title.
      return infoProvider.GetSmartPartInfo(smartPartInfoType);
    }
    public event EventHandler RefreshSmartPartInfo;

    #endregion

    #region UI Event Handlers
    private void RefreshMainForm()
    {
      // When this is reached off the UI thread, the call is re-posted through Invoke, which waits
      // for the UI thread to run it before returning.
      if (this.InvokeRequired)
      { this.Invoke(new MethodInvoker(RefreshMainForm)); return; }
      this.Refresh();
    }
    private void buttonShowEntries_Click(object sender, EventArgs e)
    {
      // When a combo box has no selection, its text doesn't parse and TryParse yields the zero
      // value, which is then passed as the filter; for example, no status chosen gives
      // (RecognitionStatus)0.
      RecognitionStatus status = 0;
      Enum.TryParse(this.extendedComboBoxStatus.Text, out status);
      RecognitionProgress progress = 0;
      Enum.TryParse(this.extendedComboBoxProgress.Text, out progress);
      ErrorType errorType = 0;
      Enum.TryParse(this.extendedComboBoxErrorType.Text, out errorType);
      // An empty user box is passed as null rather than as an empty string.
      this.DdaQueueController.ShowQueueEntries(!string.IsNullOrEmpty(this.extendedTextBoxUserId.Text) ? this.extendedTextBoxUserId.Text : null, status, progress, errorType);
    }

    private void buttonResetStatus_Click(object sender, EventArgs e)
    {
      this.ResetStatus();
    }

    private void buttonDeleteFromQueue_Click(object sender, EventArgs e)
    {
      this.DeleteFromQueue();
    }

    private void extendedGridQueueEntries_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      this.UpdateAnalyseResult();
    }

    #endregion
    #region Controller Access functions

    private void DeleteFromQueue()
    {
      List<Guid> selectedGuids = this.GetSelectedGuids();
      this.DdaQueueController.DeleteFromQueue(selectedGuids);
    }

    private void ResetStatus()
    {
      List<Guid> selectedGuids = this.GetSelectedGuids();
      this.DdaQueueController.ResetStatus(selectedGuids);
    }

    private void UpdateAnalyseResult()
    {
      List<Guid> selectedGuids = this.GetSelectedGuids();
      // With nothing selected no call is made; with several rows selected only the first GUID is
      // sent.
      if (selectedGuids.Count <= 0)
        return;
      this.DdaQueueController.UpdateAnalyseResult(selectedGuids[0]);
    }

    private List<Guid> GetSelectedGuids()
    {
      List<Guid> guidList = new List<Guid>();
      foreach (GridRow row in this.extendedGridQueueEntries.Selection.Rows)
      {
        // Rows whose GUID cell is null are skipped, so the returned list can be shorter than the
        // selection, or empty.
        object cellValue = row.GetCellValue(this.extendedGridQueueEntries.GetColumn(0, "GUID"));
        if (cellValue != null)
          guidList.Add((Guid)cellValue);
      }
      return guidList;
    }

    #endregion

    /// <summary>
    /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.UserControl"/> and optionally releases the managed resources.
    /// </summary>
    /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support
    /// </summary>
    private void InitializeComponent()
    {
      this.infoProvider = new SmartPartInfoProvider();
      this.windowSmartPartInfo1 = new WindowSmartPartInfo();
      this.extendedGroupBoxQueueEntries = new ExtendedGroupBox();
      this.extendedGridQueueEntries = new ExtendedGrid();
      this.extendedGroupBoxFilter = new ExtendedGroupBox();
      this.extendedComboBoxErrorType = new ExtendedComboBox();
      this.buttonShowEntries = new System.Windows.Forms.Button();
      this.extendedTextBoxUserId = new ExtendedTextBox();
      this.extendedComboBoxProgress = new ExtendedComboBox();
      this.extendedComboBoxStatus = new ExtendedComboBox();
      this.extendedGroupBoxActions = new ExtendedGroupBox();
      this.buttonDeleteFromQueue = new System.Windows.Forms.Button();
      this.buttonResetStatus = new System.Windows.Forms.Button();
      this.tableLayoutPanel1 = new TableLayoutPanel();
      this.extendedGroupBoxQueueEntries.SuspendLayout();
      this.extendedGroupBoxFilter.SuspendLayout();
      this.extendedGroupBoxActions.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // windowSmartPartInfo1
      // 
      this.windowSmartPartInfo1.AcceptButton = null;
      this.windowSmartPartInfo1.CancelButton = null;
      this.windowSmartPartInfo1.Description = "";
      this.windowSmartPartInfo1.Title = "Auftragsabarbeitung";
      // 
      // infoProvider
      // 
      this.infoProvider.Items.Add(this.windowSmartPartInfo1);
      // 
      // extendedGroupBoxQueueEntries
      // 
      this.extendedGroupBoxQueueEntries.Controls.Add(this.extendedGridQueueEntries);
      this.extendedGroupBoxQueueEntries.Dock = DockStyle.Fill;
      this.extendedGroupBoxQueueEntries.Location = new System.Drawing.Point(3, 102);
      this.extendedGroupBoxQueueEntries.Name = "extendedGroupBoxQueueEntries";
      this.extendedGroupBoxQueueEntries.Size = new System.Drawing.Size(998, 428);
      this.extendedGroupBoxQueueEntries.TabIndex = 0;
      this.extendedGroupBoxQueueEntries.Text = "Einträge der Auftragsabarbeitung";
      // 
      // extendedGridQueueEntries
      // 
      this.extendedGridQueueEntries.ActiveCell = null;
      this.extendedGridQueueEntries.ActiveRow = null;
      this.extendedGridQueueEntries.AlphaNumericComparisonMode = AlphaNumericComparisonMode.None;
      this.extendedGridQueueEntries.BodyContextMenuKey = null;
      this.extendedGridQueueEntries.CalcFrequency = CalcFrequency.RecalcOnEachValueChanged;
      this.extendedGridQueueEntries.CommandBarHost = null;
      this.extendedGridQueueEntries.DefaultSettingsContextKey = null;
      this.extendedGridQueueEntries.Dock = DockStyle.Fill;
      this.extendedGridQueueEntries.GotoSearchStrategy = null;
      this.extendedGridQueueEntries.GridSettingsChanged = false;
      this.extendedGridQueueEntries.GroupByRowContextMenuKey = null;
      this.extendedGridQueueEntries.HeaderContextMenuKey = null;
      this.extendedGridQueueEntries.InputDataPrompt = "Bitte geben Sie ein Filterkriterium ein.";
      this.extendedGridQueueEntries.Key = null;
      this.extendedGridQueueEntries.Location = new System.Drawing.Point(0, 13);
      this.extendedGridQueueEntries.MultiSelect = true;
      this.extendedGridQueueEntries.Name = "extendedGridQueueEntries";
      this.extendedGridQueueEntries.NoDataPrompt = "Keine Daten vorhanden";
      this.extendedGridQueueEntries.OwnerWorkItem = null;
      this.extendedGridQueueEntries.PrintTorderelIcon = false;
      this.extendedGridQueueEntries.PrintFooter = false;
      this.extendedGridQueueEntries.PrintHeader = false;
      this.extendedGridQueueEntries.PrintOrientationLandscape = false;
      this.extendedGridQueueEntries.ResetColumnCaption = true;
      this.extendedGridQueueEntries.SelectedValue = null;
      this.extendedGridQueueEntries.SimpleSearchProvider = null;
      this.extendedGridQueueEntries.Size = new System.Drawing.Size(998, 415);
      this.extendedGridQueueEntries.TabIndex = 0;
      this.extendedGridQueueEntries.UseCalcManager = false;
      this.extendedGridQueueEntries.UseDefaultColors = true;
      this.extendedGridQueueEntries.ValueMember = null;
      this.extendedGridQueueEntries.SelectionChanged += new EventHandler<SelectionChangedEventArgs>(this.extendedGridQueueEntries_SelectionChanged);
      // 
      // extendedGroupBoxFilter
      // 
      this.extendedGroupBoxFilter.Controls.Add(this.extendedComboBoxErrorType);
      this.extendedGroupBoxFilter.Controls.Add(this.buttonShowEntries);
      this.extendedGroupBoxFilter.Controls.Add(this.extendedTextBoxUserId);
      this.extendedGroupBoxFilter.Controls.Add(this.extendedComboBoxProgress);
      this.extendedGroupBoxFilter.Controls.Add(this.extendedComboBoxStatus);
      this.extendedGroupBoxFilter.Dock = DockStyle.Fill;
      this.extendedGroupBoxFilter.Location = new System.Drawing.Point(3, 3);
      this.extendedGroupBoxFilter.Name = "extendedGroupBoxFilter";
      this.extendedGroupBoxFilter.Size = new System.Drawing.Size(998, 93);
      this.extendedGroupBoxFilter.TabIndex = 1;
      this.extendedGroupBoxFilter.Text = "Filterkriterien";
      // 
      // extendedComboBoxErrorType
      // 
      this.extendedComboBoxErrorType.Caption = "Fehlertyp:";
      this.extendedComboBoxErrorType.CaptionWidth = 98;
      this.extendedComboBoxErrorType.DropDownStyle = Torderel.Framework.Windows.Controls.ExtendedComboBox.ExtendedComboBoxStyle.DropDownList;
      this.extendedComboBoxErrorType.Items.AddRange(new object[] {
            "None",
            "NotStarted",
            "Preprocessed",
            "Analysed",
            "Validated",
            "Listened"});
      this.extendedComboBoxErrorType.Location = new System.Drawing.Point(472, 16);
      this.extendedComboBoxErrorType.Name = "extendedComboBoxErrorType";
      this.extendedComboBoxErrorType.Size = new System.Drawing.Size(150, 41);
      this.extendedComboBoxErrorType.TabIndex = 6;
      // 
      // buttonShowEntries
      // 
      this.buttonShowEntries.Location = new System.Drawing.Point(3, 63);
      this.buttonShowEntries.Name = "buttonShowEntries";
      this.buttonShowEntries.Size = new System.Drawing.Size(75, 23);
      this.buttonShowEntries.TabIndex = 5;
      this.buttonShowEntries.Text = "Ausführen";
      this.buttonShowEntries.UseVisualStyleBackColor = true;
      this.buttonShowEntries.Click += new EventHandler(this.buttonShowEntries_Click);
      // 
      // extendedTextBoxUserId
      // 
      this.extendedTextBoxUserId.Caption = "Benutzer:";
      this.extendedTextBoxUserId.CaptionWidth = 52;
      this.extendedTextBoxUserId.Location = new System.Drawing.Point(3, 16);
      this.extendedTextBoxUserId.Name = "extendedTextBoxUserId";
      this.extendedTextBoxUserId.Size = new System.Drawing.Size(150, 40);
      this.extendedTextBoxUserId.TabIndex = 3;
      // 
      // extendedComboBoxProgress
      // 
      this.extendedComboBoxProgress.Caption = "Fortschritt:";
      this.extendedComboBoxProgress.CaptionWidth = 98;
      this.extendedComboBoxProgress.DropDownStyle = Torderel.Framework.Windows.Controls.ExtendedComboBox.ExtendedComboBoxStyle.DropDownList;
      this.extendedComboBoxProgress.Location = new System.Drawing.Point(315, 16);
      this.extendedComboBoxProgress.Name = "extendedComboBoxProgress";
      this.extendedComboBoxProgress.Size = new System.Drawing.Size(150, 41);
      this.extendedComboBoxProgress.TabIndex = 2;
      // 
      // extendedComboBoxStatus
      // 
      this.extendedComboBoxStatus.Caption = "Status:";
      this.extendedComboBoxStatus.CaptionWidth = 98;
      this.extendedComboBoxStatus.DropDownStyle = Torderel.Framework.Windows.Controls.ExtendedComboBox.ExtendedComboBoxStyle.DropDownList;
      this.extendedComboBoxStatus.Location = new System.Drawing.Point(159, 16);
      this.extendedComboBoxStatus.Name = "extendedComboBoxStatus";
      this.extendedComboBoxStatus.Size = new System.Drawing.Size(150, 41);
      this.extendedComboBoxStatus.TabIndex = 1;
      // 
      // extendedGroupBoxActions
      // 
      this.extendedGroupBoxActions.Controls.Add(this.buttonDeleteFromQueue);
      this.extendedGroupBoxActions.Controls.Add(this.buttonResetStatus);
      this.extendedGroupBoxActions.Dock = DockStyle.Fill;
      this.extendedGroupBoxActions.Location = new System.Drawing.Point(3, 536);
      this.extendedGroupBoxActions.Name = "extendedGroupBoxActions";
      this.extendedGroupBoxActions.Size = new System.Drawing.Size(998, 84);
      this.extendedGroupBoxActions.TabIndex = 2;
      this.extendedGroupBoxActions.Text = "Aktionen für Selektion";
      // 
      // buttonDeleteFromQueue
      // 
      this.buttonDeleteFromQueue.Location = new System.Drawing.Point(127, 32);
      this.buttonDeleteFromQueue.Name = "buttonDeleteFromQueue";
      this.buttonDeleteFromQueue.Size = new System.Drawing.Size(204, 23);
      this.buttonDeleteFromQueue.TabIndex = 1;
      this.buttonDeleteFromQueue.Text = "Aus Auftragsabarbeitung entfernen";
      this.buttonDeleteFromQueue.UseVisualStyleBackColor = true;
      this.buttonDeleteFromQueue.Click += new EventHandler(this.buttonDeleteFromQueue_Click);
      // 
      // buttonResetStatus
      // 
      this.buttonResetStatus.Location = new System.Drawing.Point(3, 32);
      this.buttonResetStatus.Name = "buttonResetStatus";
      this.buttonResetStatus.Size = new System.Drawing.Size(117, 23);
      this.buttonResetStatus.TabIndex = 0;
      this.buttonResetStatus.Text = "Status zurücksetzen";
      this.buttonResetStatus.UseVisualStyleBackColor = true;
      this.buttonResetStatus.Click += new EventHandler(this.buttonResetStatus_Click);
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 1;
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel1.Controls.Add(this.extendedGroupBoxFilter, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.extendedGroupBoxActions, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.extendedGroupBoxQueueEntries, 0, 1);
      this.tableLayoutPanel1.Dock = DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 3;
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel1.Size = new System.Drawing.Size(1004, 623);
      this.tableLayoutPanel1.TabIndex = 3;
      // 
      // DdaQueueView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.tableLayoutPanel1);
      this.Name = "DdaQueueView";
      this.Size = new System.Drawing.Size(1004, 623);
      this.extendedGroupBoxQueueEntries.ResumeLayout(false);
      this.extendedGroupBoxFilter.ResumeLayout(false);
      this.extendedGroupBoxActions.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.ResumeLayout(false);
    }



    #endregion
  }
}
