namespace PeldeRel.Pea.Client.Base.InternalInterface.Business
{
    /// <summary>
    /// Manager für NutzerKonfigurierung
    /// </summary>
    public interface INukoManager
    {
        /// <summary>
        /// Prüft, ob der Benutzer zugelassen ist.
        /// </summary>
        /// <returns>Zugelassen?</returns>
        bool IsUserAllowed();
    }
}
