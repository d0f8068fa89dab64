/*
 * Holds the component id used to look up the migration component.
 */
namespace PeldeRel.Migration.ActivateDmsService
{
    public static class ComponentIds
    {
        #region const

        public const string Migration = "K0000264";

        #endregion
    }
}
