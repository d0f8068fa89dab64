/*
 * Keys for looking up environment components by identifier.
 */
namespace PeldeRel.Migration.CheckDmsMigrationResult.Interface {
    public static class ComponentKeys
     {
         public const string DokAb = "K0005100";
         public const string Migration = "K0000264";
    }
}
