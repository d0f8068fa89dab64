/*
 * Turns a list configuration into the values a list view shows: texts, visibility flags derived
 * from whether each text is blank, buttons, per-row action entries, and a DataTable whose columns
 * come from the configuration. SetConfiguration must run before SetDataEntries, because
 * UpdateDataTable uses the table that CreateDataTable builds. When the configuration has actions,
 * the table gets a Key primary key and an action column, so a later entry with the same key
 * replaces its row instead of adding one. Buttons and table columns are built only on the first
 * configuration; later calls refresh texts, flags and action entries only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;

namespace PeldeRel.Migration.Wizard.Export.Presentation.ListMicropart
{
  /// <summary>
  /// The view model for the list micropart.
  /// </summary>
  public class ListMicropartViewModel : ViewModelBase
  {
    #region Fields

    /// <summary>
    /// The resource data manager.
    /// </summary>
    private readonly IResourceDataManager _resourceDataManager;

    /// <summary>
    /// The selected action.
    /// </summary>
    private MigrationAction? _selectedAction;

    /// <summary>
    /// The selected action entry.
    /// </summary>
    private ListMicropartActionEntry _selectedActionEntry;

    /// <summary>
    /// The bottom text.
    /// </summary>
    private string _bottomText;

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the list micropart configuration.
    /// </summary>
    public ListMicropartConfiguration ListMicropartConfiguration { get; set; }

    /// <summary>
    /// Gets the window title.
    /// </summary>
    public string WindowTitle { get; set; }

    /// <summary>
    /// Gets the caption.
    /// </summary>
    public string Caption { get; set; }

    /// <summary>
    /// Gets the top hint.
    /// </summary>
    public string TopHint { get; set; }

    /// <summary>
    /// Gets the top hint visible.
    /// </summary>
    public bool TopHintVisible { get; set; }

    /// <summary>
    /// Gets the instructions visible attribute.
    /// </summary>
    public bool InstructionsVisible { get; set; }

    /// <summary>
    /// Gets the instruction text.
    /// </summary>
    public string InstructionText { get; set; }

    /// <summary>
    /// Gets the instruction text visible.
    /// </summary>
    public bool InstructionTextVisible { get; set; }

    /// <summary>
    /// Gets the instruction link text.
    /// </summary>
    public string InstructionLinkText { get; set; }

    /// <summary>
    /// Gets the instruction link text visible.
    /// </summary>
    public bool InstructionLinkTextVisible { get; set; }

    /// <summary>
    /// Sets the instructions bottom visible.
    /// </summary>
    public bool InstructionsBottomVisible { get; set; }

    /// <summary>
    /// Gets the instruction bottom text.
    /// </summary>
    public string InstructionBottomText { get; set; }

    /// <summary>
    /// Gets the instruction bottom text visible.
    /// </summary>
    public bool InstructionBottomTextVisible { get; set; }

    /// <summary>
    /// Gets the bottom button 1 text.
    /// </summary>
    public string InstructionBottomButton1Text { get; set; }

    /// <summary>
    /// Gets the bottom button 1 visible.
    /// </summary>
    public bool InstructionBottomButton1Visible { get; set; }

    /// <summary>
    /// Gets the bottom button 1 image.
    /// </summary>
    public System.Drawing.Image InstructionBottomButton1Image { get; set; }

    /// <summary>
    /// Gets the bottom button 1 key.
    /// </summary>
    public string InstructionBottomButton1Key { get; set; }

    /// <summary>
    /// Gets the bottom button 2 text.
    /// </summary>
    public string InstructionBottomButton2Text { get; set; }

    /// <summary>
    /// Gets the bottom button 2 visible.
    /// </summary>
    public bool InstructionBottomButton2Visible { get; set; }

    /// <summary>
    /// Gets the bottom button 2 image.
    /// </summary>
    public System.Drawing.Image InstructionBottomButton2Image { get; set; }

    /// <summary>
    /// Gets the instruction bottom button 2 key.
    /// </summary>
    public string InstructionBottomButton2Key { get; set; }

    /// <summary>
    /// Gets the buttons.
    /// </summary>
    public BindingList<Wizard.Base.Interface.BusinessObjects.ButtonsFlowControlItem> Buttons { get; set; }

    /// <summary>
    /// Gets the data entries.
    /// </summary>
    public IList<ListMicropartDataEntry> DataEntries { get; private set; }

    /// <summary>
    /// Gets the data table.
    /// </summary>
    public DataTable DataTable { get; private set; }

    /// <summary>
    /// Gets the grouped columns.
    /// </summary>
    public string[] GroupedColumns { get; private set; }

    /// <summary>
    /// Gets the actions visible attribute.
    /// </summary>
    public bool ActionsVisible { get; private set; }

    /// <summary>
    /// Gets the action text.
    /// </summary>
    public string ActionText { get; private set; }

    /// <summary>
    /// Gets or sets the bottom text.
    /// </summary>
    public string BottomText
    {
      get
      {
        return _bottomText;
      }

      // Of the properties filled in UpdateContent, only this one raises a change notification when
      // it is set.
      private set
      {
        _bottomText = value;
        FirePropertyChanged("BottomText");
      }
    }

    /// <summary>
    /// Gets the bottom text visible attribute.
    /// </summary>
    public bool BottomTextVisible { get; private set; }

    /// <summary>
    /// Gets the action entries.
    /// </summary>
    public IList<ListMicropartActionEntry> ActionEntries { get; private set; }

    /// <summary>
    /// Gets or sets the selected action entry.
    /// </summary>
    public ListMicropartActionEntry SelectedActionEntry
    {
      get
      {
        return _selectedActionEntry;
      }

      set
      {
        // Raises the notification even when the same entry is assigned again; only the
        // SelectedAction setter filters out unchanged values.
        _selectedActionEntry = value;
        FirePropertyChanged("SelectedActionEntry");
      }
    }

    /// <summary>
    /// Gets or sets the selected action.
    /// </summary>
    public MigrationAction? SelectedAction
    {
      get
      {
        return _selectedAction;
      }

      set
      {
        // Lifted nullable comparison, so null to null also counts as unchanged and leaves
        // SelectedActionEntry untouched.
        if (_selectedAction == value)
        {
          return;
        }

        _selectedAction = value;
        // Needs ActionEntries to be set by a configuration with a non-null action list first. If
        // no entry's Key matches, for example when the action is set back to null,
        // SelectedActionEntry becomes null.
        SelectedActionEntry = ActionEntries.FirstOrDefault(x => x.Key == _selectedAction);
      }
    }

    #endregion

    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="ListMicropartViewModel"/> class.
    /// </summary>
    /// <param name="resourceDataManager">The resource data manager.</param>
    public ListMicropartViewModel(IResourceDataManager resourceDataManager)
    {
      Guard.ArgumentNotNull(resourceDataManager, "resourceDataManager");

      _resourceDataManager = resourceDataManager;
      // The list is created once and never replaced, and UpdateButtons only fills it while it is
      // empty.
      Buttons = new BindingList<Wizard.Base.Interface.BusinessObjects.ButtonsFlowControlItem>();
      // ActionText is read once from the resources here and is not refreshed by later
      // configurations.
      SetStaticTexts();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Sets the configuration.
    /// </summary>
    /// <param name="listMicropartConfiguration">The list micropart configuration.</param>
    public void SetConfiguration(ListMicropartConfiguration listMicropartConfiguration)
    {
      Guard.ArgumentNotNull(listMicropartConfiguration, "listMicropartConfiguration");

      ListMicropartConfiguration = listMicropartConfiguration;

      // UpdateActions must come first, because CreateDataTable, reached through UpdateContent,
      // reads ActionsVisible to decide whether to add the primary key and the action column.
      UpdateActions();
      UpdateContent();
    }

    /// <summary>
    /// Sets the data entries.
    /// </summary>
    /// <param name="listMicropartDataEntries">The list micropart data entries.</param>
    public void SetDataEntries(IList<ListMicropartDataEntry> listMicropartDataEntries)
    {
      // The entries are stored as given and merged into the existing table; rows from earlier
      // calls are not removed.
      DataEntries = listMicropartDataEntries;
      UpdateDataTable(listMicropartDataEntries);
    }

    /// <summary>
    /// Sets the static texts.
    /// </summary>
    private void SetStaticTexts()
    {
      ActionText = _resourceDataManager.Get<string>("ListMicropartViewLabelActionText", "PeldeRel.Migration.Wizard.Export.Resources");
    }

    /// <summary>
    /// Updates the actions.
    /// </summary>
    private void UpdateActions()
    {
      // The comparison with true turns a missing configuration or a null action list into false,
      // and an empty list also gives false.
      ActionsVisible = ListMicropartConfiguration?.Actions?.Any() == true;

      // A null action list keeps the previous ActionEntries, while an empty list is assigned and
      // hides the actions.
      if (ListMicropartConfiguration?.Actions == null)
      {
        return;
      }

      ActionEntries = ListMicropartConfiguration.Actions;
    }

    /// <summary>
    /// Updates the content.
    /// </summary>
    private void UpdateContent()
    {
      if (ListMicropartConfiguration == null)
      {
        return;
      }

      WindowTitle = ListMicropartConfiguration.WindowTitle;
      Caption = ListMicropartConfiguration.Caption;

      TopHint = ListMicropartConfiguration.TopHint;
      // A text of only whitespace counts as blank and hides its element.
      TopHintVisible = !string.IsNullOrWhiteSpace(TopHint);

      InstructionText = ListMicropartConfiguration.InstructionText;
      InstructionTextVisible = !string.IsNullOrWhiteSpace(InstructionText);
      InstructionLinkText = ListMicropartConfiguration.InstructionLinkText;
      InstructionLinkTextVisible = !string.IsNullOrWhiteSpace(InstructionLinkText);
      // The instruction block is shown when either the text or the link text is non-blank.
      InstructionsVisible = InstructionTextVisible || InstructionLinkTextVisible;

      InstructionBottomText = ListMicropartConfiguration.InstructionBottomText;
      InstructionBottomTextVisible = !string.IsNullOrWhiteSpace(InstructionBottomText);

      // Images and keys are copied whatever their visibility; each button's visibility depends
      // only on its text, so a button with an image and a blank text stays hidden.
      InstructionBottomButton1Image = ListMicropartConfiguration.InstructionBottomButton1Image;
      InstructionBottomButton1Text = ListMicropartConfiguration.InstructionBottomButton1Text;
      InstructionBottomButton1Visible = !string.IsNullOrWhiteSpace(InstructionBottomButton1Text);
      InstructionBottomButton1Key = ListMicropartConfiguration.InstructionBottomButton1Key;

      InstructionBottomButton2Image = ListMicropartConfiguration.InstructionBottomButton2Image;
      InstructionBottomButton2Text = ListMicropartConfiguration.InstructionBottomButton2Text;
      InstructionBottomButton2Visible = !string.IsNullOrWhiteSpace(InstructionBottomButton2Text);
      InstructionBottomButton2Key = ListMicropartConfiguration.InstructionBottomButton2Key;

      InstructionsBottomVisible = InstructionBottomTextVisible || InstructionBottomButton1Visible
                                                               || InstructionBottomButton2Visible;

      BottomText = ListMicropartConfiguration.BottomText;
      BottomTextVisible = !string.IsNullOrWhiteSpace(BottomText);

      // Needs a non-null GroupedColumns list, since ToArray throws on null.
      GroupedColumns = ListMicropartConfiguration.GroupedColumns.ToArray();

      // Has an effect only while Buttons is still empty, so in practice only the first
      // configuration's buttons are used.
      UpdateButtons(ListMicropartConfiguration.Buttons);

      // The table schema is built on the first configuration only and is kept for later ones.
      CreateDataTable(ListMicropartConfiguration.Columns);
    }

    /// <summary>
    /// Updates the buttons.
    /// </summary>
    /// <param name="buttonsFlowControlItems">The button flow control items.</param>
    private void UpdateButtons(IList<Wizard.Base.Interface.BusinessObjects.ButtonsFlowControlItem> buttonsFlowControlItems)
    {
      // Once any button is present, later button lists are ignored. A configuration with an empty
      // list leaves Buttons empty, so a later configuration can still fill it.
      if (Buttons.Any())
      {
        return;
      }

      foreach (var buttonsFlowControlItem in buttonsFlowControlItems)
      {
        Buttons.Add(buttonsFlowControlItem);
      }
    }

    /// <summary>
    /// Creates the data table.
    /// </summary>
    /// <param name="columns">The columns.</param>
    private void CreateDataTable(IList<ListMicropartColumn> columns)
    {
      // The column layout is fixed by the first call; later configurations with other columns do
      // not change it.
      if (DataTable != null)
      {
        return;
      }

      DataTable = new DataTable();

      // The Key column is always first, matching the first value in every row array built in
      // UpdateDataTable.
      var columnKey = DataTable.Columns.Add("Key", typeof(string));

      if (ActionsVisible)
      {
        // The primary key is what lets Rows.Find look rows up by key, and it makes the table
        // reject two rows with the same key.
        DataTable.PrimaryKey = new[]
                               {
                                 columnKey
                               };

        // The action column is named with a localized header and has the default string type.
        DataTable.Columns.Add(_resourceDataManager.Get<string>("ListMicropartViewColumnActionText", "PeldeRel.Migration.Wizard.Export.Resources"));
      }

      foreach (var column in columns)
      {
        // Columns are named by their display text, so two columns with the same text would clash
        // on Columns.Add.
        DataTable.Columns.Add(column.Text, column.Type);
      }
    }

    /// <summary>
    /// Updates the data table.
    /// </summary>
    /// <param name="listMicropartDataEntries">The list micropart data entries.</param>
    private void UpdateDataTable(IList<ListMicropartDataEntry> listMicropartDataEntries)
    {
      // A null list leaves the table unchanged.
      if (listMicropartDataEntries == null)
      {
        return;
      }

      // BeginLoadData suspends notifications, index upkeep and constraint checks until
      // EndLoadData, so the whole batch is applied at once.
      DataTable.BeginLoadData();

      var hasActionColumn = DataTable.PrimaryKey.Length > 0;

      foreach (var listMicropartData in listMicropartDataEntries)
      {
        // Each row array follows the column order: Key, then the action text when actions are
        // shown, then RowData. For example, key "A", an action whose entry text is "Export" and
        // RowData ["doc", 3] give ["A", "Export", "doc", 3].
        var keyValues = new List<object>
                        {
                          listMicropartData.Key
                        };

        if (hasActionColumn)
        {
          var actionEntryText = ActionEntries.FirstOrDefault(x => x.Key == listMicropartData.Action)?.Text;
          // An action with no matching entry shows an empty cell instead of failing.
          keyValues.Add(actionEntryText ?? string.Empty);
        }

        keyValues.AddRange(listMicropartData.RowData);

        // Without actions the table has no primary key, so Find is not called and every entry is
        // appended; calling SetDataEntries twice then lists the same entries twice.
        var row = hasActionColumn ? DataTable.Rows.Find(listMicropartData.Key) : null;

        if (row == null)
        {
          DataTable.Rows.Add(keyValues.ToArray());
        }
        else
        {
          // Assigning ItemArray overwrites every value of the existing row in place.
          row.ItemArray = keyValues.ToArray();
        }
      }

      DataTable.EndLoadData();
    }

    #endregion
  }
}
