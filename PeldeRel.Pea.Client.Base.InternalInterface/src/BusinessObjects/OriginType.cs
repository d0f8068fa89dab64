namespace PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects
{
    /// <summary>
    /// Where a row of the assignment mapping (table AUFTRAG) comes from: shipped with the database, or set by the user.
    /// </summary>
    public enum OriginType : short
    {
        Default = 0,
        User = 1
    }
}
