// Stand-in for the new DMS's rights functions (user and rights management): the numbers of the functions a user may be
// allowed; callers name them by number.
namespace PeldeRel.Base.Interface.Business.Access
{
    public enum EnumNukoFunction
    {
        None = 0,
    }
}
