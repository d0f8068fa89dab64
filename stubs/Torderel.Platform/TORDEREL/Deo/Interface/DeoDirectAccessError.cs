// Stand-in for the DEO data-access layer's result codes of direct statements.
namespace TORDEREL.Deo.Interface
{
    public enum DeoDirectAccessError
    {
        Okay = 0,
        NoDatabase = 1,
        NoStatement = 2,
        ExecuteFailed = 3,
    }
}
