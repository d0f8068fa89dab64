namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    /// <summary>
    /// Combines all possible ways to format employees or partners names
    /// </summary>
    public enum FormatTypeResponsibleEmployeeOrPartner
    {
        /// <summary>
        /// Format firstname and lastname
        /// </summary>
        FirstNameLastName,
        /// <summary>
        /// Format lastname and firstname
        /// </summary>
        LastNameFirstName,
        LastnameFirstName = LastNameFirstName,
        Vorname_Nachname = FirstNameLastName,
        Nachname_Komma_Vorname = LastNameFirstName,
        /// <summary>
        /// No names are formatted (readers that read no employee or partner names)
        /// </summary>
        None = -1
    }
}
