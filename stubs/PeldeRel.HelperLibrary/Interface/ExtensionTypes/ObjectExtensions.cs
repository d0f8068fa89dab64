// Stand-in for the helper library's extension types: conversions of database values (DBNull and null give the
// type's default; text into other types through their type converter) and invariant text.
namespace PeldeRel.HelperLibrary.Interface.ExtensionTypes
{
    using System;
    using System.Globalization;

    public static class ObjectExtensions
    {
        public static T ConvertTo<T>(this object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return default(T);
            }

            if (value is T typed)
            {
                return typed;
            }

            var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (target == typeof(Guid))
            {
                return (T)(object)Guid.Parse(Convert.ToString(value, CultureInfo.InvariantCulture));
            }

            if (target.IsEnum)
            {
                return (T)Enum.ToObject(target, Convert.ChangeType(value, Enum.GetUnderlyingType(target), CultureInfo.InvariantCulture));
            }

            // Text into types that are no IConvertible target (Uri, ...): the type's own converter.
            var converter = System.ComponentModel.TypeDescriptor.GetConverter(target);
            if (value is string text && !typeof(IConvertible).IsAssignableFrom(target) && converter.CanConvertFrom(typeof(string)))
            {
                return (T)converter.ConvertFromInvariantString(text);
            }

            return (T)Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }

        public static T ConvertToEnum<T>(this object value) where T : struct
        {
            if (value == null || value == DBNull.Value)
            {
                return default(T);
            }

            var text = Convert.ToString(value, CultureInfo.InvariantCulture);
            return (T)Enum.Parse(typeof(T), text, true);
        }

        public static string ToStringInvariant(this bool value) => value.ToString(CultureInfo.InvariantCulture);
    }
}
