/*
 * Date helpers of the DMS data layer: a time cut to whole seconds, as the DMS database keeps its time stamps.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static class DmsDateTimeExtender
    {
        public static DateTime TrimMilliseconds(this DateTime dateTime)
        {
            return new DateTime(dateTime.Ticks - (dateTime.Ticks % TimeSpan.TicksPerSecond), dateTime.Kind);
        }
    }
}
