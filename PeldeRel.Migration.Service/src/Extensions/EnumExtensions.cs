/*
 * Maps an enum value to another enum type by its name.
 */
using System;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Service.Extensions;

public static class EnumExtensions
{
    public static TResult ConvertEnum<TSource, TResult>(this TSource source) where TResult : struct
    {
        Guard.ArgumentNotNull(source, nameof(source));

        // Enum.TryParse is case-sensitive here and also accepts numeric text, so an undefined
        // source value's number passes through as a number.
        if (Enum.TryParse(source.ToString(), out TResult result))
        {
            return result;
        }

        throw new ArgumentException($"Enum value is not valid: {source}");
    }
}
