/*
 * Maps an enum value to another enum type by name: ToString gives the name and Enum.Parse looks it
 * up in the target type, throwing ArgumentException if it is absent.
 */
using System;

namespace Torderel.DocumentViewer.Converting.Extensions
{
    public static class EnumExtensions
    {
        public static TConvertedEnum ConvertEnum<TEnum, TConvertedEnum>(this TEnum enumeration)
        {
            return (TConvertedEnum)Enum.Parse(typeof(TConvertedEnum), enumeration.ToString());
        }
    }
}
