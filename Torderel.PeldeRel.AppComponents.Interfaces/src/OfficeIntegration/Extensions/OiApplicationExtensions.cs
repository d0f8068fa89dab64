/*
 * Resolves an OiApplication value to the display name in its ApplicationName attribute and caches
 * each found name in a static dictionary. Lookup and insertion run under one lock, so concurrent
 * first calls do not collide on the dictionary. The method returns null when the enum field has no
 * attribute or an empty name. Nothing is cached in that case, so every such call repeats the
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.MetaData;
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.Extensions
{
    /// <summary>
    /// Common extension-option of the OiApplication-Enumeration
    /// </summary>
    public static class OiApplicationExtensions
    {
        private static IDictionary<OiApplication, string> _displayNames;

        /// <summary>
        /// Getting the (nicely formatted) application-name of a given office-application
        /// </summary>
        /// <param name="application"><see cref="OiApplication"/></param>
        /// <returns>string representation of <see cref="OiApplication"/></returns>
        public static string GetApplicationName(this OiApplication application)
        {
            // Stays null unless the attribute yields a name, and that null is what callers get for
            // unnamed values.
            string externalApplicationName = null;

            try {
                lock (LockObject) {
                    // A cache hit returns at once without reflection; leaving the block releases
                    // the lock.
                    if (DisplayNames.ContainsKey(application)) {
                        externalApplicationName = DisplayNames[application];
                        return externalApplicationName;
                    }

                    // read external app-name from OiApplication-Enums ApplicationName annotation attribute...
                    var fields = application.GetType()
                        .GetFields(BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.Public);

                    // Finds the public static enum field whose boxed value equals the argument; a
                    // value outside the named members gives null, and the method returns null.
                    var applicationField =
                        fields.Where(field => Equals(field.GetValue(null), application)).SingleOrDefault();

                    if (applicationField != null) {
                        var customAttributes =
                            applicationField.GetCustomAttributes(typeof(ApplicationNameAttribute), false);

                        if (customAttributes != null && customAttributes.Length > 0) {
                            externalApplicationName = ((ApplicationNameAttribute) customAttributes[0]).ApplicationName;
                        }

                        if (!string.IsNullOrEmpty(externalApplicationName)) {
                            DisplayNames.Add(application, externalApplicationName);
                        }
                    }
                }
            } catch (Exception ex) {
                // Only exceptions that DmsExceptionHelper flags as system exceptions are rethrown.
                // Any other failure is swallowed, and the name found so far, usually null, is
                // returned.
                if (DmsExceptionHelper.IsSystemException(ex)) {
                    throw;
                }
            }

            return externalApplicationName;
        }

        /// <summary>
        /// Created once through LazyInitializer; all reads and writes of the dictionary happen
        /// inside the lock.
        /// </summary>
        private static IDictionary<OiApplication, string> DisplayNames =>
            LazyInitializer.EnsureInitialized(ref _displayNames,
                () => new Dictionary<OiApplication, string>());

        private static readonly object LockObject = new object();
    }
    //###################################################################################################################################################
}
