/*
 * Holds the state of a list screen: texts, visibility flags, buttons, selectable actions and a
 * DataTable of records. SetConfiguration copies a configuration into the properties and derives
 * each visibility flag from whether its text is blank. It builds the buttons and the table columns
 * only the first time it runs. SetDataEntries then turns each data entry into a row, adding rows
 * for new keys and, when actions exist, overwriting rows whose key is already present.
 * SetConfiguration must run before SetDataEntries, because the table does not exist until then.
 */
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;

namespace PeldeRel.Migration.Wizard.Presentation.ListMicropart
{
    public class ListMicropartViewModel : ViewModelBase
    {
        #region fields

        private readonly IResourceDataManager _resourceDataManager;
        /// <summary>
        /// Nullable so that no action can be selected. The setter keeps SelectedActionEntry in step
        /// with it.
        /// </summary>
        private MigrationAction? _selectedAction;
        private ListMicropartActionEntry _selectedActionEntry;
        private string _bottomText;

        #endregion

        #region Properties

        public ListMicropartConfiguration ListMicropartConfiguration { get; set; }
        public string WindowTitle { get; set; }
        public string Caption { get; set; }
        public string TopHint { get; set; }
        public bool TopHintVisible { get; set; }
        public bool InstructionsVisible { get; set; }

        public string InstructionText { get; set; }
        public bool InstructionTextVisible { get; set; }

        public string InstructionLinkText { get; set; }
        public bool InstructionLinkTextVisible { get; set; }

        public bool InstructionsBottomVisible { get; set; }

        public string InstructionBottomText { get; set; }
        public bool InstructionBottomTextVisible { get; set; }
        public string InstructionBottomButton1Text { get; set; }
        public bool InstructionBottomButton1Visible { get; set; }
        public Image InstructionBottomButton1Image { get; set; }
        public string InstructionBottomButton1Key { get; set; }
        public string InstructionBottomButton2Text { get; set; }
        public bool InstructionBottomButton2Visible { get; set; }
        public Image InstructionBottomButton2Image { get; set; }
        public string InstructionBottomButton2Key { get; set; }

        public BindingList<ButtonsFlowControlItem> Buttons { get; set; }

        public IList<ListMicropartDataEntry> DataEntries { get; private set; }

        #region data table

        public DataTable DataTable { get; private set; }
        public string[] GroupedColumns { get; private set; }

        #endregion

        #region Actions

        public bool ActionsVisible { get; private set; }
        public string ActionText { get; private set; }

        #endregion

        /// <summary>
        /// Unlike most properties here, it raises PropertyChanged, so a later SetConfiguration
        /// reaches bound controls.
        /// </summary>
        public string BottomText
        {
            get => _bottomText;
            private set
            {
                _bottomText = value;
                FirePropertyChanged(nameof(BottomText));
            }
        }

        public bool BottomTextVisible { get; private set; }


        #endregion

        #region Enumerable types

        public IList<ListMicropartActionEntry> ActionEntries { get; private set; }

        #endregion

        #region Selected objects

        public ListMicropartActionEntry SelectedActionEntry
        {
            get => _selectedActionEntry;
            set
            {
                _selectedActionEntry = value;
                FirePropertyChanged(nameof(SelectedActionEntry));
            }
        }

        public MigrationAction? SelectedAction
        {
            get => _selectedAction;
            set
            {
                // Setting the current value again returns early, so SelectedActionEntry is not
                // reassigned and no notification is raised.
                if (_selectedAction == value)
                {
                    return;
                }

                _selectedAction = value;
                // Looks up the configured entry whose key matches. A value with no matching entry
                // leaves the selected entry null.
                SelectedActionEntry = ActionEntries.FirstOrDefault(x => x.Key == _selectedAction);
            }
        }
        #endregion

        #region constructors

        /// <summary>
        /// Only the action label is read here. Every other text arrives with SetConfiguration.
        /// </summary>
        public ListMicropartViewModel(IResourceDataManager resourceDataManager)
        {
            Guard.ArgumentNotNull(resourceDataManager, nameof(resourceDataManager));

            _resourceDataManager = resourceDataManager;

            Buttons = new BindingList<ButtonsFlowControlItem>();
            SetStaticTexts();
        }

        #endregion

        #region public functions

        public void SetConfiguration(ListMicropartConfiguration listMicropartConfiguration)
        {
            Guard.ArgumentNotNull(listMicropartConfiguration, nameof(listMicropartConfiguration));

            ListMicropartConfiguration = listMicropartConfiguration;
            // Actions are updated before content because CreateDataTable reads ActionsVisible to
            // decide on the key and action columns.
            UpdateActions();
            UpdateContent();
        }

        public void SetDataEntries(IList<ListMicropartDataEntry> listMicropartDataEntries)
        {
            DataEntries = listMicropartDataEntries;
            UpdateDataTable(listMicropartDataEntries);
        }
        #endregion

        #region private functions

        private void SetStaticTexts()
        {
            ActionText = _resourceDataManager.Get<string>("ListMicropartViewLabelActionText", "PeldeRel.Migration.Wizard.Resources");
        }

