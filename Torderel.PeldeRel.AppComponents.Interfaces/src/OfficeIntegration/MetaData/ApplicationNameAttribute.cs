/*
 * Attaches a display name to an enum field; OiApplicationExtensions.GetApplicationName reads it by
 * reflection and caches the result per OiApplication value.
 */
using System;

namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.MetaData
{
    /// <summary>
    /// Attribute describing an office-application nicely formatted
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ApplicationNameAttribute : Attribute
    {
        public ApplicationNameAttribute(string applicationName)
        {
            ApplicationName = applicationName;
        }

        /// <summary>
        /// The private setter fixes the name to the constructor argument.
        /// </summary>
        public string ApplicationName { get; private set; }
    }
    //###################################################################################################################################################
}
