namespace PeldeRel.Configuration.Interface.Business
{
    /// <summary>The kinds of failure of a document change.</summary>
    public enum ErrorType
    {
        None = 0,
        ACLLocked,
        LockedUser,
        CheckedByUser,
        AbortByUser,
        DOKUMENTSTATUS_LOESCHANFORDERUNG_ABBRUCH,
    }
}
