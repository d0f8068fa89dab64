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
        AutomationDefined = 2,

        /// <summary>
        /// Standard-Sachgebiet (the client base's subject mapping, 053)
        /// </summary>
        Std = 3,

        /// <summary>
        /// Automatically selected: the client base's name (053) for AutomationDefined
        /// </summary>
        SelectedStd = AutomationDefined,

        // The name the subject mapping view (053) gives a user's choice.
        Manual = UserDefined
    }

}
