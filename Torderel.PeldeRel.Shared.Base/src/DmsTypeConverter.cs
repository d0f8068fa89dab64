/*
 * The DMS type converter: DBNull and null become the target type's default; nullable targets convert to their
 * underlying type; enums from their name or number; booleans also from "0"/"1" and "-1" (legacy true); Guids from
 * their text; anything else through Convert.ChangeType with the invariant culture.
 */
using System;
using System.Globalization;
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.Shared.Base
{
    [DmsService(typeof(IDmsTypeConverter))]
    public sealed class DmsTypeConverter : IDmsTypeConverter
    {
        /// <summary>
        /// The order of the checks matters. Null and DBNull are handled first, and values already
        /// of the target type come back unchanged. Only then is a nullable target unwrapped, so the
        /// later checks see the underlying type.
        /// </summary>
        public object ConvertTo(object value, Type targetType)
        {
            if (targetType == null)
            {
                throw new ArgumentNullException("targetType");
            }

            if (value == null || value is DBNull)
            {
                // For a value type this yields its default: null to int gives 0. For int?,
                // Activator.CreateInstance yields null, so a nullable target also ends up with
                // null.
                return targetType.IsValueType ? Activator.CreateInstance(targetType) : null;
            }

            if (targetType.IsInstanceOfType(value))
            {
                return value;
            }

            Type underlyingType = Nullable.GetUnderlyingType(targetType);
            if (underlyingType != null)
            {
                // Blank text for a nullable target gives null instead of a parse error. For
                // example, "  " converted to int? gives null.
                if (value is string && string.IsNullOrWhiteSpace((string)value))
                {
                    return null;
                }

                targetType = underlyingType;
            }

            var text = value as string;
            if (targetType.IsEnum)
            {
                // Enum names are trimmed and matched without regard to case, so " red " parses as
                // the member Red. Non-text values go through Enum.ToObject, which takes their
                // number.
                return text != null ? Enum.Parse(targetType, text.Trim(), true) : Enum.ToObject(targetType, value);
            }

            if (targetType == typeof(bool) && text != null)
            {
                switch (text.Trim())
                {
                    case "1":
                    case "-1":
                        return true;
                    case "0":
                    case "":
                        return false;
                    default:
                        // Any other text, such as "True" or "false", is handled by bool.Parse,
                        // which throws FormatException when it recognises nothing.
                        return bool.Parse(text.Trim());
                }
            }

            if (targetType == typeof(Guid))
            {
                // A non-text value must be a byte array here, otherwise the cast throws
                // InvalidCastException.
                return text != null ? Guid.Parse(text) : new Guid((byte[])value);
            }

            if (targetType == typeof(string))
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }

            // Example: "12" converted to int gives 12 with invariant parsing. A value that is not
            // IConvertible makes ChangeType throw.
            return Convert.ChangeType(value, targetType, CultureInfo.InvariantCulture);
        }

        public TTarget ConvertTo<TSource, TTarget>(TSource value)
        {
            // Boxes the value and forwards it to the untyped overload, then unboxes or casts the
            // result to TTarget.
            return (TTarget)ConvertTo((object)value, typeof(TTarget));
        }
    }
}
