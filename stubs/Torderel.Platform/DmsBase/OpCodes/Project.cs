// Stand-in for the DMS base's real-time tracing projects (component part of an OPCode).
namespace Torderel.DmsBase.OpCodes
{
    public enum Project
    {
        None = 0,
        DmsComponent = 1,
    }
}
