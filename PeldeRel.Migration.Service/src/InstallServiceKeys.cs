/*
 * Constants for installing the two Windows services: a description and service name for each, the
 * start types, and the built-in accounts they can run under.
 */
namespace PeldeRel.Migration.Service
{
  public static class InstallServiceKeys
  {
    // HINT: values are case sensitive
    public static class Broker
    {
      public const string Description = "TORDEREL DMS Migration Broker";
      public const string Name = "PeldeRel.Migration.MigrationBrokerService";
    }

    public static class Migration
    {
      public const string Description = "TORDEREL DMS Migration";
      public const string Name = "PeldeRel.Migration.MigrationService";
    }

    public static class StartType
    {
      public const string Auto = "AUTO";
      public const string Demand = "DEMAND";
    }
    
    public static class User
    {
      /// <summary>
      /// The doubled backslash in the C# literal becomes a single backslash in the account name.
      /// </summary>
      public const string LocalSystem = "NT AUTHORITY\\LocalSystem";
      public const string NetworkService = "NT AUTHORITY\\NetworkService";
    }
  }
}
