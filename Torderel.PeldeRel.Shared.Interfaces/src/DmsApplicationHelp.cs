namespace Torderel.PeldeRel.Shared.Interfaces
{
    /// <summary>The DMS application part whose help is asked for.</summary>
    public enum DmsApplicationHelp
    {
        MainView,
    }
}
