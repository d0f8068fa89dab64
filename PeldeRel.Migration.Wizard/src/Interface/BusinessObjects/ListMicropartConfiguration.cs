/*
 * Configures a list window. It sets the title, workspace key, default size, caption, hint and
 * instruction texts, two optional bottom buttons that each have text, an image and a key, a bottom
 * text and the number of column header lines. Its collections describe the columns, grouped
 * columns, selectable actions, context menu entries and flow buttons, and each is created empty on
 * first read. OnSelectedActionChanged is a callback that receives a WorkItem.
 */
using System;
using System.Collections.Generic;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using System.Drawing;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class ListMicropartConfiguration
    {
        public string WindowTitle { get; set; }

        /// <summary>
        /// Starts as an empty string, not null, so string operations on it need no null check.
        /// </summary>
        public string WorkspaceKey { get; set; } = string.Empty;

        /// <summary>
        /// Starts at 950 by 400. Size is a struct, so every instance holds its own value and
        /// changing one window's size leaves the others unchanged.
        /// </summary>
        public Size DefaultSize { get; set; } = new Size(950, 400);

        public string Caption { get; set; }

        public string TopHint { get; set; }

        public string InstructionText { get; set; }

        public string InstructionLinkText { get; set; }

        public string InstructionBottomText { get; set; }

        public string InstructionBottomButton1Text { get; set; }

        public Image InstructionBottomButton1Image { get; set; }

        public string InstructionBottomButton1Key { get; set; }

        public string InstructionBottomButton2Text { get; set; }

        public Image InstructionBottomButton2Image { get; set; }

        public string InstructionBottomButton2Key { get; set; }

        public string BottomText { get; set; }

        /// <summary>
        /// Starts at one header line.
        /// </summary>
        public int ColumnHeaderLineCount { get; set; } = 1;

        public Action<WorkItem> OnSelectedActionChanged { get; set; }

        public IList<ButtonsFlowControlItem> Buttons
        {
            // If null is assigned to this or any other collection here, the next read returns a
            // new empty list.
            get => _buttons ?? (_buttons = new List<ButtonsFlowControlItem>());
            set => _buttons = value;
        }

        /// <summary>
        /// definition of detailedlist (must be in order to the data)
        /// </summary>
        public IList<ListMicropartColumn> Columns
        {
            // Column i describes RowData[i] of each ListMicropartDataEntry. Adding, removing or
            // moving a column therefore needs the same change in the row data.
            get => _columns ?? (_columns = new List<ListMicropartColumn>());
            set => _columns = value;
        }

        /// <summary>
        /// Holds columns as plain strings. Nothing here checks them against Columns.
        /// </summary>
        public IList<string> GroupedColumns
        {
            get => _groupedColumns ?? (_groupedColumns = new List<string>());
            set => _groupedColumns = value;
        }

        /// <summary>
        /// Each entry pairs a MigrationAction with its text. These are the values that a row's
        /// ListMicropartDataEntry.Action can take.
        /// </summary>
        public IList<ListMicropartActionEntry> Actions
        {
            get => _actions ?? (_actions = new List<ListMicropartActionEntry>());
            set => _actions = value;
        }

        public IList<ContextMenuEntry> ContextMenuEntries
        {
            get => _contextMenuEntries ?? (_contextMenuEntries = new List<ContextMenuEntry>());
            set => _contextMenuEntries = value;
        }


        private const int DefaultWidth = 950;
        private const int DefaultHeight = 400;

        private IList<ListMicropartColumn> _columns;

        private IList<ButtonsFlowControlItem> _buttons;

        private IList<ListMicropartActionEntry> _actions;

        private IList<string> _groupedColumns;

        private IList<ContextMenuEntry> _contextMenuEntries;
    }
}
