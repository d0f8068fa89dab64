/*
 * Wraps one meta mask together with the custom layouts stored for it, so it can be handed out as a
 * single configurable part. Type and Name come straight from the meta mask. The first read of
 * Configurations builds a bindable list with one available configuration for each custom layout.
 * The provider creates an instance in GetProgramPart and passes only the custom masks whose
 * MetaKey matches this meta mask's Key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using PeldeRel.Dokumentekorb.Public.Interface.MaskConfiguration;
using Torderel.Framework.SettingsModel;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// Implementation of {IConfigurableMaskPart} for {MaskConfigurationSettingsProvider}.
    /// </summary>
    internal sealed class ConfigurableSettingsMaskPart : IConfigurableMaskPart
    {
        /// <summary>
        /// The parent {metaMaskSetting}.
        /// </summary>
        private readonly MaskConfigurationMetaMaskSettings metaMaskSetting;

        /// <summary>
        /// The parent settings.
        /// </summary>
        private readonly IList<MaskConfigurationCustomMaskSettings> customMaskSettings;

        /// <summary>
        /// Cached {Configurations}.
        /// </summary>
        private BindingList<IAvailableMaskConfiguration> configurations;

        /// <summary>
        /// Initializes a new instance of the <see cref="{ConfigurableSettingsMaskPart}"/> class.
        /// </summary>
        /// <param name="metaMaskSetting">Meta masks settings.</param>
        /// <param name="customMaskSettings">Custom masks settings.</param>
        public ConfigurableSettingsMaskPart(
            MaskConfigurationMetaMaskSettings metaMaskSetting,
            IList<MaskConfigurationCustomMaskSettings> customMaskSettings)
        {
            // Both references are stored as passed. When customMaskSettings is null,
            // Configurations stays null.
            this.metaMaskSetting = metaMaskSetting;
            this.customMaskSettings = customMaskSettings;
        }

        /// <summary>
        /// Gets the {MaskConfigurationMetaMaskSettings.ProgramPart}.
        /// </summary>
        public string Type => metaMaskSetting.ProgramPart;

        /// <summary>
        /// Gets the {MaskConfigurationMetaMaskSettings.Name}.
        /// </summary>
        public string Name => metaMaskSetting.Name;

        /// <summary>
        /// Gets a {BindingList} of available mask configurations.
        /// </summary>
        public BindingList<IAvailableMaskConfiguration> Configurations
        {
            get
            {
                // The list is built once and then cached, so every later read returns the same
                // BindingList instance. Items added to it or removed from it through bindings
                // therefore persist across reads. If customMaskSettings is null, the getter
                // returns null on every call.
                if (configurations == null && customMaskSettings != null)
                {
                    configurations = new BindingList<IAvailableMaskConfiguration>();
                    foreach (MaskConfigurationCustomMaskSettings customMaskSetting in customMaskSettings)
                    {
                        // Adds one configuration per custom mask, in list order. An empty list
                        // gives an empty BindingList, not null.
                        configurations.Add(new AvailableSettingsMaskConfiguration(metaMaskSetting, customMaskSetting));
                    }
                }

                return configurations;
            }
        }
    }
}
