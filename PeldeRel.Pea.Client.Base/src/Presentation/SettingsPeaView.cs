/*
 * Hosts the plug-in's settings page as a smart part: a tab workspace whose pages are filled only
 * when the user switches to them. The container injects the resource and help services through the
 * constructor and the controller through the Controller property. On a tab change, the selected
 * tab's caption is compared with localized titles, and the controller is asked to load the
 * matching subject or assignment mapping view. The settings-dialog members only run validation and
 * hold no settings of their own, and the tab headers are owner-drawn so they follow the shared
 * background colour.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using PeldeRel.Pea.Client.Base.InternalInterface;
using Torderel.Framework;
using Torderel.Framework.MicroParts.SettingsDialog;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.Help;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.SettingsModel;
using Torderel.Framework.Windows.Controls.ExtenderProviders;
using Torderel.Framework.Windows.Controls.SettingsDialog;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Pea.Client.Base.Presentation
{
  using Globals = PeldeRel.Pea.Client.Base.InternalInterface.Globals;
  [SmartPart("PeldeRel.Pea.Client.Base.Presentation.SettingsPeaView")]
  public class SettingsPeaView : UserControl, IOptionsDialogSmartPart, ISettingsDialogSmartPart, ISmartPart
  {
    #region Members
    private SettingsPeaController controller;
    private ISmartPartManager smartPartManager;
    /// <summary>
    /// Set once focus first enters the view; until then, tab changes (for example, those raised
    /// while the workspace is being filled) load no mapping view.
    /// </summary>
    private bool isEntered;
    /// <summary>
    /// Smart part id handed over in OnBuiltUp and returned by Key.
    /// </summary>
    private string key;
    private readonly IResourceDataManager resourceDataManager;
    private readonly IHelpManager helpManager;
    #endregion Members

    #region Constructor

    [InjectionConstructor]
    public SettingsPeaView([ServiceDependency] IResourceDataManager resourceDataManager,
                           [ServiceDependency] IHelpManager helpManager)
    {
      this.resourceDataManager = resourceDataManager;
      this.helpManager = helpManager;
      InitializeComponent();
    }

    #endregion Constructor

    #region Public properties

    /// <summary>
    /// When no controller is registered, the container creates a new one for this property.
    /// </summary>
    [Dependency(NotPresentBehavior = NotPresentBehavior.CreateNew)]
    public SettingsPeaController Controller
    {
      get { return controller; }
      set { controller = value; }
    }

    #endregion Public properties

    #region Controls events

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      this.AutoScroll = true;
      // Scroll bars appear once the host gives the view less than 520 by 200 logical pixels,
      // scaled to the current DPI.
      this.AutoScrollMinSize = DpiDrawUtil.GetScaledSize(new System.Drawing.Size(520, 200));

      this.helpManager.AttachHelp(this);

      this.ValidateSettings();
    }

    protected override void OnEnter(EventArgs e)
    {
      base.OnEnter(e);
      this.isEntered = true;
    }

    #endregion Controls events

    #region ISmartPart

    public void OnBuiltUp(string id)
    {
      key = id;
    }

    public void OnTearingDown()
    {
    }

    [ServiceDependency()]
    public ISmartPartManager SmartPartManager
    {
      get { return smartPartManager; }
      set { smartPartManager = value; }
    }

    [Category("Misc")]
    [Browsable(false)]
    public bool IsAdapter
    {
      get { return false; }
    }

    [Category("Misc")]
    [Browsable(false)]
    public Object PlatformObject
    {
      get { return this; }
    }

    [Category("Misc")]
    [Browsable(false)]
    public string Key
    {
      get { return key; }
    }

    #endregion ISmartPart

    #region ISettingsDialogSmartPart

    public void DiscardSettings()
    {
    }

    /// <summary>
    /// No ISettings object backs this page, so null is returned.
    /// </summary>
    public ISettings OptionsSettings => null;

    public void ResetSettings()
    {
      this.ValidateSettings();
    }

    public void SaveSettings()
    {
      // Persists nothing itself; it only throws ApplicationException when ValidateSettings returns
      // false.
      if (!this.ValidateSettings())
      {
        throw new ApplicationException("Validierung der Eingaben in den Einstellungen fehlgeschlagen.");
      }
    }

    #endregion ISettingsDialogSmartPart

    #region ISettingsDialogSmartPart implement

    public bool ValidateSettings()
    {
      bool isValid = true;

      return isValid;
    }

    #endregion ISettingsDialogSmartPart implement

    private void TabWorkspacePeaSettingsSelectedIndexChanged(object sender, EventArgs e)
    {
      if (this.isEntered)
      {
        this.LoadMappingViews();
      }

      // Focus returns to the tab strip after every selection change, whether or not a view was
      // loaded.
      this.tabWorkspacePeaSettings.Focus();
    }

    private void LoadMappingViews()
    {
      // Tabs are matched by their displayed caption against the localized title in the Common
      // resources, so a caption that differs from the resource string loads nothing. The workspace
      // is disabled while the controller loads, so the user cannot switch tabs mid-load.
      if (this.tabWorkspacePeaSettings.SelectedTab.Text == this.resourceDataManager.Get<string>("SettingsSubjectMappingView_Title", "PeldeRel.Pea.Client.Base.Resources.Common"))
      {
        this.tabWorkspacePeaSettings.Enabled = false;
        this.Controller.LoadSubjectMappingView();
        this.tabWorkspacePeaSettings.Enabled = true;
      }

      // Checked independently of the first test; with distinct titles, at most one branch runs.
      if (this.tabWorkspacePeaSettings.SelectedTab.Text == this.resourceDataManager.Get<string>("SettingsAssignmentMappingView_Title", "PeldeRel.Pea.Client.Base.Resources.Common"))
      {
        this.tabWorkspacePeaSettings.Enabled = false;
        this.Controller.LoadAssignmentMappingView();
        this.tabWorkspacePeaSettings.Enabled = true;
      }
    }

    /// <summary>
    /// Tablabels drawing with adjusting to highContrastMode.
    /// </summary>
    /// <param name="sender"> Standard Parameter. </param>
    /// <param name="e"> Standard Parameter. </param>
    private void tabWorkspacePeaSettings_DrawItem(object sender, DrawItemEventArgs e)
    {
      // Runs for each tab header because the workspace uses OwnerDrawFixed; e.Index selects the
      // page whose caption is drawn.
      TabPage tabPage = this.tabWorkspacePeaSettings.TabPages[e.Index];

      System.Drawing.Color backgroundColor = Globals.Colors.Background;

      // The whole header cell is painted with the shared background colour first, so nothing of
      // the default header look remains under the text.
      using (var backgroundBrush = new System.Drawing.SolidBrush(backgroundColor))
      {
        e.Graphics.FillRectangle(backgroundBrush, e.Bounds);
      }

      // rectangle, where text should be placed
      System.Drawing.Rectangle paddedBounds = e.Bounds;

      // if tab is selected, than move the text upper while layout shift active/unactive
      int yOffset = e.State == DrawItemState.Selected ? -2 : 1;

      // The text box moves one pixel right; a selected tab's text goes up two pixels and any other
      // tab's text down one, a three-pixel difference between the states.
      paddedBounds.Offset(1, yOffset);

      var tabText = tabPage.Text;

      // The text colour comes from the page's ForeColor and the font from this view.
      TextRenderer.DrawText(e.Graphics, tabText, this.Font, paddedBounds, tabPage.ForeColor);
    }

    #region Component Designer generated code

    private System.ComponentModel.IContainer components;
    private ErrorProvider errorProvider;
    private ValidationProvider validationProvider1;
    private SmartPartInfoProvider infoProvider;
    private TabWorkspace tabWorkspacePeaSettings;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // The container holds the error and validation providers; the tab workspace is a child
      // control and is disposed by base.Dispose.
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// The workspace fills the view inside its padding, and OwnerDrawFixed makes DrawItem paint
    /// every header.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      this.validationProvider1 = new Torderel.Framework.Windows.Controls.ExtenderProviders.ValidationProvider(this.components);
      this.infoProvider = new Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider();
      this.tabWorkspacePeaSettings = new Torderel.Framework.Windows.Forms.TabWorkspace();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.validationProvider1)).BeginInit();
      this.SuspendLayout();
      //
      // errorProvider
      //
      this.errorProvider.ContainerControl = this;
      //
      // tabWorkspacePeaSettings
      //
      this.tabWorkspacePeaSettings.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabWorkspacePeaSettings.Location = new System.Drawing.Point(8, 8);
      this.tabWorkspacePeaSettings.Name = "tabWorkspacePeaSettings";
      this.tabWorkspacePeaSettings.SelectedIndex = 0;
      this.tabWorkspacePeaSettings.Size = new System.Drawing.Size(466, 305);
      this.tabWorkspacePeaSettings.TabIndex = 1;
      this.tabWorkspacePeaSettings.TabStop = false;
      this.tabWorkspacePeaSettings.WorkItem = null;
      this.tabWorkspacePeaSettings.WorkspaceManager = null;
      this.tabWorkspacePeaSettings.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
      this.tabWorkspacePeaSettings.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabWorkspacePeaSettings_DrawItem);
      this.tabWorkspacePeaSettings.SelectedIndexChanged += new System.EventHandler(this.TabWorkspacePeaSettingsSelectedIndexChanged);
      //
      // SettingsPeaView
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tabWorkspacePeaSettings);
      this.Name = "SettingsPeaView";
      this.Padding = new System.Windows.Forms.Padding(8, 8, 6, 7);
      this.Size = new System.Drawing.Size(480, 320);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.validationProvider1)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion

  }
}
