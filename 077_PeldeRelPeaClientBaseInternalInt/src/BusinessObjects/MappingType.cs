namespace PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects
{
    /// <summary>
    /// Vergabetyp
    /// </summary>
    public enum MappingType
    {
        /// <summary>
        /// Kein Typ
        /// </summary>
        None = 0,

        /// <summary>
        /// Benutzerspezifisch
        /// </summary>
        UserDefined = 1,
        
        /// <summary>
        /// Automatisch generiert
        /// </summary>
        AutomationDefined = 2
    }

}
