/*
 * Hosts a wizard page as a dialog-style part whose controls are filled and shown from the
 * controller's view model through Windows Forms data bindings, and whose clicks, link clicks and
 * selection changes go straight to the controller's handlers. The Controller property must be set
 * before the control loads, because OnLoad reads it and its view model without null checks. OnLoad
 * runs the setup in a fixed order: the bindings assign the grid's data source, and only after that
 * do the column, context-menu, selection and auto-size steps have columns and rows to work on. The
 * drop-down selection is synchronised both ways, with the view model bound to SelectedActionEntry,
 * whose setter keeps its own write to the combo box from being reported back to the controller.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.HelperLibrary.Interface.ExtensionTypes;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.PresentationModel.CommandBars;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.Windows.Forms;
using Torderel.Framework.ObjectBuilder;

namespace PeldeRel.Migration.Wizard.Presentation.ListMicropart
{
  /// <summary>
  /// ListMicropartView.
  /// </summary>
  [SmartPart("PeldeRel.Migration.Wizard.Presentation.ListMicropartView")]
  public partial class ListMicropartView : UserControl, ISmartPartInfoProvider
  {
    /// <summary>
    /// Popup template that holds the context-menu items; it stays null when the configuration lists
    /// no context-menu entries.
    /// </summary>
    private ICommandBarControlTemplate _contextMenuBody;

    /// <summary>
    /// Backing field for SelectedActionEntry, compared by reference so that rebinding the same
    /// instance does nothing.
    /// </summary>
    private ListMicropartActionEntry _selectedActionEntry;

    /// <summary>
    /// Initializes a new instance of the <see cref="ListMicropartView"/> class.
    /// </summary>
    public ListMicropartView()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// Gets or sets the Controller.
    /// </summary>
    [CreateNew]
    public ListMicropartController Controller { get; set; }

    /// <summary>
    /// SelectedActionEntry.
    /// </summary>
    public ListMicropartActionEntry SelectedActionEntry
    {
      get => this._selectedActionEntry;
      set
      {
        // Returning early on the same instance keeps a value that the binding pushes back from
        // running the combo box update again.
        if (ReferenceEquals(this._selectedActionEntry, value))
        {
          return;
        }

        this._selectedActionEntry = value;

        // The controller's handler is detached while the combo box is set in code and attached
        // again afterwards, so a selection that came from the view model is not reported back to
        // the controller as a user choice.
        this._extendedComboBoxAction.SelectedItemChanged -= this.Controller.OnSelectedActionChanged;
        this._extendedComboBoxAction.SelectedItem = this._selectedActionEntry;
        this._extendedComboBoxAction.SelectedItemChanged += this.Controller.OnSelectedActionChanged;
      }
    }

    #region ISmartPartInfoProvider Members

    /// <summary>
    /// The RefreshSmartPartInfo.
    /// </summary>
    public event EventHandler RefreshSmartPartInfo;

    /// <summary>
    /// GetSmartPartInfo.
    /// </summary>
    /// <param name="smartPartInfoType">Type smartPartInfoType</param>
    /// <returns>ISmartPartInfo</returns>
    public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
    {
      // The requested info type is ignored; the same window info, carrying title, size and dialog
      // settings, is returned for every request.
      return this._windowSmartPartInfo;
    }

    #endregion

    private void FireRefreshSmartPartInfo()
    {
      // Raising this lets the host read the window info again after its title or size has changed.
      this.RefreshSmartPartInfo?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// OnLoad.
    /// </summary>
    /// <param name="e">EventArgs e</param>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      // Title and start size are written into the window info, and each write raises
      // RefreshSmartPartInfo so the host window picks up the change.
      this.SetFontSize();

      this.SetTitle();

      this.SetStartSize();

      this.SetColors();

      this.SetOwnerWorkItems();

      this.ConfigureLinkLabel();

      this.ConfigureTableLayoutPanelAction();

      this.SetImagesForLexInformLinks();

      // Bindings must come before the grid steps below, because the grid gets its data source here
      // and has no columns or rows until then.
      this.SetBindings();

      this.AddLexInformHandling(this._xmlLabelTopHint);
      this.AddLexInformHandling(this._xmlLabelBottomText);
      this.AddLexInformHandling(this._xmlLabelInstructionText);
      this.AddLexInformHandling(this._xmlLabelInstructionTextBottom);

      this.ConfigureGroupedColumns();

      this.HideFirstColumn();

      this.ConfigureColumnHeaderLineCount();

      this.ConfigureContextMenu();

      this.SelectFirstRowByDefault();

      // Auto-sizing runs last so that it measures the columns after grouping, hiding and the
      // header line count have been applied.
      this.PerformAutoSizeInGrid();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing"><c>true</c> if disposing.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // The controller handlers are detached while Controller is still set, since reading the
        // handler from a null Controller would throw.
        this._roundedButtonFlowControlRight.ButtonClicked -= this.Controller.OnButtonClicked;
        this._roundedButtonInstruction1.Click -= this.Controller.OnInstructionButtonClicked;
        this._roundedButtonInstruction2.Click -= this.Controller.OnInstructionButtonClicked;
        this._xmlLabelTopHint.LinkClicked -= this.Controller.OnLinkClicked;
        this._xmlLabelBottomText.LinkClicked -= this.Controller.OnLinkClicked;
        this._xmlLabelInstructionText.LinkClicked -= this.Controller.OnLinkClicked;
        this._xmlLabelInstructionTextBottom.LinkClicked -= this.Controller.OnLinkClicked;
        this._extendedLinkLabelInstruction.LinkClicked -= this.Controller.OnInstructionLinkClicked;

        this.components?.Dispose();
      }
      base.Dispose(disposing);
    }

    private void SetFontSize()
    {
      GuiHelper.SetFontSize(this._tableLayoutPanel);
      this._extendedGrid.Font = GuiHelper.Font;
    }

    private void SetTitle()
    {
      this._windowSmartPartInfo.Title = this.Controller.ListMicropartViewModel.WindowTitle;
      this.FireRefreshSmartPartInfo();
    }

    private void SetStartSize()
    {
      // The configured default size is scaled to the current DPI; the designer sets a minimum
      // window size of 850 by 440.
      this._windowSmartPartInfo.Size = DpiDrawUtil.GetScaledSize(this.Controller.Configuration.DefaultSize);
      this.FireRefreshSmartPartInfo();
    }

    private void SetColors()
    {
      this._tableLayoutPanelInstruction.BackColor = GuiHelper.LabelInstructionTextBackColor;
      this._tableLayoutPanelInstructionBottom.BackColor = GuiHelper.LabelInstructionTextBackColor;
    }

    private void SetOwnerWorkItems()
    {
      this._extendedGrid.OwnerWorkItem = this.Controller.WorkItem;
      this._headline.OwnerWorkItem = this.Controller.WorkItem;
      this._extendedComboBoxAction.OwnerWorkItem = this.Controller.WorkItem;
    }

    /// <summary>
    /// SelectFirstRowByDefault.
    /// </summary>
    public void SelectFirstRowByDefault()
    {
      // A null row list or an empty grid selects nothing; otherwise only the first row is marked
      // as selected.
      var firstRow = this._extendedGrid.GetRows()?.FirstOrDefault();
      if (firstRow != null)
      {
        firstRow.Selected = true;
      }
    }

    private void PerformAutoSizeInGrid()
    {
      this._extendedGrid.PerformAutoSizeIncludeHeaders = true;
      this._extendedGrid.PerformAutoSizeType = PerformAutoSizeType.NamedColumn;
      // Auto-sizes band 0 with the header captions included in the measured width.
      this._extendedGrid.PerformAutoSize(0);
    }

    private void ConfigureLinkLabel()
    {
      // The link icon comes from the wizard's resources and is drawn as a 16 by 12 image scaled
      // for DPI.
      this._extendedLinkLabelInstruction.ImageContent = DpiDrawUtil.GetScaledImageFromIcon(
        this.Controller.ResourceDataManager.Get<System.Drawing.Icon>("FI_Link_LL_ImageIcon", "PeldeRel.Migration.Wizard.Resources"),
        new System.Drawing.Size(16, 12));
      this._extendedLinkLabelInstruction.TextContentForeColor = TorderelColors.TextColor;
      this._extendedLinkLabelInstruction.TextContentActiveLinkColor = TorderelColors.MediumGreen;
    }

    private void ConfigureTableLayoutPanelAction()
    {
      this._tableLayoutPanelAction.BorderStyle = BorderStyle.FixedSingle;
    }

    private void ConfigureContextMenu()
    {
      // With no entries no popup template is created, and BodyContextMenuKey stays null as set in
      // the designer, so the grid body gets no context menu.
      if (this.Controller?.Configuration?.ContextMenuEntries == null ||
          this.Controller.Configuration.ContextMenuEntries.Count == 0)
      {
        return;
      }

      this.CreateContextMenu();
      this.CreateContextMenuItems();
    }

    private void CreateContextMenu()
    {
      // The popup is registered under the same key that the grid then uses as its body context
      // menu key; the two strings must match.
      this._contextMenuBody = this._extendedGrid.CommandBarHost.AddNewControlTemplate("ListMicropartContextMenu",
        "ListMicropartContextMenu", CommandBarControlTemplateStyle.Popup);

      this._extendedGrid.BodyContextMenuKey = "ListMicropartContextMenu";
    }

    private void CreateContextMenuItems()
    {
      foreach (var contextMenuEntry in this.Controller.Configuration.ContextMenuEntries)
      {
        // Items are added in the order of the configured entries, which becomes their order in the
        // popup.
        this.AddMenuItem(contextMenuEntry.Key, contextMenuEntry.Text);
      }
    }

    private void AddMenuItem(string key, string text)
    {
      // An existing template with the same key is reused, so two entries with key "A" pass the
      // same item template to the popup twice, and the later entry's text wins if it is non-empty.
      var controlTemplate = this._extendedGrid.CommandBarHost.GetControlTemplate(key);
      if (controlTemplate == null)
      {
        controlTemplate = this._extendedGrid.CommandBarHost.AddNewControlTemplate(key, key,
          CommandBarControlTemplateStyle.Item);
      }

      // When the text is null or empty, the template keeps the text it already had, or the default
      // a new template gets.
      if (text.IsNotNullOrEmpty())
      {
        controlTemplate.Text = text;
      }

      // Needs _contextMenuBody, which CreateContextMenu must have set before any item is added.
      this._contextMenuBody.AddControlTemplate(controlTemplate);
    }

    private void SetImagesForLexInformLinks()
    {
      this._xmlLabelTopHint.Images = GuiHelper.XmlLabelImages;
      this._xmlLabelInstructionText.Images = GuiHelper.XmlLabelImages;
      this._xmlLabelInstructionTextBottom.Images = GuiHelper.XmlLabelImages;
      this._xmlLabelBottomText.Images = GuiHelper.XmlLabelImages;
    }

    private void SetBindings()
    {
      // DataBindings for Controls in the ListMicropartViewModel
      this._headline.DataBindings.Add("Text", this.Controller.ListMicropartViewModel, "Caption");
      // Each "Visible" binding lets the view model show or hide a label or panel, and the table
      // layout rows sized by content collapse when it is hidden.
      this._xmlLabelTopHint.DataBindings.Add("Text", this.Controller.ListMicropartViewModel, "TopHint");
      this._xmlLabelTopHint.DataBindings.Add("Visible", this.Controller.ListMicropartViewModel, "TopHintVisible");
      this._tableLayoutPanelInstruction.DataBindings.Add("Visible", this.Controller.ListMicropartViewModel, "InstructionsVisible");
      this._xmlLabelInstructionText.DataBindings.Add("Text", this.Controller.ListMicropartViewModel, "InstructionText");
      this._xmlLabelInstructionText.DataBindings.Add("Visible", this.Controller.ListMicropartViewModel, "InstructionTextVisible");
      this._tableLayoutPanelInstructionBottom.DataBindings.Add("Visible", this.Controller.ListMicropartViewModel, "InstructionsBottomVisible");
      this._xmlLabelInstructionTextBottom.DataBindings.Add("Text", this.Controller.ListMicropartViewModel, "InstructionBottomText");
      this._xmlLabelInstructionTextBottom.DataBindings.Add("Visible", this.Controller.ListMicropartViewModel, "InstructionBottomTextVisible");
      this._roundedButtonInstruction1.DataBindings.Add("Text", this.Controller.ListMicropartViewModel, "InstructionBottomButton1Text");
      this._roundedButtonInstruction1.DataBindings.Add("Visible", this.Controller.ListMicropartViewModel, "InstructionBottomButton1Visible");
      // The final true turns on formatting for the binding, which Image and Tag use when
      // converting the view model's values.
      this._roundedButtonInstruction1.DataBindings.Add("Image", this.Controller.ListMicropartViewModel, "InstructionBottomButton1Image", true);
      this._roundedButtonInstruction1.DataBindings.Add("Tag", this.Controller.ListMicropartViewModel, "InstructionBottomButton1Key", true);
      this._roundedButtonInstruction2.DataBindings.Add("Text", this.Controller.ListMicropartViewModel, "InstructionBottomButton2Text");
      this._roundedButtonInstruction2.DataBindings.Add("Visible", this.Controller.ListMicropartViewModel, "InstructionBottomButton2Visible");
      this._roundedButtonInstruction2.DataBindings.Add("Image", this.Controller.ListMicropartViewModel, "InstructionBottomButton2Image", true);
      this._roundedButtonInstruction2.DataBindings.Add("Tag", this.Controller.ListMicropartViewModel, "InstructionBottomButton2Key", true);
      this._extendedLinkLabelInstruction.DataBindings.Add("Text", this.Controller.ListMicropartViewModel, "InstructionLinkText");
      this._extendedLinkLabelInstruction.DataBindings.Add("Visible", this.Controller.ListMicropartViewModel, "InstructionLinkTextVisible");
      // The flow control's button set is bound as a whole, so the view model decides which
      // navigation buttons appear; their clicks go to OnButtonClicked.
      this._roundedButtonFlowControlRight.DataBindings.Add("Buttons", this.Controller.ListMicropartViewModel, "Buttons");
      this._xmlLabelBottomText.DataBindings.Add("Text", this.Controller.ListMicropartViewModel, "BottomText");
      this._xmlLabelBottomText.DataBindings.Add("Visible", this.Controller.ListMicropartViewModel, "BottomTextVisible");
      this._tableLayoutPanelAction.DataBindings.Add("Visible", this.Controller.ListMicropartViewModel, "ActionsVisible");

      // DataBindings for Controls in the ListMicropartView
      this.DataBindings.Add("SelectedActionEntry", this.Controller.ListMicropartViewModel, "SelectedActionEntry", true);
      this._extendedComboBoxAction.DataBindings.Add("Caption", this.Controller.ListMicropartViewModel, "ActionText");

      // DataSource
      this._extendedComboBoxAction.DataSource = this.Controller.ListMicropartViewModel.ActionEntries;
      // Entries are matched by their Key and shown by their Text.
      this._extendedComboBoxAction.ValueMember = "Key";
      this._extendedComboBoxAction.DisplayMember = "Text";

      // From here on the grid's columns come from this table, and the steps that run after
      // SetBindings read them.
      this._extendedGrid.DataSource = this.Controller.ListMicropartViewModel.DataTable;

      // Handlers are attached after the data source is set.
      this._extendedGrid.SelectionChanged += this.Controller.OnExtendedGridSelectionChanged;
      this._extendedLinkLabelInstruction.LinkClicked += this.Controller.OnInstructionLinkClicked;
      this._roundedButtonFlowControlRight.ButtonClicked += this.Controller.OnButtonClicked;
      this._extendedComboBoxAction.SelectedItemChanged += this.Controller.OnSelectedActionChanged;

      this._roundedButtonInstruction1.Click += this.Controller.OnInstructionButtonClicked;
      this._roundedButtonInstruction2.Click += this.Controller.OnInstructionButtonClicked;
    }

    private void ConfigureGroupedColumns()
    {
      if (this.Controller.ListMicropartViewModel.GroupedColumns.Any())
      {
        // Grouping is applied to band 0 only, and only when the view model names at least one
        // column.
        this._extendedGrid.AddGroupByColumns(0, this.Controller.ListMicropartViewModel.GroupedColumns);
      }
    }

    private void HideFirstColumn()
    {
      var firstColumn = this._extendedGrid.GetColumns(0).FirstOrDefault();
      if (firstColumn != null)
      {
        // The first column of band 0 is hidden and also left out of the settings dialog, so the
        // user cannot show it again from there.
        firstColumn.Visible = false;
        firstColumn.ExcludeFromSettingsDialog = true;
      }
    }

    private void ConfigureColumnHeaderLineCount()
    {
      var firstColumn = this._extendedGrid.GetColumn(0, 0);
      // Uses one header line when Controller or Configuration is null or no count is given.
      firstColumn.ColHeaderLines = this.Controller?.Configuration?.ColumnHeaderLineCount ?? 1;
    }

    private void AddLexInformHandling(PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel xmlLabel)
    {
      // Each of the four text labels sends its link clicks to the same controller handler, which
      // has to tell them apart by the sender or the event data.
      xmlLabel.LinkClicked += this.Controller.OnLinkClicked;
      xmlLabel.Images = GuiHelper.XmlLabelImages;
    }
  }
}
