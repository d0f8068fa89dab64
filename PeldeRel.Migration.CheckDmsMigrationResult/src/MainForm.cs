/*
 * Hosts the main window. The form shows whichever smart part the work item marks as active, in a
 * deck workspace that fills the window above a status bar, and follows every
 * ActiveSmartPartChanged event. It stores the UI synchronization context in the root work item, so
 * a check running elsewhere can hand its result back to this thread. It also passes Ctrl+Shift+F10
 * to the work item's expert information window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using PeldeRel.Migration.CheckDmsMigrationResult.Interface.Business;
using PeldeRel.Migration.CheckDmsMigrationResult.Workflow;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.CheckDmsMigrationResult
{
  public class MainForm : Form
  {
    # region ### members ###

    private IDmsManager _dmsManager;

    # endregion

    # region ### constructors ###

    public MainForm(MainWorkItem mainWorkItem)
    {
      MainWorkItem = mainWorkItem;
      MainWorkItem.ActiveSmartPartChanged += OnActiveSmartPartChanged;
      // Captured here, on the UI thread, while the form is being built; MainWorkItem raises
      // ActiveSmartPartChanged through this context.
      MainWorkItem.RootWorkItem.MainSynchronizationContext = SynchronizationContext.Current;

      InitializeComponent();

      Text = MainWorkItem.Services.Get<IResourceDataManager>(true).Get<string>("ApplicationName");

      _toolStripStatusLabel.Text = DmsManager.GetDbPathDokAb();
      // Shows the part that is active at this moment, usually the waiting part set in OnBuiltUp;
      // later changes arrive through OnActiveSmartPartChanged.
      _deckWorkspace.Show(MainWorkItem.ActiveSmartPart);
      // The form sees key presses before the focused control does, so the hotkey in OnKeyDown
      // works wherever the focus is.
      KeyPreview = true;
    }

    # endregion

    # region ### properties ###

    private MainWorkItem MainWorkItem { get; }

    private IDmsManager DmsManager
    {
      get { return _dmsManager ?? (_dmsManager = MainWorkItem.Services.Get<IDmsManager>(true)); }
    }

    # endregion

    #region Event Handling
    private void OnActiveSmartPartChanged(object sender, EventArgs e)
    {
      _deckWorkspace.Show(MainWorkItem.ActiveSmartPart);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      // All three keys must be down together; the event is passed on to the base class in every
      // case.
      if (e.Control && e.Shift && e.KeyCode == Keys.F10)
      {
        MainWorkItem.ShowExpertInfos();
      }

      base.OnKeyDown(e);
    }
    #endregion
      
    #region Private Methods

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof (MainForm));
      _deckWorkspace = new DeckWorkspace();
      _statusBar = new StatusStrip();
      _toolStripStatusLabel = new ToolStripStatusLabel();
      _statusBar.SuspendLayout();
      SuspendLayout();
      // 
      // _deckWorkspace
      // 
      _deckWorkspace.Dock = DockStyle.Fill;
      _deckWorkspace.Location = new Point(10, 10);
      _deckWorkspace.Margin = new Padding(0);
      _deckWorkspace.Name = "_deckWorkspace";
      _deckWorkspace.Size = new Size(635, 392);
      _deckWorkspace.TabIndex = 0;
      _deckWorkspace.TabStop = false;
      _deckWorkspace.Text = "DeckWorkspace";
      _deckWorkspace.WorkItem = null;
      _deckWorkspace.WorkspaceManager = null;
      // 
      // _statusBar
      // 
      _statusBar.Items.AddRange( new ToolStripItem[] { _toolStripStatusLabel } );
      _statusBar.Location = new Point( 10, 402 );
      _statusBar.Name = "_statusBar";
      _statusBar.RightToLeft = RightToLeft.Yes;
      _statusBar.Size = new Size( 635, 22 );
      _statusBar.SizingGrip = false;
      _statusBar.TabIndex = 1;
      // 
      // _toolStripStatusLabel
      // 
      _toolStripStatusLabel.Name = "_toolStripStatusLabel";
      _toolStripStatusLabel.Size = new Size( 114, 17 );
      _toolStripStatusLabel.Text = "statusLabelDataPath";      
      // 
      // MainForm
      // 
      AutoScaleDimensions = new SizeF( 6F, 13F );
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size( 655, 434 );
      Controls.Add( _deckWorkspace );
      Controls.Add( _statusBar );
      DoubleBuffered = true;
      FormBorderStyle = FormBorderStyle.FixedDialog;
      Icon = ( (Icon) ( resources.GetObject( "$this.Icon" ) ) );
      MaximizeBox = false;
      Name = "MainForm";
      Padding = new Padding(10);
      StartPosition = FormStartPosition.CenterScreen;
      Text = "Ergebnisprüfung TORDEREL DMS Umstellung";
      _statusBar.ResumeLayout(false);
      _statusBar.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }

    #endregion

    # region ### controls ###

    private DeckWorkspace _deckWorkspace;
    private IContainer components;
    private StatusStrip _statusBar;
    private ToolStripStatusLabel _toolStripStatusLabel;

    # endregion
  }
}
