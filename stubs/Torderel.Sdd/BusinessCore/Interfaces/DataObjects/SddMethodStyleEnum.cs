// Stand-in for the Sdd business core's method styles of generated collection classes.
namespace Torderel.Sdd.BusinessCore.Interfaces.DataObjects
{
    public enum SddMethodStyleEnum
    {
        Default,
        Unique,
        PrimaryKey,
        Persistent,
        List,
        Standard,
        GetElement,
    }
}
