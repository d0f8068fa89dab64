// Stand-in for the Sdd business core's choice of how edits are taken over.
namespace Torderel.Sdd.BusinessCore.Interfaces.DataObjects
{
    public enum AcceptChanges
    {
        Automatic,
        Reject,
    }
}
