/*
 * Presents one field of one layout as an editable control configuration by joining the fixed meta
 * field with the user's custom field. Values are read from the custom field, while the name, the
 * control and the changeable flags come from the meta field. Setters write straight into the
 * custom field object that was passed in, so a later save of the settings that hold that object
 * includes the change. The setters keep visibility consistent: making a field mandatory or sticky
 * makes it visible, and hiding it clears both flags. SerializeCopy returns an instance that works
 * on a cloned custom field.
 */
using System;
using System.ComponentModel;

using PeldeRel.Dokumentekorb.Public.Interface.MaskConfiguration;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// Implementation of {IMaskControlConfiguration} for {MaskConfigurationSettingsProvider}.
    /// </summary>
    [Serializable]
    internal sealed class SettingsMaskControlConfiguration : IMaskControlConfiguration, IMaskControlConfigurationSerializable
    {
        /// <summary>
        /// Owning configuration, used here only to resolve the parent control through
        /// SuperiorControl.
        /// </summary>
        private readonly IAvailableMaskConfiguration maskConfiguration;

        private readonly MaskConfigurationMetaFieldSettings metaFieldSetting;

        private readonly MaskConfigurationCustomFieldSettings customFieldSetting;

        /// <summary>
        /// Initializes a new instance of the <see cref="{SettingsMaskControlConfiguration}"/> class.
        /// </summary>
        /// <param name="maskConfiguration">For PropertyChanged.</param>
        /// <param name="metaFieldSetting">Meta field setting.</param>
        /// <param name="customFieldSetting">Custom field setting.</param>
        public SettingsMaskControlConfiguration(
            IAvailableMaskConfiguration maskConfiguration,
            MaskConfigurationMetaFieldSettings metaFieldSetting,
            MaskConfigurationCustomFieldSettings customFieldSetting)
        {
            this.maskConfiguration = maskConfiguration;
            this.metaFieldSetting = metaFieldSetting;
            this.customFieldSetting = customFieldSetting;
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raised after Position, Mandatory, Sticky or Visible changes, naming only that property.
        /// The linked changes to Visible, Mandatory and Sticky that the setters make raise no event
        /// of their own.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Gets the {MaskConfigurationMetaFieldSettings.Name}.
        /// </summary>
        public string Name => metaFieldSetting.Name;

        /// <summary>
        /// Gets the parent {AssociatedControl}.
        /// </summary>
        public string Parent => maskConfiguration.ControlConfiguration.ContainsKey(metaFieldSetting.SuperiorControl)
            ? maskConfiguration.ControlConfiguration[metaFieldSetting.SuperiorControl].AssociatedControl
            : string.Empty;

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        public int Position
        {
            get => customFieldSetting.Position;
            set
            {
                // Only Position is guarded by a meta flag: when PositionChangeable is false, the
                // set is ignored silently. There is no equality check, so setting the same value
                // still raises PropertyChanged.
                if (metaFieldSetting.PositionChangeable == false)
                {
                    return;
                }

                customFieldSetting.Position = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Position)));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="SettingsMaskControlConfiguration"/> is mandatory.
        /// </summary>
        /// <value>
        ///   <c>true</c> if mandatory; otherwise, <c>false</c>.
        /// </value>
        public bool Mandatory
        {
            get => customFieldSetting.Mandatory;
            set
            {
                // An unchanged value returns early, so no event is raised and Visible is left as
                // it is.
                if (customFieldSetting.Mandatory == value)
                {
                    return;
                }

                customFieldSetting.Mandatory = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Mandatory)));

                // a mandatory field has to be visible
                if (customFieldSetting.Mandatory)
                {
                    // The event fires before Visible is forced to true. For example, making a
                    // hidden field mandatory leaves it mandatory and visible, with only a
                    // Mandatory event raised.
                    customFieldSetting.Visible = true;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [mandatory changeable] is possible.
        /// </summary>
        public bool MandatoryChangeable => metaFieldSetting.MandatoryChangeable;

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="SettingsMaskControlConfiguration"/> is sticky.
        /// </summary>
        /// <value>
        ///   <c>true</c> if sticky; otherwise, <c>false</c>.
        /// </value>
        public bool Sticky
        {
            get => customFieldSetting.Sticky;
            set
            {
                if (customFieldSetting.Sticky == value)
                {
                    return;
                }

                customFieldSetting.Sticky = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Sticky)));

                // a sticky field has to be visible
                if (customFieldSetting.Sticky)
                {
                    // Same rule as for Mandatory: a sticky field is made visible, with only a
                    // Sticky event raised.
                    customFieldSetting.Visible = true;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [sticky changeable] is possible.
        /// </summary>
        public bool StickyChangeable => metaFieldSetting.StickyChangeable;

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="SettingsMaskControlConfiguration"/> is visible.
        /// </summary>
        /// <value>
        ///   <c>true</c> if visible; otherwise, <c>false</c>.
        /// </value>
        public bool Visible
        {
            get => customFieldSetting.Visible;
            set
            {
                if (customFieldSetting.Visible == value)
                {
                    return;
                }

                customFieldSetting.Visible = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Visible)));

                // a non visible field have not to be mandatory or sticky
                if (customFieldSetting.Visible == false)
                {
                    // For example, hiding a field that is visible, mandatory and sticky leaves all
                    // three false, with only a Visible event raised.
                    customFieldSetting.Mandatory = false;
                    customFieldSetting.Sticky = false;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [visible changeable] is possible.
        /// </summary>
        public bool VisibleChangeable => metaFieldSetting.VisibleChangeable;

        /// <summary>
        /// Gets the associated UI control.
        /// </summary>
        public string AssociatedControl { get => metaFieldSetting.AssociatedControl; }

        /// <summary>
        /// SerializeCopy the configuration.
        /// </summary>
        /// <returns></returns>
        public IMaskControlConfiguration SerializeCopy()
        {
            // The copy shares the owning configuration and the meta field but clones the custom
            // field. Changes to the copy do not reach the original, and the copy starts with no
            // PropertyChanged subscribers.
            SettingsMaskControlConfiguration copy = new SettingsMaskControlConfiguration(
                maskConfiguration,
                metaFieldSetting,
                customFieldSetting.Clone() as MaskConfigurationCustomFieldSettings);

            return copy;
        }
    }
}
