/*
 * Creates the service and DTO instances of the service provider through their parameterless constructor (public or
 * not).
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static class DmsBuilder
    {
        public static object CreateInstance(Type type)
        {
            return Activator.CreateInstance(type, true);
        }
    }
}
