/*
 * Maps a value of one enum type onto the member with the same name in another enum type by going
 * through the name as text. This works even when the two types number their members differently.
 */
using Torderel.Framework.Diagnostics;
using System;

namespace PeldeRel.Migration.Wizard.Export.Workflow.Extensions
{
    /// <summary>
    /// Provides extension methods for the enums inside framework.
    /// </summary>
    public static class EnumExtensions
    {
        #region public functions

        /// <summary>
        /// Converts a enum value into a other enum value.
        /// Needed for the migration solution for communication between different server versions and framework versions.
        /// </summary>
        /// <typeparam name="TSource">The source enum type.</typeparam>
        /// <typeparam name="TResult">The destination enum type.</typeparam>
        /// <param name="source">The source enum value.</param>
        /// <returns>The converted enum value.</returns>
        public static TResult ConvertEnum<TSource, TResult>(this TSource source) where TResult : struct
        {
            Guard.ArgumentNotNull(source, "source");
            TResult result;
            // ToString yields the member name, so a source value named Standard maps to the
            // target's Standard whatever its numeric value. Enum.TryParse is case-sensitive in
            // this overload. A value without a name turns into its number as text, which TryParse
            // also accepts, so the number passes through unchanged.
            if (Enum.TryParse(source.ToString(), out result))
            {
                return result;
            }
            // A source value with several names prints as one of them: any of its names found in TResult is the same state.
            foreach (var name in Enum.GetNames(typeof(TSource)))
            {
                if (Enum.Parse(typeof(TSource), name).Equals(source) && Enum.TryParse(name, out result))
                {
                    return result;
                }
            }
            // Reached when no name of the value exists in TResult, for example a member that only one
            // of the two enum types defines.
            throw new ArgumentException("Enum value is not valid: " + source);
        }

        #endregion    
    }
}
