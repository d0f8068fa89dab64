/*
 * Parses, compares and formats versions made of major.minor, an optional one-letter pilot and a
 * build number, such as "12.3B (456)". Parse moves one shared index through ExtractVersion,
 * ExtractPilot and ExtractBuild, and each resumes where the previous one stopped. Ordering comes
 * from IsGreater, and the relational operators are built on it. Equality compares all four parts,
 * with the pilot matched case-insensitively.
 */
namespace PeldeRel.Pea.DtConfigComponent
{
  using System;
  using System.Globalization;
  using System.Linq;

  public class ProductVersion
  {
    public int Major
    {
      get;
      set;
    }

    public int Minor
    {
      get;
      set;
    }

    public string Pilot
    {
      get;
      set;
    }

    public int Build
    {
      get;
      set;
    }

    public ProductVersion()
    {
      Pilot = string.Empty;
    }

    /// <summary>
    /// Takes the remaining text, trims spaces and any of ()[]&lt;&gt;, and parses it as an int.
    /// Anything unparsable yields 0 rather than failing; " (456)" becomes 456.
    /// </summary>
    private static int ExtractBuild(string input, ref int index)
    {
      int build;
      if (!int.TryParse(input.Substring(index).Trim().Trim("()[]<>".ToArray()), out build))
      {
        build = 0;
      }

      return build;
    }

    /// <summary>
    /// Consumes digits up to and including the first non-digit, so "12.3" yields 12 with the dot
    /// consumed. A letter stops the scan without being consumed, so ExtractPilot can read it. While
    /// significantDigits is 0, leading zeros are skipped and the first digit is added unscaled: "05" gives 5 and
    /// "10" gives 10.
    /// </summary>
    private static int ExtractVersion(string input, ref int index)
    {
      var result = 0;
      var significantDigits = 0;

      foreach (var ch in input.Substring(index))
      {
        if (char.IsLetter(ch))
        {
          break;
        }

        index++;

        if (!char.IsDigit(ch))
        {
          break;
        }

        if ((significantDigits != 0) || (ch != '0'))
        {
          result = (result * (significantDigits++ == 0 ? 1 : 10)) + (int)char.GetNumericValue(ch);
        }
      }

      return result;
    }

    /// <summary>
    /// Takes at most one letter. A single space before the pilot has already been consumed by the
    /// minor ExtractVersion call.
    /// </summary>
    private static string ExtractPilot(string input, ref int index)
    {
      if (index < input.Length && char.IsLetter(input, index))
      {
        return input.Substring(index++, 1);
      }

      return string.Empty;
    }

    #region Equals

    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      var version = obj as ProductVersion;
      if ((object)version == null)
      {
        return false;
      }

      return (Major == version.Major)
          && (Minor == version.Minor)
          && (Build == version.Build)
          && (string.Compare(Pilot, version.Pilot, StringComparison.OrdinalIgnoreCase) == 0);
    }

    public bool Equals(ProductVersion version)
    {
      if (version == null)
      {
        return false;
      }

      return (Major == version.Major)
          && (Minor == version.Minor)
          && (Build == version.Build)
          && (string.Compare(Pilot, version.Pilot, StringComparison.OrdinalIgnoreCase) == 0);
    }

    public override int GetHashCode()
    {
      return Major ^ Minor ^ Build ^ StringComparer.OrdinalIgnoreCase.GetHashCode(Pilot);
    }

    #endregion Equals

    #region operator>, operator<, operator>=, operator<=, operator==, operator!=, IsNullOrEmpty

    public static bool operator >(ProductVersion left, ProductVersion right)
    {
      return IsGreater(left, right, true);
    }

    /// <summary>
    /// Compares major, then minor, then pilot. An empty pilot ranks above any letter (5.1 &gt;
    /// 5.1A), and letters compare case-insensitively (5.1B &gt; 5.1A). Build decides only for equal
    /// pilots and only when includeBuild is true. A null left is never greater, and a non-null left
    /// beats a null right.
    /// </summary>
    public static bool IsGreater(ProductVersion left, ProductVersion right, bool includeBuild)
    {
      if (left == null)
      {
        return false;
      }

      if (right == null)
      {
        return true;
      }

      if (left.Major != right.Major)
      {
        return left.Major > right.Major;
      }

      if (left.Minor != right.Minor)
      {
        return left.Minor > right.Minor;
      }

      var leftPilot = left.Pilot.Trim();
      var rightPilot = right.Pilot.Trim();

      if (string.IsNullOrEmpty(leftPilot) && !string.IsNullOrEmpty(rightPilot))
      {
        return true;
      }

      if (string.IsNullOrEmpty(rightPilot) && !string.IsNullOrEmpty(leftPilot))
      {
        return false;
      }

      if ((string.Compare(leftPilot, rightPilot, StringComparison.OrdinalIgnoreCase) > 0))
      {
        return true;
      }

      return (string.Compare(leftPilot, rightPilot, StringComparison.OrdinalIgnoreCase) == 0) && includeBuild && (left.Build > right.Build);
    }

