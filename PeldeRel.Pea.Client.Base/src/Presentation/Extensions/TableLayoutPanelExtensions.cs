/*
 * Adds a row removal to TableLayoutPanel that keeps the grid compact. The row's controls are taken
 * out of the panel, every control below moves up one row, and the row count and the trailing row
 * style shrink by one. Row styles stay at their index, so a moved control takes on the style of
 * its new row rather than keeping its old one.
 */
using System;
using System.Windows.Forms;

using Torderel.Framework.Diagnostics;

namespace PeldeRel.Pea.Client.Base.Presentation.Extensions
{
  public static class TableLayoutPanelExtensions
  {
    /// <summary>
    /// Removes all Controls of a Row and all Rows below and shifts the Controls below up.
    /// </summary>
    /// <param name="tableLayoutPanel">
    /// The TableLayoutPanel which is being manipulated.
    /// </param>
    /// <param name="rowIndex">
    /// The index of the Row which is going to be deleted.
    /// </param>
    public static void ExtendedRemoveRowAt(this TableLayoutPanel tableLayoutPanel, int rowIndex)
    {
      Guard.ArgumentNotNull(tableLayoutPanel, nameof(tableLayoutPanel));
      // Valid indexes run from 0 to RowCount - 1; anything else, including any index on a panel
      // with no rows, throws.
      if (rowIndex < 0 || rowIndex > tableLayoutPanel.RowCount - 1)
      {
        throw new ArgumentOutOfRangeException(nameof(rowIndex));
      }

      //remove all controls of the row at given rowIndex
      for (var i = 0; i < tableLayoutPanel.ColumnCount; ++i)
      {
        // Every column of the row is visited, so each control placed in that row leaves the panel.
        Control control = tableLayoutPanel.GetControlFromPosition(i, rowIndex);
        tableLayoutPanel.Controls.Remove(control);
      }

      // shift up all controls on row rowIndex + 1 to the end
      for (var shiftRow = rowIndex + 1; shiftRow < tableLayoutPanel.RowCount; ++shiftRow)
      {
        // Rows are handled top-down, so each control moves into the row just vacated above it.
        // Example: with RowCount 4 and rowIndex 1, rows 2 and 3 move to 1 and 2, and row 3 ends
        // empty and is dropped.
        for (var col = 0; col < tableLayoutPanel.ColumnCount; ++col)
        {
          Control control = tableLayoutPanel.GetControlFromPosition(col, shiftRow);
          if (null != control)
          {
            tableLayoutPanel.SetRow(control, shiftRow - 1);
          }
        }
      }

      // delete last rowstyle
      var lastRowIndex = tableLayoutPanel.RowCount - 1;
      // RowStyles can hold fewer entries than RowCount, so the last style is removed only when it
      // exists.
      if (lastRowIndex < tableLayoutPanel.RowStyles.Count)
      {
        tableLayoutPanel.RowStyles.RemoveAt(lastRowIndex);
      }

      tableLayoutPanel.RowCount -= 1;
    }
  }
}
