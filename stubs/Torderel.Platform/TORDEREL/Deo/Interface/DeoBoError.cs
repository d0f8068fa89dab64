// Stand-in for the DEO business-object layer's result codes of reads.
namespace TORDEREL.Deo.Interface
{
    public enum DeoBoError
    {
        Okay = 0,
        EndOfData = 1,
        NotExecuted = 2,
        UnknownField = 3,
    }
}
