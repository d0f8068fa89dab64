/*
 * Defines how each viewer option is parsed from the XML settings file, and reads that file into a
 * dictionary of typed values. Definitions.Init maps each key to an OptionDefinition whose
 * converter turns element text into a value and falls back to a default when the text is missing
 * or invalid; the three optimization presets also carry sub-definitions for their child elements.
 * GetDefaults runs every converter on null to build the starting dictionary. ReadOptions then
 * overwrites the entries for elements present in the file, tracing each value it sets and any
 * expected load or parse failure.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Xml;
using System.Xml.Linq;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;

namespace Torderel.DocumentViewer.Utils.Configuration
{
  internal static class Definitions
  {
    #region Initializing

    /// <summary>
    /// Returns a new table on every call. Each converter accepts null and returns its default, and
    /// numbers outside their range also fall back: JPEG quality must be 10 to 100 (default 90, so
    /// "150" gives 90), the three DPI levels 72 to 300 (defaults 72, 96, 200), picture adjustments
    /// -100 to 100 (default 0) and overlay opacity 0 to 1 (default 0.7).
    /// </summary>
    public static IDictionary<ConfigurationOptionKeys, OptionDefinition> Init()
    {
      // Enum options compare the exact text and take the other member for anything else, so
      // Conversion_Format "PNG" gives Tiff; only Email_Send_Method ignores case. The preset
      // converters ignore their input and return a fixed read-only list: Light turns on the
      // overlay at 0.7 and sharpening, Strong adds brightness 20, and No_Optimization gives an
      // empty list. ReadOptions replaces this list with the parsed children whenever the element
      // exists.
      return new Dictionary<ConfigurationOptionKeys, OptionDefinition>
      {
        {ConfigurationOptionKeys.Email_Send_Method, new OptionDefinition((s) => s != null && s.ToLowerInvariant() == "mapi"
                                                                                  ? EmailSendMethod.Mapi
                                                                                  : EmailSendMethod.Eml)},
        {ConfigurationOptionKeys.Conversion_Format_Jpeg_Quality, new OptionDefinition(s => AsInt(s, 90, i => i <= 100 && i >= 10))},
        {ConfigurationOptionKeys.Conversion_Format, new OptionDefinition(s => s == "png" ? FileType.Png : FileType.Tiff)},
        {ConfigurationOptionKeys.Pdf_Conversion_Format, new OptionDefinition(s => s == "xps" ? FileType.Xps : FileType.Tiff)},
        {ConfigurationOptionKeys.Tiff_Conversion_Method, new OptionDefinition(s => s == "native" ? TiffConversionMethod.Native : TiffConversionMethod.GdPicture)},
        {ConfigurationOptionKeys.Dpi_Aufloesungsstufe_Grob, new OptionDefinition(s => AsInt(s, 72, i => i <= 300 && i >= 72))},
        {ConfigurationOptionKeys.Dpi_Aufloesungsstufe_Mittel, new OptionDefinition(s => AsInt(s, 96, i => i <= 300 && i >= 72))},
        {ConfigurationOptionKeys.Dpi_Aufloesungsstufe_Fein, new OptionDefinition(s => AsInt(s, 200, i => i <= 300 && i >= 72))},

        {ConfigurationOptionKeys.Strong_Optimization, new OptionDefinition(new Dictionary<ConfigurationSubOptionKeys, OptionDefinition>
          {
            {ConfigurationSubOptionKeys.GdPicture_Brightness, new OptionDefinition(s => AsInt(s, 0, i => i <= 100 && i >= -100))},
            {ConfigurationSubOptionKeys.GdPicture_Contrast, new OptionDefinition(s => AsInt(s, 0, i => i <= 100 && i >= -100))},
            {ConfigurationSubOptionKeys.GdPicture_Saturation, new OptionDefinition(s => AsInt(s, 0, i => i <= 100 && i >= -100))},
            {ConfigurationSubOptionKeys.GdPicture_Gamma_Correction, new OptionDefinition(s => AsInt(s, 0, i => i <= 100 && i >= -100))},
            {ConfigurationSubOptionKeys.GdPicture_Sharpen_Filter, new OptionDefinition(s => AsBool(s, false))},
            {ConfigurationSubOptionKeys.GdPicture_Sharpen_More_Filter, new OptionDefinition(s => AsBool(s, false))},
            {ConfigurationSubOptionKeys.GdPicture_Contour_Filter, new OptionDefinition(s => AsBool(s, false))},
            {ConfigurationSubOptionKeys.GdPicture_Connected_Contour_Filter, new OptionDefinition(s => AsBool(s, false))},
            {ConfigurationSubOptionKeys.GdPicture_Edge_Enhance_Filter, new OptionDefinition(s => AsBool(s, false))},
            {ConfigurationSubOptionKeys.Second_Image_Overlay_With_Opacity, new OptionDefinition(s => AsBool(s, false))},
            {ConfigurationSubOptionKeys.Second_Image_Overlay_Opacity, new OptionDefinition(s => AsDouble(s, 0.7, d => d <= 1 && d >= 0))}
          }, s => new List<KeyValuePair<ConfigurationSubOptionKeys, object>>
          {
            new KeyValuePair<ConfigurationSubOptionKeys, object>(ConfigurationSubOptionKeys.Second_Image_Overlay_With_Opacity, true),
            new KeyValuePair<ConfigurationSubOptionKeys, object>(ConfigurationSubOptionKeys.Second_Image_Overlay_Opacity, 0.7),
            new KeyValuePair<ConfigurationSubOptionKeys, object>(ConfigurationSubOptionKeys.GdPicture_Sharpen_Filter, true),
            new KeyValuePair<ConfigurationSubOptionKeys, object>(ConfigurationSubOptionKeys.GdPicture_Brightness, 20)
          }.AsReadOnly())},
        {ConfigurationOptionKeys.Light_Optimization, new OptionDefinition(new Dictionary<ConfigurationSubOptionKeys, OptionDefinition>
          {
            {ConfigurationSubOptionKeys.GdPicture_Brightness, new OptionDefinition(s => AsInt(s, 0, i => i <= 100 && i >= -100))},
            {ConfigurationSubOptionKeys.GdPicture_Contrast, new OptionDefinition(s => AsInt(s, 0, i => i <= 100 && i >= -100))},
            {ConfigurationSubOptionKeys.GdPicture_Saturation, new OptionDefinition(s => AsInt(s, 0, i => i <= 100 && i >= -100))},
            {ConfigurationSubOptionKeys.GdPicture_Gamma_Correction, new OptionDefinition(s => AsInt(s, 0, i => i <= 100 && i >= -100))},
            {ConfigurationSubOptionKeys.GdPicture_Sharpen_Filter, new OptionDefinition(s => AsBool(s, false))},
            {ConfigurationSubOptionKeys.GdPicture_Sharpen_More_Filter, new OptionDefinition(s => AsBool(s, false))},
            {ConfigurationSubOptionKeys.GdPicture_Contour_Filter, new OptionDefinition(s => AsBool(s, false))},
            {ConfigurationSubOptionKeys.GdPicture_Connected_Contour_Filter, new OptionDefinition(s => AsBool(s, false))},
            {ConfigurationSubOptionKeys.GdPicture_Edge_Enhance_Filter, new OptionDefinition(s => AsBool(s, false))},
            {ConfigurationSubOptionKeys.Second_Image_Overlay_With_Opacity, new OptionDefinition(s => AsBool(s, false))},
            {ConfigurationSubOptionKeys.Second_Image_Overlay_Opacity, new OptionDefinition(s => AsDouble(s, 0.7, d => d <= 1 && d >= 0))}
          }, s => new List<KeyValuePair<ConfigurationSubOptionKeys, object>>
          {
            new KeyValuePair<ConfigurationSubOptionKeys, object>(ConfigurationSubOptionKeys.Second_Image_Overlay_With_Opacity, true),
            new KeyValuePair<ConfigurationSubOptionKeys, object>(ConfigurationSubOptionKeys.Second_Image_Overlay_Opacity, 0.7),
            new KeyValuePair<ConfigurationSubOptionKeys, object>(ConfigurationSubOptionKeys.GdPicture_Sharpen_Filter, true)
          }.AsReadOnly())},
        {ConfigurationOptionKeys.No_Optimization, new OptionDefinition(new Dictionary<ConfigurationSubOptionKeys, OptionDefinition>
          {
            {ConfigurationSubOptionKeys.GdPicture_Brightness, new OptionDefinition(s => AsInt(s, 0, i => i <= 100 && i >= -100))},
            {ConfigurationSubOptionKeys.GdPicture_Contrast, new OptionDefinition(s => AsInt(s, 0, i => i <= 100 && i >= -100))},
            {ConfigurationSubOptionKeys.GdPicture_Saturation, new OptionDefinition(s => AsInt(s, 0, i => i <= 100 && i >= -100))},
            {ConfigurationSubOptionKeys.GdPicture_Gamma_Correction, new OptionDefinition(s => AsInt(s, 0, i => i <= 100 && i >= -100))},
            {ConfigurationSubOptionKeys.GdPicture_Sharpen_Filter, new OptionDefinition(s => AsBool(s, false))},
            {ConfigurationSubOptionKeys.GdPicture_Sharpen_More_Filter, new OptionDefinition(s => AsBool(s, false))},
            {ConfigurationSubOptionKeys.GdPicture_Contour_Filter, new OptionDefinition(s => AsBool(s, false))},
            {ConfigurationSubOptionKeys.GdPicture_Connected_Contour_Filter, new OptionDefinition(s => AsBool(s, false))},
            {ConfigurationSubOptionKeys.GdPicture_Edge_Enhance_Filter, new OptionDefinition(s => AsBool(s, false))},
            {ConfigurationSubOptionKeys.Second_Image_Overlay_With_Opacity, new OptionDefinition(s => AsBool(s, false))},
            {ConfigurationSubOptionKeys.Second_Image_Overlay_Opacity, new OptionDefinition(s => AsDouble(s, 0.7, d => d <= 1 && d >= 0))}
          }, s => new List<KeyValuePair<ConfigurationSubOptionKeys, object>>
          {
          }.AsReadOnly())},
      };
    }

    #endregion

	  /// <summary>
	  /// Unparsable or out-of-range text yields defaultValue. int.TryParse uses the default integer
	  /// style, which allows surrounding whitespace, so " 95 " for JPEG quality gives 95, while
	  /// "95.0" fails to parse and gives 90.
	  /// </summary>
	  private static int AsInt(string s, int defaultValue, Func<int, bool> condition = null)
		{
			if (!int.TryParse(s, out var i))
			{
				return defaultValue;
			}
			
			return condition != null && condition(i) ? i : defaultValue;
		}

		/// <summary>
		/// double.TryParse reads with the invariant culture after a comma is turned into a dot, so
		/// "0,5" and "0.5" both give 0.5 on every machine. A parsed value that fails the condition,
		/// such as 1.5 for opacity, gives defaultValue.
		/// </summary>
		private static double AsDouble(string s, double defaultValue, Func<double, bool> condition = null)
		{
			if (!double.TryParse(s?.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var i))
			{
				return defaultValue;
			}
			
			return condition != null && condition(i) ? i : defaultValue;
		}

		/// <summary>
		/// bool.TryParse accepts "true" or "false" in any case, with surrounding whitespace.
		/// Anything else, including "1" or "yes", gives defaultValue.
		/// </summary>
		private static bool AsBool(string s, bool defaultValue)
		{
			if (!bool.TryParse(s, out var b))
			{
				return defaultValue;
			}
			
			return b;
		}
	}

  internal static class OptionDefinitionsExtensions
  {
    #region Read

    /// <summary>
    /// Writes into defaultValues itself and returns that same dictionary, so the caller's
    /// dictionary changes in place. For each key it looks for a direct child of the loaded root
    /// named exactly as the key's enum name. A missing element leaves the default, and when an
    /// element is repeated only the first one is read.
    /// </summary>
    public static IDictionary<ConfigurationOptionKeys, object> ReadOptions(
      this IDictionary<ConfigurationOptionKeys, object> defaultValues,
      IEnumerable<KeyValuePair<ConfigurationOptionKeys, OptionDefinition>> optionDefinitions,
      Func<XContainer> xContainerFactory)
    {
      using (var ts = new DispatchedTraceScope(OpCodes.OptionDefinitionsExtensionsModule.ReadOptions,
                                               $"defaultValues: {defaultValues} " +
                                               $"optionDefinitions: {optionDefinitions} " +
                                               $"xContainerFactory: {xContainerFactory}"))
      {
        var options = defaultValues;

        try
        {
          // Loading runs inside the try, so an unreadable or malformed file is caught below and
          // every option keeps its default.
          var configFile = xContainerFactory();

          foreach (var pair in optionDefinitions)
          {
            var optionKey = pair.Key;
            var optionDefinition = pair.Value;

            var optionXml = configFile.Element(optionKey.ToString());

            if (optionXml != null)
            {
              // A plain option gets its converted text here; for a preset this stores the fixed
              // preset list, which the next step replaces.
              options.SetValue(optionKey, optionDefinition.CreateValue(optionXml.Value));

              if (optionDefinition.SubDefinitions != null)
              {
                // The element's children replace the preset entirely. For example, a
                // Strong_Optimization element containing only GdPicture_Contrast 15 yields just
                // [GdPicture_Contrast: 15], without the preset's brightness 20, and an empty
                // element yields an empty list. The read-only result is statically an IEnumerable
                // of pairs, so the list-tracing SetValue overload is chosen.
                options.SetValue(optionKey, optionXml.GetSubOptionValues(optionDefinition.SubDefinitions).AsReadOnly());
              }
            }
          }
        }
        catch (Exception ex)
        {
          // Only these exception types are traced and swallowed; any other type propagates.
          // Options read before the failure keep their read values, and the rest keep their
          // defaults.
          if (!(ex is XmlException) && !(ex is IOException) && !(ex is UnauthorizedAccessException) && !(ex is SecurityException) && !(ex is FormatException) && !(ex is ArgumentNullException))
          {
            throw;
          }
          ts.TraceError(ex);
        }

        return options;
      }
    }

    /// <param name="options">Is modified when <paramref name="key"/> matches</param>
    /// <param name="key">Is used as key for <paramref name="options"/></param>
    /// <param name="value">Is not intended to be <see cref="IEnumerable{T}"/>.</param>
    private static void SetValue(this IDictionary<ConfigurationOptionKeys, object> options, ConfigurationOptionKeys key, object value)
    {
      // The indexer adds the key if it is absent and overwrites it otherwise.
      options[key] = value;

      using (var ts = new DispatchedTraceScope(OpCodes.OptionDefinitionsExtensionsModule.SetValue, $"options: {options} key: {key} value: {value}"))
      {
        ts.TraceInfo($"Config option {key} set to {options[key]}");
      }
    }

    /// <param name="options">Is modified when <paramref name="key"/> matches</param>
    /// <param name="key">Is used as key for <paramref name="options"/></param>
    /// <param name="value">Is intended to be <see cref="IEnumerable{T}"/>.</param>
    private static void SetValue(this IDictionary<ConfigurationOptionKeys, object> options, ConfigurationOptionKeys key, IEnumerable<KeyValuePair<ConfigurationSubOptionKeys, object>> value)
    {
      // The compiler chooses this overload over the object one whenever the argument's static type
      // is an IEnumerable of sub-option pairs.
      options[key] = value;

      using (var ts = new DispatchedTraceScope(OpCodes.OptionDefinitionsExtensionsModule.SetValue, $"options: {options} key: {key} value: {value}"))
      {
        // Writes one trace line that joins all pairs, e.g. "Config option
        // Light_Optimization:GdPicture_Sharpen_Filter set to True; ...", and an empty list gives
        // an empty line.
        ts.TraceInfo(string.Join("; ", value.Select(pair => $"Config option {key}:{pair.Key} set to {pair.Value}")));
      }
    }

    /// <summary>
    /// Walks the direct children in document order. It keeps a child only if its name parses
    /// case-sensitively as a ConfigurationSubOptionKeys member that subDefinitions also holds, and
    /// ignores any other child. A repeated child yields repeated pairs, and all of them are kept.
    /// </summary>
    private static List<KeyValuePair<ConfigurationSubOptionKeys, object>> GetSubOptionValues(this XContainer element, IDictionary<ConfigurationSubOptionKeys, OptionDefinition> subDefinitions)
    {
      var subValues = new List<KeyValuePair<ConfigurationSubOptionKeys, object>>();

      foreach (var subOptionElement in element.Elements())
      {
        OptionDefinition subDefinition;
        ConfigurationSubOptionKeys key;
        if (Enum.TryParse(subOptionElement.Name.LocalName, false, out key) && subDefinitions.TryGetValue(key, out subDefinition))
        {
          subValues.Add(new KeyValuePair<ConfigurationSubOptionKeys, object>(key, subDefinition.CreateValue(subOptionElement.Value)));
        }
      }

      return subValues;
    }

    #endregion

    #region defaults

    /// <summary>
    /// Gets the defaults.
    /// </summary>
    /// <param name="optionDefinitions">The optional definitions.</param>
    /// <returns></returns>
    public static IDictionary<ConfigurationOptionKeys, object> GetDefaults(this IEnumerable<KeyValuePair<ConfigurationOptionKeys, OptionDefinition>> optionDefinitions)
    {
      // Calls each converter with null, so every option gets its fallback value. A new dictionary
      // is returned on each call, so ReadOptions can modify it without affecting later defaults.
      return optionDefinitions.ToDictionary(pair => pair.Key, pair => pair.Value.CreateValue());
    }

    #endregion
  }
}