    public static bool operator <=(ProductVersion left, ProductVersion right)
    {
      return !(left > right);
    }

    public static bool operator <(ProductVersion left, ProductVersion right)
    {
      // Strictly less means neither equal nor greater, so two versions equal under == are neither
      // < nor >.
      return (left != right) && !(left > right);
    }

    public static bool operator >=(ProductVersion left, ProductVersion right)
    {
      return !(left < right);
    }

    public static bool operator ==(ProductVersion left, ProductVersion right)
    {
      if (ReferenceEquals(left, right))
      {
        return true;
      }

      // The object casts keep these null checks from recursing into this operator.
      if ((object)left == null || (object)right == null)
      {
        return false;
      }

      return (left.Major == right.Major)
          && (left.Minor == right.Minor)
          && (left.Build == right.Build)
          && (string.Compare(left.Pilot, right.Pilot, StringComparison.OrdinalIgnoreCase) == 0);
    }

    public static bool operator !=(ProductVersion left, ProductVersion right)
    {
      return !(left == right);
    }

    public static bool IsNullOrEmpty(ProductVersion version)
    {
      // True for a default-constructed instance: 0.0 with no pilot and build 0.
      return (version == null) || ((version.Major == 0) && (version.Minor == 0) && string.IsNullOrEmpty(version.Pilot) && (version.Build == 0));
    }

    #endregion operator>, operator<, operator>=, operator<=, operator==, operator!=, IsNullOrEmpty

    #region Parse, ToString, TryParse

    public static bool TryParse(string input, out ProductVersion result)
    {
      try
      {
        // Parse returns a 0.0 version for null or empty text, so false here comes only from an
        // exception inside the extractors.
        result = Parse(input);
      }
      catch (Exception)
      {
        result = null;
        return false;
      }

      return true;
    }

    public static ProductVersion Parse(string input)
    {
      if (string.IsNullOrEmpty(input))
      {
        return new ProductVersion();
      }

      var trimmedInput = input.Trim();
      var index = 0;

      var major = ExtractVersion(trimmedInput, ref index);
      var minor = ExtractVersion(trimmedInput, ref index);
      var pilot = ExtractPilot(trimmedInput, ref index);
      // Trace for "12.3B (456)": major reads "12." and gives 12. Minor stops at B and gives 3.
      // Pilot takes "B". Build trims " (456)" to 456.
      var build = ExtractBuild(trimmedInput, ref index);

      return new ProductVersion { Major = major, Minor = minor, Pilot = pilot, Build = build };
    }

    public override string ToString()
    {
      return this.ToString(0);
    }

    /// <summary>
    /// Any format other than 1, 2 or 3 falls back to format 0. TrafoBase uses format 0 for
    /// condition strings and format 1 for the marker file name.
    /// </summary>
    public string ToString(int format)
    {
      switch (format)
      {
        case 1:
          // Ausgabe im Format "99.99 X (1234)"
          return string.Format(CultureInfo.InvariantCulture, "{0}.{1}{2} ({3})", Major, Minor, Pilot, Build);
        case 2:
          // Ausgabe im Format "99.99 X" - ohne Build Number -> passend für "MajorMinor"-Database-Property als Workaround für DEV-Record
          return string.Format(CultureInfo.InvariantCulture, "{0}.{1}{2}", Major, Minor, Pilot);
        case 3:
          // Ausgabe im Format "V.99.99 X Build 1234" -> passend für Versions-Property im TranslationDatabase-Record
          return string.Format(CultureInfo.InvariantCulture, "V.{0}.{1}{2} Build {3}", Major, Minor, Pilot, Build);
        default:
          // Ausgabe im Format "99.99 X 1234"
          return string.Format(CultureInfo.InvariantCulture, "{0}.{1}{2} {3}", Major, Minor, Pilot, Build);
      }
    }

    #endregion Parse, ToString, TryParse
  }
}
