/*
 * Holds shared padding values, font and colours read by the wizard's panels and flows. Also offers
 * helpers that apply the shared font and double buffering to controls.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.ExtensionTypes;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Base.Presentation.Common
{
  /// <summary>
  /// A helper class which places GUI-Configurations for general use.
  /// </summary>
  public static class GuiHelper
  {
    /// <summary>
    /// Each CollapsiblePanel reads this when it is constructed, so set it before the panels are
    /// created.
    /// </summary>
    public static Dictionary<string, Image> XmlLabelImages { get; set; }

    /// <summary>
    /// Computed once when the class is first used, whereas the other paddings are rescaled on every
    /// read.
    /// </summary>
    public static int PaddingTop { get; } = DpiDrawUtil.GetScaledValue(10);

    public static int PaddingTopBig => DpiDrawUtil.GetScaledValue(15);

    public static int PaddingLeft => DpiDrawUtil.GetScaledValue(20);

    public static int PaddingRight => DpiDrawUtil.GetScaledValue(10);

    public static int PaddingBottom => DpiDrawUtil.GetScaledValue(10);

    public static int FontSize { get; } = 9;

    public static readonly FontFamily FontFamily = FontFamily.GenericSansSerif;

    /// <summary>
    /// Returns a new nine-point font in the generic sans-serif family on every read; the caller
    /// owns it.
    /// </summary>
    public static Font Font => new Font(FontFamily, FontSize);

    public static Color LabelInstructionTextBackColor { get; } = TorderelColors.WhiteA;

    public static Color UncheckedBackgroundColor { get; } = TorderelColors.YellowHints;

    public static Color CheckedBackgroundColor { get; } = TorderelColors.PastelGreen;

    public static void SetFontSize(this Control control)
    {
      // A null control is ignored rather than rejected.
      if (control == null)
      {
        return;
      }

      control.Font = new Font(FontFamily, FontSize);
    }

    /// <summary>
    /// Sets the DoubleBuffered property of a Control and all of its children to <see langword="true"/>.
    /// Use this method to enable DoubleBuffering where you can't set properties in the constructor.
    /// </summary>
    /// <param name="parentControl">The parent control.</param>
    public static void SetDoubleBufferedIncludingChildControls(this Control parentControl)
    {
      // Recurses depth-first, so descendants at every nesting level are covered.
      parentControl.SetDoubleBuffered();

      foreach (Control childControl in parentControl.Controls)
      {
        SetDoubleBufferedIncludingChildControls(childControl);
      }
    }
  }
}
