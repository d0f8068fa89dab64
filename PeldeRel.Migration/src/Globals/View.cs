/*
 * String keys used to identify and open the migration views.
 */
namespace PeldeRel.Migration.Globals
{
    /// <summary>
    /// The view keys are used to identify and open UI views.
    /// </summary>
    public static class View
    {
        /// <summary>
        /// The migration start page.
        /// </summary>
        public const string StartPage = "Migration.View.StartPage";
        /// <summary>
        /// Key for the migration standard toolbar view, used like StartPage.
        /// </summary>
        public const string StandardToolbar = "Migration.View.StandardToolbar";
    }
}
