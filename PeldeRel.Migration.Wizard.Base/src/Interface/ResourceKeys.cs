/*
 * Resource names for the wizard's images and the waiting view's text, grouped by use.
 */
namespace PeldeRel.Migration.Wizard.Base.Interface;
  public static class ResourceKeys
  {
    public static class Images
    {
      public const string ProgressTimer32X32Image = "Uhr_32x32";
      public const string LexInform = "FI_Datei_LEXinform_ImageIcon";
      public const string Internet = "FI_Internet_ImageIcon";
    }

    public static class WaitingView
    {
      public const string WaitingText = "WaitingViewWaitingText";
    }
  }
