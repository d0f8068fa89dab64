namespace PeldeRel.Pea.Client.DocTray.Base.Interface.BusinessObject
{
  /// <summary>
  /// Konfiguration für die PEA Initialisierung
  /// </summary>
  public class PeaInitConfiguration
  {
    /// <summary>
    /// Indicator, PEA direkt starten oder nicht
    /// </summary>
    public bool StartPeaAutomatically { get; set; }

    /// <summary>
    /// Indicator, ob ein PEA-Lizenzcheck ausgeführt werden soll
    /// </summary>
    public bool DoLicenseCheck { get; set; } = true;
  }
}
