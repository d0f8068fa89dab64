using System.Collections.Generic;

namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface
{
    /// <summary>
    /// List of keys for all used components
    /// </summary>
    public static class ComponentKeys
    {
        /// <summary>
        /// The component key for DOK@AB
        /// </summary>
        public const string DokAb = "K0005100";
    }
}
