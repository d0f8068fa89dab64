namespace PeldeRel.Pea.Client.Base.InternalInterface.Globals
{
    /// <summary>
    /// Kontext spzifische Dokumentzuordnung Profile
    /// </summary>
    public static class AssignmentProfiles
    {
        /// <summary>
        /// Standard
        /// </summary>
        public const int Default = 0;

        /// <summary>
        /// Benutzer definiert
        /// </summary>
        public const int User = 1;
    }
}
