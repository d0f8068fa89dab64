/*
 * Keys that name actions an action handler can be asked to execute.
 */
namespace PeldeRel.Migration.Wizard.Base.Interface;
  public static class ActionKeys
  {
    public const string OpenLexInform = "OpenLexInform";
    public const string OpenWebsite = "OpenWebsite";
  }
