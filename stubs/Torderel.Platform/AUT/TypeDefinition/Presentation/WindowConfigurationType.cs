// Stand-in for the task product's (AUT) kinds of windows.
namespace Torderel.AUT.TypeDefinition.Presentation
{
    public enum WindowConfigurationType
    {
        Create,
        Edit,
        View,
    }
}