        private void UpdateActions()
        {
            // True only for a non-null, non-empty action list. An empty list still replaces
            // ActionEntries below but hides the action column. A null list leaves ActionEntries at
            // its previous value.
            ActionsVisible = ListMicropartConfiguration?.Actions?.Any() == true;
            if (ListMicropartConfiguration?.Actions == null)
            {
                return;
            }

            ActionEntries = ListMicropartConfiguration.Actions;
        }

        private void UpdateContent()
        {
            if (ListMicropartConfiguration == null)
            {
                return;
            }

            WindowTitle = ListMicropartConfiguration.WindowTitle;
            Caption = ListMicropartConfiguration.Caption;
            TopHint = ListMicropartConfiguration.TopHint;
            // Each Visible flag is true only when its text has a non-whitespace character, so an
            // empty or blank text hides its element.
            TopHintVisible = !string.IsNullOrWhiteSpace(TopHint);
            InstructionText = ListMicropartConfiguration.InstructionText;
            InstructionTextVisible = !string.IsNullOrWhiteSpace(InstructionText);
            InstructionLinkText = ListMicropartConfiguration.InstructionLinkText;
            InstructionLinkTextVisible = !string.IsNullOrWhiteSpace(InstructionLinkText);
            InstructionsVisible = InstructionTextVisible || InstructionLinkTextVisible;

            InstructionBottomText = ListMicropartConfiguration.InstructionBottomText;
            InstructionBottomTextVisible = !string.IsNullOrWhiteSpace(InstructionBottomText);

            InstructionBottomButton1Image = ListMicropartConfiguration.InstructionBottomButton1Image;
            InstructionBottomButton1Text = ListMicropartConfiguration.InstructionBottomButton1Text;
            // A bottom button's visibility depends only on its text, so an image or key without
            // text still leaves it hidden.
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
            // Grouped columns are refreshed on every call, unlike the buttons and table columns
            // below.
            GroupedColumns = ListMicropartConfiguration.GroupedColumns.ToArray();

            // Buttons and columns come from the first configuration only. Later calls leave them
            // unchanged.
            UpdateButtons(ListMicropartConfiguration.Buttons);
            CreateDataTable(ListMicropartConfiguration.Columns);
        }

        private void UpdateButtons(IList<ButtonsFlowControlItem> buttonsFlowControlItems)
        {
            // only set the buttons once
            if (Buttons.Any())
            {
                return;
            }
            foreach (var buttonsFlowControlItem in buttonsFlowControlItems)
            {
                Buttons.Add(buttonsFlowControlItem);
            }
        }

        private void CreateDataTable(IList<ListMicropartColumn> columns)
        {
            // only create table the first time
            if (DataTable != null)
            {
                return;
            }

            DataTable = new DataTable();
            // Column order is Key, then the action label column when actions are visible, then the
            // configured columns in order. UpdateDataTable builds rows in the same order. For
            // example, configured columns Name and Size with actions give Key, action label, Name,
            // Size.
            var key = DataTable.Columns.Add("Key", typeof(string));

            if (ActionsVisible)
            {
                // The primary key exists only when actions are visible. This is what allows
                // Rows.Find in UpdateDataTable, because Find on a table with no primary key
                // throws.
                DataTable.PrimaryKey = new[] { key };

                DataTable.Columns.Add(_resourceDataManager.Get<string>("ListMicropartViewColumnActionText", "PeldeRel.Migration.Wizard.Resources"));
            }

            foreach (var column in columns)
            {
                // A configured column whose Text repeats an existing column name, such as Key,
                // makes Add throw.
                DataTable.Columns.Add(column.Text, column.Type);
            }
        }

        private void UpdateDataTable(IList<ListMicropartDataEntry> listMicropartDataEntries)
        {
            // A null list leaves the rows as they are, even though SetDataEntries has already
            // stored null in DataEntries.
            if (listMicropartDataEntries == null)
            {
                return;
            }

            // Suspends notifications, index maintenance and constraints while the rows load.
            // EndLoadData turns them back on.
            DataTable.BeginLoadData();

            var hasActionColumn = DataTable.PrimaryKey.Length > 0;

            foreach (var listMicropartData in listMicropartDataEntries)
            {
                var rowData = new List<object> { listMicropartData.Key };

                if (hasActionColumn)
                {
                    // An entry whose action matches no configured entry gets an empty action cell.
                    var actionEntry =
                        ActionEntries.FirstOrDefault(x => x.Key == listMicropartData.Action);
                    rowData.Add(actionEntry?.Text ?? string.Empty);
                }

                // For example, key "A1", an action whose entry text is "Move" and RowData ["doc",
                // 5] give the row ["A1", "Move", "doc", 5].
                rowData.AddRange(listMicropartData.RowData);

                // Without actions there is no key lookup, so every call appends and a repeated
                // entry adds another row. With actions, a known key has its row overwritten in
                // place.
                var current = hasActionColumn ? DataTable.Rows.Find(listMicropartData.Key) : null;

                if (current == null)
                {
                    DataTable.Rows.Add(rowData.ToArray());
                }
                else
                {
                    current.ItemArray = rowData.ToArray();
                }
            }

            DataTable.EndLoadData();
        }
        #endregion
    }
}
