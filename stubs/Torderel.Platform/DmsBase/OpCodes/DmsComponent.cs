// Stand-in for the DMS base's real-time tracing numbers: the DMS domain that DMS components pass first in an OPCode.
namespace Torderel.DmsBase.OpCodes
{
    public enum DmsComponent
    {
        DMS = 10,
    }
}
