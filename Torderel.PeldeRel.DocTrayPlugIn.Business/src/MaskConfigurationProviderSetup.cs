/*
 * Turns one deserialized provider entry into a run-time setup. The constructor hands the XML
 * object to LoadSetup, which copies key and typeKeyRef, stores the given context as
 * TokenProviderContext, and fills a dictionary of custom parameters and a list of provided mask
 * parts. Both collections are created once and exposed live through their properties, so callers
 * can change them afterwards.
 */
#region Using

using System.Collections.Generic;

using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.Utility;

#endregion

namespace Torderel.PeldeRel.DocTrayPlugIn.Business {
  /// <summary>
  /// 	Welche Masken-Teile konfigurierbarsind?
  /// </summary>
  [ConfigurationSerializable(typeof(MaskConfigurationProviderSetupXml))]
  public sealed class MaskConfigurationProviderSetup
  {
    private readonly IDictionary<string, object> customParameters = new Dictionary<string, object>();

    private readonly List<string> providedMaskParts = new List<string>();

    private string key;

    private object tokenProviderContext;

    private string typeKeyRef;

    /// <summary>
    /// 	Initializes a new instance of the <see cref="MaskConfigurationProviderSetup" /> class.
    /// </summary>
    public MaskConfigurationProviderSetup(object data, ITokenReplacer tokenReplacer, object tokenProviderContext) {
      // data must be a MaskConfigurationProviderSetupXml; null or any other type becomes null
      // through the as cast, and LoadSetup then throws on its first read of setupXml.
      LoadSetup(data as MaskConfigurationProviderSetupXml, tokenProviderContext);
    }

    #region Properties

    /// <summary>
    /// 	Kategorie
    /// </summary>
    public string Key {
      get {
        return key;
      }
      set {
        key = value;
      }
    }

    /// <summary>
    /// 	Kontext des Token-Providers
    /// </summary>
    public object TokenProviderContext {
      get {
        return tokenProviderContext;
      }
      set {
        tokenProviderContext = value;
      }
    }

    /// <summary>
    /// 	Fundstelle
    /// </summary>
    public string TypeKeyRef {
      get {
        return typeKeyRef;
      }
      set {
        typeKeyRef = value;
      }
    }

    /// <summary>
    /// 	Masken-Teile die der Masken-Provider bereitstellt
    /// </summary>
    public IList<string> ProvidedMaskParts {
      get {
        return providedMaskParts;
      }
    }

    /// <summary>
    /// 	Custom-Parameter des Masken-Providers
    /// </summary>
    public IDictionary<string, object> CustomParameters {
      get {
        return customParameters;
      }
    }

    #endregion

    #region Methods

    private void LoadSetup(MaskConfigurationProviderSetupXml setupXml, object configurationContext) {
      key = setupXml.Key;
      typeKeyRef = setupXml.TypeKeyRef;
      tokenProviderContext = configurationContext;
      // Clearing first means the collections hold only the entries of this XML object, even if
      // LoadSetup runs on an instance that is already filled.
      customParameters.Clear();
      providedMaskParts.Clear();

      if (setupXml.CustomParameters != null) {
        foreach (var ins in setupXml.CustomParameters) {
          // Dictionary.Add throws on a null or repeated key, so two custom parameters with the
          // same key make construction fail instead of one overwriting the other.
          customParameters.Add(ins.Key, ins.Value);
        }
      }

      if (setupXml.ProvidedMaskParts != null) {
        foreach (var part in setupXml.ProvidedMaskParts) {
          // The order from the XML is kept, and so are duplicates.
          providedMaskParts.Add(part);
        }
      }
    }

    /// <summary>
    /// 	Gibt die Zeichenfolge zurück, die den aktuellen Maskenkonfigurationsprovider darstellt.
    /// </summary>
    /// <returns>
    /// 	Die Zeichenfolge, die den aktuellen <see cref="MaskConfigurationProviderSetup" /> darstellt.
    /// </returns>
    public override string ToString() {
      if (string.IsNullOrEmpty(key)) {
        return base.ToString();
      }

      return base.ToString() + "," + key;
    }

    #endregion
  }
}
