/*
 * None, a link or a button as the form of an open-program action.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public enum OpenProgramActionType
    {
        None,
        Link,
        Button
    }
}
