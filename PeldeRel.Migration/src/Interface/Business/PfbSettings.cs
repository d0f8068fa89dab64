/*
 * Holds the two PA flags read from the config file, with defaults that set StatusFinishedOnPa on
 * and ReadOnlyOnPa off.
 */
namespace PeldeRel.Migration.Interface.Business
{
    /// <summary>
    /// Class used to hold the configuration available in the config file to migrate the soul of the PAs
    /// </summary>
    public class PfbSettings
    {
        /// <summary>
        /// Gets or sets the StatusFinishedOnPa
        /// </summary>
        public bool StatusFinishedOnPa { get; set; }

        /// <summary>
        /// Gets or sets the ReadOnlyOnPa
        /// </summary>
        public bool ReadOnlyOnPa { get; set; }

        /// <summary>
        /// Default values for PfbSettings
        /// </summary>
        public static PfbSettings DefaultPfbSettings
        {
            get
            {
                // A new object on every get, so callers may change the returned defaults freely.
                return new PfbSettings
                {
                    StatusFinishedOnPa = true,
                    ReadOnlyOnPa = false,
                };
            }
        }
    }
}
