/*
 * Pairs a converter, which turns option text into a typed value, with optional sub-definitions. A
 * non-null SubDefinitions marks an option whose XML element holds child settings, which
 * ReadOptions parses through those sub-definitions.
 */
using System;
using System.Collections.Generic;

namespace Torderel.DocumentViewer.Utils.Configuration
{
  /// <summary>
  /// This is a definition of an option in a configuration file.
  /// </summary>
  internal sealed class OptionDefinition
  {
    #region properties and ctors

	  private readonly Func<string, object> _converter;

		public IDictionary<ConfigurationSubOptionKeys, OptionDefinition> SubDefinitions { get; private set; }

		public OptionDefinition(Func<string, object> converter)
    {
      SubDefinitions = null;
      this._converter = converter;
    }

    public OptionDefinition(IDictionary<ConfigurationSubOptionKeys, OptionDefinition> subDefinitions, Func<string, object> converter)
    {
      SubDefinitions = subDefinitions;
      this._converter = converter;
    }

    #endregion

    #region methods

    /// <summary>
    /// Converts the specified <paramref name="s"/> using <see cref="_converter" />.
    /// </summary>
    /// <param name="s">The string that holds the value for the option.</param>
    /// <returns>The converted option value.</returns>
		public object CreateValue(string s = null)
    {
      // Without an argument, s is null; this is how GetDefaults gets each option's fallback, so
      // every converter must handle null.
      return _converter(s);
    }

    #endregion
  }
}
