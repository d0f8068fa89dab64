// Stand-in for the task product's (AUT) permissions: whether the user may do an action.
namespace Torderel.AUT.TypeDefinition.Security
{
    public interface ISecureActionProvider
    {
        bool IsActionAllowed(SecureActionName action);
    }
}
