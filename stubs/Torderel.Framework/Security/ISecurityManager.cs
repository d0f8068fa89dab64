// Stand-in for the vendor framework's security manager service (the user security, "Nuko"): whether it is active.
namespace Torderel.Framework.Security
{
    public interface ISecurityManager
    {
        bool IsActive { get; }
    }
}
