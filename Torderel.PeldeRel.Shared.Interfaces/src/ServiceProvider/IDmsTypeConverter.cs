/*
 * Converts values between types (database column values to DTO property types, configuration strings to values).
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public interface IDmsTypeConverter
    {
        object ConvertTo(object value, Type targetType);

        TTarget ConvertTo<TSource, TTarget>(TSource value);
    }
}
