/*
 * Holds the visible, mandatory and sticky settings for one configurable field and lets an optional
 * delegate decide the effective value when a flag is read. Setters store the configured value
 * unchanged. Each getter passes Key, the property kind and the stored value to the delegate and
 * returns its answer. Without a delegate the getter returns the stored value. Because Key is an
 * argument to the delegate, set it before reading any flag.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// Represents the configurable mask control properties.
    /// </summary>
    public sealed class ConfigurationProperties
    {
        /// <summary>
        /// May be null, in which case every getter returns the stored field as it is.
        /// </summary>
        private readonly ConfirmConfigurationValue confirmConfigurationValueDelegate;

        private bool visible;
        private bool mandatory;
        private bool sticky;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationProperties"/> class.
        /// </summary>
        /// <param name="confirmConfigurationValueDelegate">The confirm configuration value delegate.</param>
        public ConfigurationProperties(ConfirmConfigurationValue confirmConfigurationValueDelegate)
        {
            this.confirmConfigurationValueDelegate = confirmConfigurationValueDelegate;
        }

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>The key.</value>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ConfigurationProperties"/> is visible.
        /// </summary>
        /// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
        public bool Visible
        {
            get
            {
                // Example: with Visible set to true and a delegate that returns false for this Key
                // and ConfiguredProperty.Visible, this getter yields false while the stored field
                // stays true.
                return confirmConfigurationValueDelegate == null ? this.visible : confirmConfigurationValueDelegate(Key, ConfiguredProperty.Visible, this.visible);
            }

            set
            {
                this.visible = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ConfigurationProperties"/> is mandatory.
        /// </summary>
        /// <value><c>true</c> if mandatory; otherwise, <c>false</c>.</value>
        public bool Mandatory
        {
            get
            {
                return confirmConfigurationValueDelegate == null ? this.mandatory : confirmConfigurationValueDelegate(Key, ConfiguredProperty.Mandatory, this.mandatory);
            }

            set
            {
                this.mandatory = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ConfigurationProperties"/> is sticky.
        /// </summary>
        /// <value><c>true</c> if sticky; otherwise, <c>false</c>.</value>
        public bool Sticky
        {
            get
            {
                return confirmConfigurationValueDelegate == null ? this.sticky : confirmConfigurationValueDelegate(Key, ConfiguredProperty.Sticky, this.sticky);
            }

            set
            {
                this.sticky = value;
            }
        }
    }
}
