namespace PeldeRel.Pea.Client.Base.InternalInterface.Globals
{
    /// <summary>
    /// Keys für <see cref="IAction"/> Objekte
    /// </summary>
    public static class Actions
    {
        /// <summary>
        /// <see cref="IAction"/> für das Analysieren eines Dokuments
        /// </summary>
        public const string AnalyseDocument = "PeldeRel.Pea.Client.Base.Actions.AnalyseDocument";

        /// <summary>
        /// <see cref="IAction"/> für das (De-)Aktivieren der PEA
        /// </summary>
        public const string ActivatePea = "PeldeRel.Pea.Client.Base.Actions.ActivatePea";
    }
}
