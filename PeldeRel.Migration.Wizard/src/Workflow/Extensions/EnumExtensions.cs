/*
 * Converts an enum value to another enum type by matching the member name through its string form.
 */
using System;

using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Workflow.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// This extension method converts an can enumeration of one type into an
        /// enumeration of another type. </summary>
        /// <typeparam name="TSource">The soruce enumeration type</typeparam>
        /// <typeparam name="TResult">The result enumeration type</typeparam>
        /// <param name="source">The source enumeration object</param>
        /// <returns>an enumeration of TResult type.</returns>
        /// <exception cref="ArgumentException">If the TSource cannot be
        /// mapped onto a TResult.</exception>
        public static TResult ConvertEnum<TSource, TResult>(this TSource source)
            where TResult : struct
        {
            // Throws for a null source, which can only happen when TSource is a nullable or
            // reference type.
            Guard.ArgumentNotNull(source, nameof(source));

            // Parsing is case-sensitive and also accepts numeric text. A source member named X
            // becomes the TResult member named X, and an undefined source value, which prints as
            // digits, parses to the same number in TResult rather than throwing.
            if (Enum.TryParse<TResult>(source.ToString(), out TResult result))
                return result;

            // A source value with several names prints as one of them: any of its names found in TResult is the same state.
            foreach (var name in Enum.GetNames(typeof(TSource)))
                if (Enum.Parse(typeof(TSource), name).Equals(source) && Enum.TryParse(name, out result))
                    return result;

            // Reached only when no name of the source's value matches a TResult member and it is not a number.
            throw new ArgumentException("Enum value is not valid: " + source);
        }
    }
}
