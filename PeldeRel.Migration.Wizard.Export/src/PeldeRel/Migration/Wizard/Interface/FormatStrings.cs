/*
 * Day-first date patterns; dots are literal, and the quoted um and Uhr are literal text.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
  /// <summary>
  /// Contains format strings, which are compatible with <see cref="System.DateTime.ToString(string,System.IFormatProvider)" /> method.
  /// </summary>
  public static class FormatStrings
  {
    /// <summary>Format string for a date.</summary>
    public const string Date = "dd.MM.yyyy";
    /// <summary>Format string for a date with time in local format.</summary>
    /// <remarks>Use format culture of current user.</remarks>
    public const string DateWithTime = "dddd, dd.MM.yyyy \"um\" H:mm \"Uhr\"";
    /// <summary>
    /// Unlike DateWithTime, HH pads the hour, so 9:05 prints as 09:05 here and 9:05 there; dddd and
    /// the colon follow the culture.
    /// </summary>
    public const string DateWithTimeShort = "dddd, dd.MM.yyyy HH:mm 'Uhr'";
  }
}
