namespace PeldeRel.Configuration.Interface.Business
{
    /// <summary>A failed document change; an empty one (no document number) means none failed.</summary>
    public class ReturnFailChanges : IReturnFailChanges
    {
        public string DokuNr { get; set; }

        public ErrorType Error { get; set; }

        public string Info { get; set; }
    }
}
