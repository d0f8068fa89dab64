namespace PeldeRel.Pea.Client.DocTray.Base.Interface
{
  /// <summary>
  /// Namen der verwendeten Events im EventBroker
  /// </summary>
  public static class EventTopics
  {
    #region Topic-Konstanten

    // WICHTIG: Topic-Namen müssen im gesamte System eindeutig sein!
    // Daher werden sie innerhalb der Interfaces definiert, die gegen alle Anwendungen publiziert wurden.

    public const string ShowMessage = "topics://PeldeRel.Pea.Client.Base.Workflow.ShowMessage";

    #endregion
  }
}
