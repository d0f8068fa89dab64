/*
 * Returns createAction(instance) when both are non-null and null otherwise, so a missing source or
 * mapper yields null instead of an exception.
 */
using System;

namespace Torderel.DocumentViewer.Converting.Extensions
{
    internal static class MappingExtensions
    {
        public static TMappedInstance GetMappedInstanceOrNull<TMappedInstance, TInstance>(
            this TInstance instance,
            Func<TInstance, TMappedInstance> createAction)
            where TMappedInstance : class
            where TInstance : class
        {
            return instance != null && createAction != null
                ? createAction(instance) 
                : default(TMappedInstance);
        }
    }
}
