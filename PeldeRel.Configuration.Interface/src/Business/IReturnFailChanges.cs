namespace PeldeRel.Configuration.Interface.Business
{
    /// <summary>Why a document's change (status, filing) could not be made: the document number, the kind of failure
    /// and its detail (the locking user or the ACL).</summary>
    public interface IReturnFailChanges
    {
        string DokuNr { get; set; }

        ErrorType Error { get; set; }

        string Info { get; set; }
    }
}
