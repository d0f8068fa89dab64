/*
 * Sizes an ExtendedGridComboBox to the height of a text box in the same font and keeps its content
 * vertically centred. One computed text-box height sets the minimum height and caps the second
 * child. The top padding is half of any extra height, recomputed on every size change through a
 * handler attached here.
 */
using System;
using System.Drawing;

using Torderel.Framework.Diagnostics;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Pea.Client.Base.Presentation.Dpi
{
  public static class DpiControlUtil
  {
    public static void AdjustHeightToTextBoxAndVerticallyCenter(ExtendedGridComboBox extendedGridComboBox)
    {
      Guard.ArgumentNotNull(extendedGridComboBox, nameof(extendedGridComboBox));

      int textBoxHeight = ComputeTextBoxHeight(extendedGridComboBox.Font);

      var minSize = new Size(0, textBoxHeight);
      // A width of 0 leaves the width free; only the height gets a floor.
      extendedGridComboBox.MinimumSize = minSize;

      var extendedGridComboBoxMargin = extendedGridComboBox.Margin;
      extendedGridComboBoxMargin.Left += 1;
      extendedGridComboBoxMargin.Right += 1;
      extendedGridComboBox.Margin = extendedGridComboBoxMargin;

      // A MaximumSize width of 0 sets no width limit, so only the height of the second child is
      // capped.
      extendedGridComboBox.Controls[1].MaximumSize = minSize;

      AddPaddingIfNeededToCenterVertically(extendedGridComboBox);

      extendedGridComboBox.SizeChanged += (sender, args) => AddPaddingIfNeededToCenterVertically(sender as ExtendedGridComboBox);
    }

    private static int ComputeTextBoxHeight(Font font)
    {
      FontFamily fontFamily = font.FontFamily;
      int lineSpacing = fontFamily.GetLineSpacing(font.Style);
      int emHeight = fontFamily.GetEmHeight(font.Style);

      // Font height scaled by line spacing over em height, plus 7 divided by the DPI scale, plus
      // the scale itself. Example: height 13, line spacing 2355, em height 2048 and scale 1 give
      // 14.95 + 7 + 1 = 22.95, rounded to 23.
      return (int)Math.Round((((double)font.Height * lineSpacing) / emHeight) + (7d / DpiDrawUtil.DpiScaleFactor) + DpiDrawUtil.DpiScaleFactor);
    }

    private static void AddPaddingIfNeededToCenterVertically(ExtendedGridComboBox extendedGridComboBox)
    {
      int textBoxHeight = ComputeTextBoxHeight(extendedGridComboBox.Font);
      // Integer division halves the spare height: a height of 29 with a text-box height of 23
      // gives 3, and a control shorter than the text box gets 0.
      var padding = (extendedGridComboBox.Size.Height - textBoxHeight) / 2;
      padding = padding < 0 ? 0 : padding;

      var extendedGridComboBoxPadding = extendedGridComboBox.Padding;
      extendedGridComboBoxPadding.Top = padding;
      extendedGridComboBox.Padding = extendedGridComboBoxPadding;
    }
  }
}
