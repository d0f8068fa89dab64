/*
 * Picks none, link or button; None, being zero, is the default.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
  public enum OpenProgramActionType
  {
    None,
    Link,
    Button
  }
}
