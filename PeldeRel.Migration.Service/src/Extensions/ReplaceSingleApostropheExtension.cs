/*
 * Doubles every single apostrophe in a string.
 */
namespace PeldeRel.Migration.Service.Extensions
{
    public static class ReplaceSingleApostropheExtension
    {
        /// <summary>
        /// Null, empty and whitespace-only input all return string.Empty. For example, "O'Brien"
        /// becomes "O''Brien".
        /// </summary>
        public static string ReplaceSingleApostrophe(this string stringToReplace)
        {
            return string.IsNullOrWhiteSpace(stringToReplace)
                ? string.Empty
                : stringToReplace.Replace("\'", "\'\'");
        }
    }
}
