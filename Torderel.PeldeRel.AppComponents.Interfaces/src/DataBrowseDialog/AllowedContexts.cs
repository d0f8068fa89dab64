namespace Torderel.PeldeRel.AppComponents.Interfaces.DataBrowseDialog
{
    /// <summary>
    /// Records existing value list from HKOM RA-Desktop-Client (JEBROWSE.PRG)
    /// </summary>
    public enum AllowedContexts
    {
        // Vorgang mit Datenauswahlmaske
        Client,
        // Auftrag, Vorgangsmerkmal 'ORDER' (hkom)
        Order,
        // Akte, Vorgangsmerkmal 'CASEFILE' (hkom)
        Casefile,
        // Kreditor, Vorgangsmerkmal 'DEBCRED' (hkom)
        DebCred,
        // Konto, Vorgangsmerkmal 'COMPANYNOMINALACCOUNT' (hkom)
        CompanyNominalAccount,
        // Kostenstelle, Vorgangsmerkmal 'COMPANYCOSTCENTRE' (hkom)
        CompanyCostUnit,
        // Kostentraeger, Vorgangsmerkmal 'COMPANYCOSTUNIT' (hkom)
        CompanyCostCentre,
        // Ansprech. Mit., Vorgangsmerkmal 'EMPLOYEE' (hkom)
        Employee,
        // Person, Vorgangsmerkmal 'PERSON' (hkom)
        Person,
        // Dokument, Vorgangsmerkmal 'SEMINAR' (hkom)
        Seminar,
        // Aktenzeichen manuell, Vorgangsmerkmal 'FILENUMBER' (hkom)  
        FileNumber,
        // Termin, Vorgangsmerkmal 'EVENT' (hkom)
        Event,
        Responsibility,
        FileCase = Casefile,
        DataContext,
        KeyContext,
        Nummernkreise,
        AcDq,
        SeminarSearch
    }
}
