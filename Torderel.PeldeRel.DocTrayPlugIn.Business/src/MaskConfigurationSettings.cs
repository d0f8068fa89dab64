/*
 * Defines the XML-serialised data for mask layouts in two layers. Meta settings describe each mask
 * and its fields, with default values and flags saying which properties a user may change. Custom
 * settings hold one or more user layouts per mask, and each layout links back to its meta mask and
 * fields by Guid. The two ISettings roots are read and written through the settings manager by the
 * provider. Their array setters mark the root dirty whenever the array is replaced. Custom masks
 * and fields implement ICloneable, so a copy can be edited without touching the stored objects.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

using Torderel.Framework.SettingsModel;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// Settings for the mask configuration.
    /// Do not change the original settings ever! (Rule)
    /// </summary>
    [Serializable]
    [XmlSerializerAssembly]
    public sealed class MaskConfigurationMetaSettings : ISettings
    {
        /// <summary>
        /// Excluded from XML, so the dirty flag is runtime state only. Any assignment to MetaMasks
        /// runs the setter below and sets it, including an assignment made while deserialising.
        /// </summary>
        [XmlIgnore]
        public bool IsDirty { get; set; }

        /// <summary>
        /// Prepare the settings for saving.
        /// </summary>
        public void PrepareSaving()
        {
            // Nothing to do
        }

        private MaskConfigurationMetaMaskSettings[] metaMasks;

        /// <summary>
        /// Serialised as a metaMasks element with one metaMask child per entry. Replacing the array
        /// sets IsDirty; changing an element inside the array does not.
        /// </summary>
        [XmlArray("metaMasks")]
        [XmlArrayItem("metaMask")]
        public MaskConfigurationMetaMaskSettings[] MetaMasks
        {
            get => metaMasks;
            set
            {
                metaMasks = value;
                IsDirty = true;
            }
        }
    }

    /// <summary>
    /// Settings for the mask configuration (Masks and their available Fields with informations).
    /// Do not change the original settings ever! (Rule)
    /// </summary>
    [Serializable]
    [XmlSerializerAssembly]
    public sealed class MaskConfigurationMetaMaskSettings
    {
        /// <summary>
        /// Identity of the meta mask. Custom masks refer to it through their MetaKey, and the
        /// provider matches on it when converting, merging and looking up layouts.
        /// </summary>
        [XmlAttribute]
        public Guid Key { get; set; }

        /// <summary>
        /// Name of the mask displayed by ui.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Program part use by the mask.
        /// </summary>
        [XmlAttribute]
        public string ProgramPart { get; set; }

        private MaskConfigurationMetaFieldSettings[] metaFields;

        /// <summary>
        /// Available Fields of the Mask.
        /// </summary>
        [XmlArray("metaFields")]
        [XmlArrayItem("metaField")]
        public MaskConfigurationMetaFieldSettings[] MetaFields
        {
            get => metaFields;
            set => metaFields = value;
        }
    }

    /// <summary>
    /// Settings for the mask configuration (Masks and their available Fields with informations).
    /// Do not change the original settings ever! (Rule)
    /// </summary>
    [Serializable]
    [XmlSerializerAssembly]
    public sealed class MaskConfigurationMetaFieldSettings
    {
        /// <summary>
        /// Key of the field, can be empty art.
        /// </summary>
        [XmlAttribute]
        public Guid Key { get; set; }

        /// <summary>
        /// Represent the control group.
        /// </summary>
        [XmlAttribute]
        public string SuperiorControl { get; set; }

        /// <summary>
        /// Field name displayed by ui.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// UI control.
        /// </summary>
        [XmlElement]
        public string AssociatedControl { get; set; }

        /// <summary>
        /// Default position of the field.
        /// </summary>
        [XmlElement]
        public int PositionDefault { get; set; }

        /// <summary>
        /// Editable position.
        /// </summary>
        [XmlElement]
        public bool PositionChangeable { get; set; }

        /// <summary>
        /// Default visible.
        /// </summary>
        [XmlElement]
        public bool VisibleDefault { get; set; }

        /// <summary>
        /// Editable visible.
        /// </summary>
        [XmlElement]
        public bool VisibleChangeable { get; set; }

        /// <summary>
        /// Default mandatory field.
        /// </summary>
        [XmlElement]
        public bool MandatoryDefault { get; set; }

        /// <summary>
        /// Editable mandatory field.
        /// </summary>
        [XmlElement]
        public bool MandatoryChangeable { get; set; }

        /// <summary>
        /// Default sticky.
        /// </summary>
        [XmlElement]
        public bool StickyDefault { get; set; }

        /// <summary>
        /// Editable sticky.
        /// </summary>
        [XmlElement]
        public bool StickyChangeable { get; set; }
    }

    /// <summary>
    /// Settings for the mask configuration. Do not change the original settings ever! (Rule)
    /// </summary>
    [Serializable]
    [XmlSerializerAssembly]
    public sealed class MaskConfigurationCustomSettings : ISettings
    {
        /// <summary>
        /// Runtime-only flag. The provider sets it to true before every write, so it does not
        /// decide whether this root is saved.
        /// </summary>
        [XmlIgnore]
        public bool IsDirty { get; set; }

        /// <summary>
        /// Prepare the settings for saving.
        /// </summary>
        public void PrepareSaving()
        {
            // Nothing to do
        }

        private MaskConfigurationCustomMaskSettings[] customMasks;

        /// <summary>
        /// Replacing the array, as Convert does, marks the root dirty. CheckMetaSettings instead
        /// replaces CustomFields on individual masks, which leaves this flag untouched.
        /// </summary>
        [XmlArray("customMasks")]
        [XmlArrayItem("customMask")]
        public MaskConfigurationCustomMaskSettings[] CustomMasks
        {
            get => customMasks;
            set
            {
                customMasks = value;
                IsDirty = true;
            }
        }
    }

    /// <summary>
    /// Settings for the mask configuration (Masks and their available Fields with informations).
    /// Do not change the original settings ever! (Rule)
    /// </summary>
    [Serializable]
    [XmlSerializerAssembly]
    public sealed class MaskConfigurationCustomMaskSettings : ICloneable
    {
        /// <summary>
        /// Identity of this custom layout. Convert copies it unchanged from legacy layouts.
        /// </summary>
        [XmlAttribute]
        public Guid Key { get; set; }

        /// <summary>
        /// Key of the MaskConfigurationMetaMaskSettings this layout belongs to. GetProgramPart
        /// groups layouts by it, Convert drops layouts whose meta mask no longer exists, and
        /// CheckMetaSettings uses it to find the fields to merge.
        /// </summary>
        [XmlAttribute]
        public Guid MetaKey { get; set; }

        /// <summary>
        /// Name of the custom mask details for configurations.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Is this custom mask configuration is the default one.
        /// </summary>
        [XmlAttribute]
        public bool IsDefault { get; set; }

        private MaskConfigurationCustomFieldSettings[] customFields;

        /// <summary>
        /// Settings for custom metafields.
        /// </summary>
        [XmlArray("customFields")]
        [XmlArrayItem("customField")]
        public MaskConfigurationCustomFieldSettings[] CustomFields
        {
            get => customFields;
            set => customFields = value;
        }

        #region ICloneable Members

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            // Produces a deep copy: the scalar values are copied and each field setting is cloned,
            // so changing the copy's fields leaves this instance unchanged. The copy keeps the
            // same Key and MetaKey, so it still maps to the same meta mask.
            return new MaskConfigurationCustomMaskSettings
            {
                Key = Key,
                MetaKey = MetaKey,
                Name = Name,
                IsDefault = IsDefault,
                CustomFields = customFields?
                    .Select(maskConfigurationCustomFieldSetting => maskConfigurationCustomFieldSetting
                        .Clone() as MaskConfigurationCustomFieldSettings)
                    .ToArray()
            };
        }

        #endregion
    }

    /// <summary>
    /// Settings for the mask configuration (Masks and their available Fields with informations).
    /// Do not change the original settings ever! (Rule)
    /// </summary>
    [Serializable]
    [XmlSerializerAssembly]
    public sealed class MaskConfigurationCustomFieldSettings : ICloneable
    {
        /// <summary>
        /// To which field belongs the value.
        /// </summary>
        [XmlAttribute]
        public Guid MetaKey { get; set; }

        /// <summary>
        /// Editable position.
        /// </summary>
        [XmlElement]
        public int Position { get; set; }

        /// <summary>
        /// Editable visible.
        /// </summary>
        [XmlElement]
        public bool Visible { get; set; }

        /// <summary>
        /// Editable mandatory field.
        /// </summary>
        [XmlElement]
        public bool Mandatory { get; set; }

        /// <summary>
        /// Editable sticky.
        /// </summary>
        [XmlElement]
        public bool Sticky { get; set; }

        #region ICloneable Members

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            // Every member is a value type, so this copy shares no state with the original.
            return new MaskConfigurationCustomFieldSettings
            {
                MetaKey = MetaKey,
                Position = Position,
                Visible = Visible,
                Mandatory = Mandatory,
                Sticky = Sticky
            };
        }

        #endregion
    }
}
