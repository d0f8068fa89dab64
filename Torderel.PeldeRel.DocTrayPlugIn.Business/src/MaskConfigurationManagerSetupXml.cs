/*
 * Defines the XmlSerializer shape of the mask configuration. A root maskConfigurationManager
 * element holds a providers list, and each provider has key and typeKeyRef attributes plus
 * customParameters and providedMaskParts lists. The classes only hold data;
 * MaskConfigurationProviderSetup copies one provider entry into a dictionary and a list for use at
 * run time.
 */
#region Using

using System;
using System.Xml.Serialization;

#endregion

namespace Torderel.PeldeRel.DocTrayPlugIn.Business {
  #region Masken

  /// <summary>
  /// 	Welche Masken-Teile konfigurierbarsind?
  /// </summary>
  [Serializable]
  [XmlSerializerAssembly]
  [XmlRoot("maskConfigurationManager", Namespace = "http://xml.torderel.de/PeldeRel/DocTrayPlugIn/MaskConfiguration/v01")]
  public sealed class MaskConfigurationManagerSetupXml
  {
    /// <summary>
    /// XmlSerializer leaves this null when the providers element is absent, so readers must handle
    /// null as well as an empty array.
    /// </summary>
    private MaskConfigurationProviderSetupXml[] providers;

    /// <summary>Konfigurationen der Masken-Provider</summary>
    [XmlArray("providers")]
    [XmlArrayItem("provider")]
    public MaskConfigurationProviderSetupXml[] Providers {
      get {
        return providers;
      }
      set {
        providers = value;
      }
    }
  }

  /// <summary>
  /// 	Konfiguration eines Masken-Providers
  /// </summary>
  [Serializable]
  public sealed class MaskConfigurationProviderSetupXml
  {
    /// <summary>
    /// Each entry's Key becomes a dictionary key in MaskConfigurationProviderSetup, so the keys
    /// must be non-null and distinct.
    /// </summary>
    private CustomParameterSetupXml[] customParameters;

    /// <summary>
    /// Stays null when providedMaskParts is absent from the XML; MaskConfigurationProviderSetup
    /// checks for that before copying.
    /// </summary>
    private string[] providedMaskParts;

    private string key;

    private string typeKeyRef;

    #region Properties

    /// <summary>
    /// 	Kategorie
    /// </summary>
    [XmlAttribute("key")]
    public string Key {
      get {
        return key;
      }
      set {
        key = value;
      }
    }

    /// <summary>
    /// 	Fundstelle
    /// </summary>
    [XmlAttribute("typeKeyRef")]
    public string TypeKeyRef {
      get {
        return typeKeyRef;
      }
      set {
        typeKeyRef = value;
      }
    }

    /// <summary>
    /// 	Custom-Parameter des Masken-Providers
    /// </summary>
    [XmlArray("customParameters")]
    [XmlArrayItem("customParameter")]
    public CustomParameterSetupXml[] CustomParameters {
      get {
        return customParameters;
      }
      set {
        customParameters = value;
      }
    }

    /// <summary>
    /// 	Masken-Teile die der Masken-Provider bereitstellt
    /// </summary>
    [XmlArray("providedMaskParts")]
    [XmlArrayItem("providedMaskPart")]
    public string[] ProvidedMaskParts {
      get {
        return providedMaskParts;
      }
      set {
        providedMaskParts = value;
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// 	Gibt die Zeichenfolge zurück, die den aktuellen Maskenkonfigurationsprovider für Xml darstellt.
    /// </summary>
    /// <returns>
    /// 	Die Zeichenfolge, die den aktuellen <see cref="MaskConfigurationProviderSetupXml" /> für Xml darstellt.
    /// </returns>
    public override string ToString() {
      // Without a key only the full type name is returned; with key "Standard" the result is the
      // full type name, a comma and "Standard".
      if (string.IsNullOrEmpty(key)) {
        return base.ToString();
      }

      return base.ToString() + "," + key;
    }

    #endregion
  }

  #endregion
}
