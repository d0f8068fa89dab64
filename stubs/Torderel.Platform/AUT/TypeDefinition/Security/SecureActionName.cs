// Stand-in for the task product's (AUT) actions under permission.
namespace Torderel.AUT.TypeDefinition.Security
{
    public enum SecureActionName
    {
        NewTask,
        NewAppointment,
    }
}
