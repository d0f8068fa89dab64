/*
 * Collects a titled report with a fixed number of columns. Header texts and rows of column texts
 * are added through the two methods and read back through HeaderText and ColumnTextsPerRow, which
 * return the stored lists themselves, not copies.
 */
using System;
using System.Collections.Generic;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.DocumentActions;

public class ReportContextContainer
{
        private readonly ICollection<string> _headerText;
        private readonly IList<ICollection<string>> _columnTextsPerRow;

        public ReportContextContainer(short columnCount, int maxEntries, string title)
        {
            Title = title;
            ColumnCount = columnCount;
            MaxEntries = maxEntries;

            _headerText = new List<string>();
            _columnTextsPerRow = new List<ICollection<string>>();
        }

        public short ColumnCount { get; }

        public int MaxEntries { get; }

        public string Title { get; }

        public ICollection<string> HeaderText => _headerText;

        public IList<ICollection<string>> ColumnTextsPerRow => _columnTextsPerRow;

        public void AddColumnTextsForRow(params string[] columnTexts)
        {
            // Rows past MaxEntries are dropped silently, and this check runs before the length
            // check. With MaxEntries 2, a third call returns without throwing even for a wrong
            // number of texts, and a MaxEntries of 0 stores no rows.
            if (_columnTextsPerRow.Count == MaxEntries)
            {
                return;
            }

            if (columnTexts.Length != ColumnCount)
            {
                throw new ArgumentOutOfRangeException(nameof(columnTexts));
            }

            IList<string> columns = new List<string>();
            for (short i = 0; i < ColumnCount; i++)
            {
                columns.Add(columnTexts[i]);
            }
            _columnTextsPerRow.Add(columns);
        }

        /// <summary>
        /// Each call appends ColumnCount more header texts; earlier ones are never cleared.
        /// </summary>
        public void AddHeaderTextsForColumns(params string[] headerTexts)
        {
            if (headerTexts.Length != ColumnCount)
            {
                throw new ArgumentOutOfRangeException(nameof(headerTexts));
            }

            for (short i = 0; i < ColumnCount; i++)
            {
                _headerText.Add(headerTexts[i]);
            }
        }

}
