/*
 * Presents one stored mask configuration by joining a mask's meta settings, which list its fields
 * and defaults, with the custom settings of one saved variant. ControlConfiguration builds one
 * entry per meta field on first read, keyed by its associated control name. Each entry uses the
 * custom field with the same key, or defaults when there is none. ControlContainer derives the
 * distinct parent names from those entries, which MaskConfigurationManager uses to pick the flow
 * layout panels to rearrange. Name and DefaultConfiguration read and write the custom settings
 * directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Torderel.Framework.Diagnostics;
using Torderel.PeldeRel.DocTrayPlugIn.Business;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// Both settings objects are kept by reference, but the collections built from them are cached,
    /// so changes to the field lists after the first read are not seen.
    /// </summary>
    [Serializable]
    internal sealed class AvailableSettingsMaskConfiguration : IAvailableMaskConfiguration
    {
        private readonly MaskConfigurationMetaMaskSettings metaMaskSettings;
        private readonly MaskConfigurationCustomMaskSettings customMaskSettings;

        private IList<string> controlContainer;
        private IDictionary<string, IMaskControlConfiguration> controlConfiguration;

        public AvailableSettingsMaskConfiguration(MaskConfigurationMetaMaskSettings metaMaskSettings, MaskConfigurationCustomMaskSettings customMaskSettings)
        {
            this.metaMaskSettings = metaMaskSettings;
            this.customMaskSettings = customMaskSettings;
        }

        /// <summary>Occurs when a property value changes.</summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            // Handlers are discarded and the event is never raised.
            add { }
            remove { }
        }

        public string Id
        {
            get { return customMaskSettings.Key.ToString(); }
        }
        public string ProgramPart
        {
            get { return metaMaskSettings.ProgramPart; }
        }

        public string Name
        {
            get { return customMaskSettings.Name; }
            set { customMaskSettings.Name = value; }
        }

        public bool DefaultConfiguration
        {
            get { return customMaskSettings.IsDefault; }
            set { customMaskSettings.IsDefault = value; }
        }

        public IDictionary<string, IMaskControlConfiguration> ControlConfiguration
        {
            get
            {
                if (controlConfiguration == null)
                {
                    controlConfiguration = new Dictionary<string, IMaskControlConfiguration>();

                    Hashtable customFieldsHash = new Hashtable();
                    // Where runs lazily as the loop adds entries, so a later custom field with the
                    // same MetaKey is skipped and the first one wins.
                    foreach (MaskConfigurationCustomFieldSettings customField in customMaskSettings.CustomFields.Where(customField => !customFieldsHash.ContainsKey(customField.MetaKey)))
                    {
                        customFieldsHash.Add(customField.MetaKey, customField);
                    }

                    foreach (MaskConfigurationMetaFieldSettings metaFieldSetting in metaMaskSettings.MetaFields)
                    {
                        MaskConfigurationCustomFieldSettings customField;
                        if (customFieldsHash.ContainsKey(metaFieldSetting.Key))
                        {
                            customField = customFieldsHash[metaFieldSetting.Key] as MaskConfigurationCustomFieldSettings;
                        }
                        else
                        {
                            // A meta field with no saved custom field gets a fresh one filled from
                            // its defaults; it is not added to the custom settings.
                            customField = new MaskConfigurationCustomFieldSettings
                            {
                                MetaKey = metaFieldSetting.Key,
                                Position = metaFieldSetting.PositionDefault,
                                Visible = metaFieldSetting.VisibleDefault,
                                Mandatory = metaFieldSetting.MandatoryDefault,
                                Sticky = metaFieldSetting.StickyDefault
                            };
                        }

                        IMaskControlConfiguration maskControlConfiguration = new SettingsMaskControlConfiguration(this, metaFieldSetting, customField);

                        // When two meta fields name the same control, the first entry is kept and
                        // an error is traced for the second.
                        if (!controlConfiguration.ContainsKey(metaFieldSetting.AssociatedControl))
                        {
                            controlConfiguration.Add(metaFieldSetting.AssociatedControl, maskControlConfiguration);
                        }
                        else
                        {
                            Tracer.Error(Namespace.TraceCategory, "AvailableSettingsMaskConfiguration:ControlConfiguration: Invalid Configuration for Mask! Key already exist: " + metaFieldSetting.AssociatedControl);
                        }
                    }
                }

                return controlConfiguration;
            }
        }

        public IList<string> ControlContainer
        {
            get
            {
                if (controlContainer == null)
                {
                    controlContainer = new List<string>();

                    // The deferred Where sees names added earlier in the loop, so each parent name
                    // is listed once, in the enumeration order of ControlConfiguration.
                    foreach (IMaskControlConfiguration controlSetting in ControlConfiguration.Values.Where(c => !controlContainer.Contains(c.Parent)))
                    {
                        controlContainer.Add(controlSetting.Parent);
                    }
                }

                return controlContainer;
            }
        }
    }
}
