// Stand-in for the vendor framework's answer of a rights check.
namespace Torderel.Framework.Security
{
    public enum AuthorizationState
    {
        Denied,
        Allowed,
    }
}
