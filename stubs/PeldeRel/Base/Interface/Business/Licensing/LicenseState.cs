// Stand-in for the new DMS: the answer of a licence check (whether the licence was granted, and why not).
namespace PeldeRel.Base.Interface.Business.Licensing
{
    public class LicenseState
    {
        public LicenseState(bool success, string message)
        {
            this.Success = success;
            this.Message = message;
        }

        public bool Success { get; }

        public string Message { get; }
    }
}
