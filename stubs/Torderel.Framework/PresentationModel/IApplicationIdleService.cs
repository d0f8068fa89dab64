// Stand-in for the vendor framework's application idle service: while Enabled, the shell runs its idle-time work
// (nothing here has any); callers pause it around long steps by setting Enabled.
namespace Torderel.Framework.PresentationModel
{
    public interface IApplicationIdleService
    {
        bool Enabled { get; set; }
    }
}
