/*
 * Holds the viewer's current options in a static dictionary that starts at defaults and is
 * replaced as a whole by Read. GetOptionValue and Read share one lock, so a reader sees either the
 * old dictionary or the new one.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;

namespace Torderel.DocumentViewer.Utils.Configuration
{
  public static class ConfigurationFile
  {
    #region fields

    /// <summary>
    /// The default name of the configuration file.
    /// </summary>
    private const string WpfDocumentViewerConfig = "WpfDocumentViewer.config";

	  private static readonly IDictionary<ConfigurationOptionKeys, OptionDefinition> OptionDefinitions;

    private static IDictionary<ConfigurationOptionKeys, object> _option;

    private static readonly object Lock = new object();

    #endregion

    #region initialize

    static ConfigurationFile()
    {
      OptionDefinitions = Definitions.Init();

      _option = OptionDefinitions.GetDefaults();

      using (var ts = new DispatchedTraceScope(OpCodes.ConfigurationFileModule.ConfigurationFile, string.Empty))
      {
        ts.TraceInfo($"Config options set to default values");
      }
    }

    #endregion

    #region public methods

    /// <summary>
    /// Gets an option value for a given id.
    /// </summary>
    /// <typeparam name="T">The type to return.</typeparam>
    /// <param name="optionKey">The option key.</param>
    /// <returns>Type specific option value.</returns>
    public static T GetOptionValue<T>(ConfigurationOptionKeys optionKey)
    {
      lock (Lock)
      {
        // T must match the converter's result type exactly. JPEG quality is a boxed int, so asking
        // for long throws InvalidCastException, and preset keys hold a read-only collection of
        // key-value pairs.
        return (T)_option[optionKey];
      }
    }

    public static void Read(string pathToConfigFile = WpfDocumentViewerConfig)
    {
      lock (Lock)
      {
        // Read starts from fresh defaults on every call, so an option removed from the file
        // reverts instead of keeping its earlier value. If the file does not exist, all options
        // are defaults; a relative path is checked against the current directory.
        var options = OptionDefinitions.GetDefaults();

        if (File.Exists(pathToConfigFile))
        {
          _option = options.ReadOptions(OptionDefinitions, () => XElement.Load(pathToConfigFile));
        }
        else
        {
          _option = options;
        }
      }
    }

    #endregion
  }
}
