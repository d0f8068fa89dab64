// Stand-in for the task product's (AUT) context of a time object: a task, an appointment, ...
namespace Torderel.AUT.TypeDefinition
{
    public enum Context
    {
        Task,
        Appointment,
    }
}
