/*
 * String keys for list micropart action context and its level; each value equals its name.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
  public static class ActionContextKeys
  {
    public const string ListMicropartActionContextLevel = "ListMicropartActionContextLevel";

    public const string ListMicropartActionContext = "ListMicropartActionContext";
  }
}
