/*
 * Names the test categories that build runs select by, as string constants for MSTest TestCategory
 * attributes.
 */
namespace Torderel.DocumentViewer.TestFramework
{
    public static class DmsTestCategories
    {
        /// <summary>
        /// A test that is executed on every build
        /// </summary>
        public const string GatedCheckin = "GatedCheckin";

        /// <summary>
        /// A test that is executed on every night
        /// </summary>
        public const string NightlyTest = "NightlyTest";
    }
}
