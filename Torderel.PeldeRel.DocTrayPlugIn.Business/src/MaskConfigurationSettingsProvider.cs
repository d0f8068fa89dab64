/*
 * Serves mask layouts by reading meta and custom settings through an ISettingsManager, under one
 * context and key fixed at construction. Both settings objects are loaded lazily and cached in
 * fields. The first read of CustomSettings migrates the legacy store when no current one exists,
 * then merges in meta fields added since the layouts were saved and writes the result back.
 * GetProgramPart pairs one meta mask with its layouts, and GetConfiguration and
 * GetDefaultConfiguration search that part. SaveConfiguration always writes the whole custom root,
 * while ResetConfiguration removes it and reads back a newly created one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using PeldeRel.Dokumentekorb.Public.Interface.MaskConfiguration;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.SettingsModel;
using Torderel.Framework.ServiceModel;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    // ParameterizationInformation="key=value" 
    [MaskConfigurationProviderTypeCatalog("Torderel.PeldeRel.DocTrayPlugIn.Business.MaskConfigurationSettingsProvider")]
    public sealed class MaskConfigurationSettingsProvider : IMaskConfigurationProvider
    {
        /// <summary>
        /// Settings manager.
        /// </summary>
        private readonly ISettingsManager settingsManager;

        /// <summary>
        /// Settings context.
        /// </summary>
        private readonly string settingsContext;

        /// <summary>
        /// Settings key.
        /// </summary>
        private readonly string settingsKey;

        /// <summary>
        /// Holds a copy of the injected program-part list, so later changes to the caller's list do
        /// not show here.
        /// </summary>
        private readonly IList<string> providedProgramParts = new Collection<string>();

        /// <summary>
        /// Default masks.
        /// </summary>
        private MaskConfigurationMetaSettings metaSettings;

        /// <summary>
        /// Custom masks.
        /// </summary>
        private MaskConfigurationCustomSettings customSettings;

        /// <summary>
        /// Built by the object builder, with the settings manager injected as a service and two
        /// named dependencies. The parameters dictionary may contain SettingsContextKeyRef and
        /// SettingsKey, and each value is turned into a string with ToString.
        /// </summary>
        [InjectionConstructor]
        public MaskConfigurationSettingsProvider(
            [ServiceDependency]
                ISettingsManager settingsManager,
            [Dependency(Name = "Torderel.PeldeRel.DocTrayPlugIn.MaskConfiguration.DependencyResolutionKeys.ProvidedProgramParts")]
                IList<string> providedProgramParts,
            [Dependency(Name = "Torderel.PeldeRel.DocTrayPlugIn.MaskConfiguration.DependencyResolutionKeys.ProviderParameters")]
                IDictionary<string, object> parameters
            )
        {
            using (Tracer.TraceMethod(Level.Information,Namespace.TraceCategory,this))
            {
                this.settingsManager = settingsManager;

                if (providedProgramParts.Count > 0)
                {
                    foreach (string providedProgramPart in providedProgramParts)
                    {
                        this.providedProgramParts.Add(providedProgramPart);
                    }
                }

                settingsContext = parameters.ContainsKey("SettingsContextKeyRef")
                    ? parameters["SettingsContextKeyRef"].ToString()
                    : settingsManager.ActiveSettingsContextKey;

                // Without a SettingsKey parameter, the key is a new Guid for each instance. Such
                // an instance therefore never finds layouts stored by an earlier instance, and it
                // writes under a key of its own.
                settingsKey = parameters.ContainsKey("SettingsKey")
                    ? parameters["SettingsKey"].ToString()
                    : Guid.NewGuid().ToString();
            }
        }

        public ReadOnlyCollection<string> ProvidedProgramParts
        {
            get
            {
                // Returns a fresh read-only wrapper over the internal list on each call. The
                // wrapper reflects the list's current contents but cannot change them.
                return new ReadOnlyCollection<string>(providedProgramParts);
            }
        }

        /// <summary>
        /// Gets the default masks. {ISettingsManager}.
        /// </summary>
        public MaskConfigurationMetaSettings MetaSettings => metaSettings ?? (
            metaSettings = settingsManager.ReadSettings<MaskConfigurationMetaSettings>(
                settingsContext, settingsKey, false /*onDisk*/,
                NotPresentBehavior.Create));

        /// <summary>
        /// Gets the custom masks. {ISettingsManager}.
        /// </summary>
        public MaskConfigurationCustomSettings CustomSettings
        {
            get
            {
                // Loaded once and then cached. The steps run in a fixed order: the current store,
                // then the legacy store, then a newly created object, and finally the meta-field
                // merge.
                if (customSettings == null)
                {
                    // Reads with NotPresentBehavior.Empty and isMandatory false. The code treats a
                    // null result as nothing stored yet, which is what lets the legacy lookup
                    // below run.
                    customSettings = settingsManager.ReadSettings<MaskConfigurationCustomSettings>(
                        settingsContext, settingsKey, false /*onDisk*/,
                        NotPresentBehavior.Empty, false /*isMandatory*/);

                    if (customSettings == null)
                    {
                        // Legacy layouts are looked up under a fixed context and key, independent
                        // of this instance's settingsContext and settingsKey.
                        PFT.Services.FormConfiguration.FormConfigurationCustomSettings legacySettings =
                            settingsManager.ReadSettings<PFT.Services.FormConfiguration.FormConfigurationCustomSettings>(
                                "PeldeRel.Dokumentekorb.SettingsContext.Enterprise",
                                "PeldeRel.Dokumentekorb.FormConfigurationSettings", false /*onDisk*/,
                                NotPresentBehavior.Empty, false /*isMandatory*/);

                        if (legacySettings != null)
                        {
                            // The converted layouts are assigned to the field before saving.
                            // SaveConfiguration reads CustomSettings, which now returns this
                            // cached object instead of entering the load again.
                            customSettings = Convert(legacySettings);
                            SaveConfiguration(null);
                        }
                    }

                    // Reached when neither store had layouts. The Create behaviour asks the
                    // manager for a new settings object, so the merge and the callers have an
                    // object to work with.
                    if (customSettings == null)
                    {
                        customSettings = settingsManager.ReadSettings<MaskConfigurationCustomSettings>(
                            settingsContext, settingsKey, false /*onDisk*/,
                            NotPresentBehavior.Create);
                    }

                    // Runs on every first load, including right after a migration, so meta fields
                    // added since the layouts were saved are appended to each layout. Its reads of
                    // CustomSettings return the object already cached in the field.
                    CheckMetaSettings();
                }

                return customSettings;
            }
        }

        /// <summary>
        /// Convert to 3.9 settings.
        /// </summary>
        /// <param name="legacySettings"></param>
        /// <returns></returns>
        private MaskConfigurationCustomSettings Convert(PFT.Services.FormConfiguration.FormConfigurationCustomSettings legacySettings)
        {
            // Builds a new custom root from a legacy one, copying each mask's keys, name and
            // default flag and each field's layout values one to one. Only masks are filtered;
            // fields are copied without any check. For example, three legacy masks, one of which
            // points at a meta mask no longer in MetaSettings, yield two. Assigning CustomMasks
            // marks the result dirty.
            MaskConfigurationCustomSettings tempSettings = new MaskConfigurationCustomSettings();

            IList<MaskConfigurationCustomMaskSettings> tempMasks = new List<MaskConfigurationCustomMaskSettings>();

            foreach (PFT.Services.FormConfiguration.FormConfigurationCustomMaskSettings legacyMask in legacySettings.CustomMasks)
            {
                MaskConfigurationCustomMaskSettings tempMaskSettings = new MaskConfigurationCustomMaskSettings();

                IList<MaskConfigurationCustomFieldSettings> tempFields = new List<MaskConfigurationCustomFieldSettings>();

                tempMaskSettings.Key = legacyMask.Key;
                tempMaskSettings.MetaKey = legacyMask.MetaKey;
                tempMaskSettings.Name = legacyMask.Name;
                tempMaskSettings.IsDefault = legacyMask.IsDefault;

                foreach (PFT.Services.FormConfiguration.FormConfigurationCustomFieldSettings legacyField in legacyMask.CustomFields)
                {
                    MaskConfigurationCustomFieldSettings tempFieldSettings = new MaskConfigurationCustomFieldSettings
                    {
                        MetaKey = legacyField.MetaKey,

                        Mandatory = legacyField.Mandatory,
                        Sticky = legacyField.Sticky,
                        Position = legacyField.Position,
                        Visible = legacyField.Visible
                    };

                    tempFields.Add(tempFieldSettings);
                }

                tempMaskSettings.CustomFields = tempFields.ToArray();

                // 3.9 Find only MetaMasks that still exist.
                if (MetaSettings.MetaMasks.Any(mm => mm.Key == tempMaskSettings.MetaKey))
                {
                    tempMasks.Add(tempMaskSettings);
                }
            }

            tempSettings.CustomMasks = tempMasks.ToArray();

            return tempSettings;
        }

        /// <summary>
        /// Gets the program part. {IMaskConfigurationProvider}.
        /// </summary>
        public IConfigurableMaskPart GetProgramPart(string programPart)
        {
            // Uses the first meta mask whose ProgramPart equals the argument by ordinal,
            // case-sensitive comparison; null results when none matches. Each call builds a new
            // part with a new list, so the Configurations cache of one part is not shared with
            // parts from other calls. Reading CustomSettings here may trigger the first load,
            // migration and merge, including a write.
            using (IMethodTrace trace = Tracer.TraceMethod(Level.Information,Namespace.TraceCategory,this))
            {
                if (MetaSettings != null && MetaSettings.MetaMasks.Length > 0)
                {
                    // Find default configuration.
                    foreach (MaskConfigurationMetaMaskSettings metaMask in MetaSettings.MetaMasks)
                    {
                        if (metaMask.ProgramPart == programPart)
                        {
                            IConfigurableMaskPart part = new ConfigurableSettingsMaskPart(
                                metaMask,
                                CustomSettings.CustomMasks.Where(customMask => customMask.MetaKey == metaMask.Key).ToList());
                            trace.SetMethodReturnValue(part);
                            return part;
                        }
                    }
                }

                trace.SetMethodReturnValue(null);
                return null;
            }
        }

        /// <summary>
        /// Saves the configuration. {IMaskConfigurationProvider}.
        /// </summary>
        /// <param name="configuration"></param>
        /// <returns></returns>
        public bool SaveConfiguration(IAvailableMaskConfiguration configuration)
        {
            using (IMethodTrace trace = Tracer.TraceMethod(Level.Information,Namespace.TraceCategory,this))
            {
                bool retVal = false;

                // Reading CustomSettings may load it first. The flag is forced because edits made
                // inside the arrays, such as a changed Position or Visible value, never set
                // IsDirty themselves. Returns false only when CustomSettings is null.
                if (CustomSettings != null)
                {
                    // Always save the hole Mask even if it was not dirty!
                    CustomSettings.IsDirty = true;

                    // Write to file.
                    settingsManager.WriteSettings(settingsContext, CustomSettings, settingsKey);
                    retVal = true;
                }

                trace.SetMethodReturnValue(retVal);
                return retVal;
            }
        }

        /// <summary>
        /// Resets the configuration.
        /// </summary>
        /// <param name="programPart"></param>
        /// <returns></returns>
        public bool ResetConfiguration(string programPart)
        {
            using (IMethodTrace trace = Tracer.TraceMethod(Level.Information,Namespace.TraceCategory,this))
            {
                // The null check reads CustomSettings, so resetting a provider that has not loaded
                // yet first runs the load and merge. The stored entry is removed with onDisk set
                // to true. A Create read then replaces the cached field directly, bypassing the
                // load path, so parts and configurations built earlier still refer to the previous
                // layout objects.
                bool retVal = false;

                // Is a configuration exist?
                if (CustomSettings != null)
                {
                    // Remove the setting from the ISettingsManager.
                    settingsManager.RemoveSettings(
                        settingsContext,
                        settingsKey,
                        typeof(MaskConfigurationCustomSettings),
                        true /*onDisk*/
                        );

                    // Create a new settings.
                    customSettings = settingsManager.ReadSettings<MaskConfigurationCustomSettings>(
                        settingsContext, settingsKey, false /*onDisk*/,
                        NotPresentBehavior.Create);
                    retVal = true;
                }

                trace.SetMethodReturnValue(retVal);
                return retVal;
            }
        }

        /// <summary>
        /// Determines whether this instance [can reset configuration] the specified program part.
        /// </summary>
        /// <param name="programPart">The program part.</param>
        /// <returns></returns>
        public bool CanResetConfiguration(string programPart)
        {
            using (IMethodTrace trace = Tracer.TraceMethod(Level.Information,Namespace.TraceCategory,this))
            {
                // Re-reads the store with Empty and isMandatory false instead of checking the
                // cached object. The result is true only when that read returns an object.
                bool retVal = false;

                // Is a configuration exist?
                if (CustomSettings != null)
                {
                    MaskConfigurationCustomSettings tempCustomSettings =
                        settingsManager.ReadSettings<MaskConfigurationCustomSettings>(
                            settingsContext, settingsKey, false /*onDisk*/,
                            NotPresentBehavior.Empty, false /*isMandatory*/);

                    retVal = tempCustomSettings != null;
                }

                trace.SetMethodReturnValue(retVal);
                return retVal;
            }
        }

        /// <summary>
        /// Gets one configuration by (ProgramPart) and ID. {IMaskConfigurationProvider}.
        /// </summary>
        /// <param name="programPart"></param>
        /// <param name="configurationId"></param>
        /// <returns></returns>
        public IAvailableMaskConfiguration GetConfiguration(string programPart, string configurationId)
        {
            using (IMethodTrace trace = Tracer.TraceMethod(Level.Information,Namespace.TraceCategory,this))
            {
                IAvailableMaskConfiguration retVal = null;

                IConfigurableMaskPart part = GetProgramPart(programPart);
                if (part != null)
                {
                    // Compares Id ordinally and ignores case, so 'ABC' finds a configuration with
                    // Id 'abc'. The first match wins; null results when the part or the Id is not
                    // found.
                    retVal = part.Configurations.FirstOrDefault(availableMaskConfiguration =>
                                                                    string.Compare(
                                                                        availableMaskConfiguration.Id,
                                                                        configurationId,
                                                                        StringComparison.OrdinalIgnoreCase) == 0
                        );
                }

                trace.SetMethodReturnValue(retVal);
                return retVal;
            }
        }

        /// <summary>
        /// Gets the one default configuration by (ProgramPart) and ID. {IMaskConfigurationProvider}.
        /// </summary>
        /// <param name="programPart"></param>
        /// <returns></returns>
        public IAvailableMaskConfiguration GetDefaultConfiguration(string programPart)
        {
            using (IMethodTrace trace = Tracer.TraceMethod(Level.Information,Namespace.TraceCategory,this))
            {
                // Picks the first configuration whose DefaultConfiguration is true, in custom-mask
                // order, and returns null when none is flagged.
                IAvailableMaskConfiguration availableMaskConfiguration = GetProgramPart(programPart)?.Configurations.FirstOrDefault(
                    availableMaskConfiguration1 => availableMaskConfiguration1.DefaultConfiguration);
                trace.SetMethodReturnValue(availableMaskConfiguration);
                return availableMaskConfiguration;
            }
        }

        /// <summary>
        /// Checks meta settings of all custom masks for new metafields
        /// and if found append them to the custom masks.
        /// </summary>
        private void CheckMetaSettings()
        {
            using (Tracer.TraceMethod(Level.Information,Namespace.TraceCategory,this))
            {
                // A single flag covers all masks, so any addition in any mask leads to exactly one
                // save at the end.
                bool changed = false;

                foreach (MaskConfigurationCustomMaskSettings customMask in CustomSettings.CustomMasks)
                {
                    MaskConfigurationMetaMaskSettings metaMask = MetaSettings.MetaMasks.FirstOrDefault(
                        m => m.Key == customMask.MetaKey);
                    if (metaMask != null)
                    {
                        // The list holds the same field objects as the array. Position shifts
                        // therefore apply to the stored fields at once, while added fields only
                        // reach the mask when its array is replaced below.
                        IList<MaskConfigurationCustomFieldSettings> customFields =
                            new List<MaskConfigurationCustomFieldSettings>(customMask.CustomFields);

                        // Fields whose AssociatedControl equals their SuperiorControl are skipped.
                        // Missing fields are added in PositionDefault order, so a field added
                        // earlier in this loop is already in the list when it serves as the next
                        // field's anchor.
                        foreach (MaskConfigurationMetaFieldSettings metaField in
                            metaMask.MetaFields
                                .Where(m => m.AssociatedControl != m.SuperiorControl)
                                .OrderBy(m => m.PositionDefault))
                        {
                            // A field counts as present when any custom field carries its Key as
                            // MetaKey. A new field takes the meta defaults for mandatory, sticky
                            // and visible.
                            if (customFields.FirstOrDefault(f => f.MetaKey == metaField.Key) == null)
                            {
                                MaskConfigurationCustomFieldSettings newCustomField =
                                    new MaskConfigurationCustomFieldSettings
                                    {
                                        MetaKey = metaField.Key,
                                        Mandatory = metaField.MandatoryDefault,
                                        Sticky = metaField.StickyDefault,
                                        Visible = metaField.VisibleDefault,
                                        Position =
                                            DetermineNextAvailablePosition(metaMask, metaField, customFields)
                                    };
                                customFields.Add(newCustomField);
                                changed = true;
                            }
                        }

                        if (changed)
                        {
                            customMask.CustomFields = customFields.ToArray();
                        }
                    }
                }

                if (changed)
                {
                    SaveConfiguration(null);
                }
            }
        }

        /// <summary>
        /// Determines the next available position for the current metaField in the current metaMask
        /// </summary>
        /// <remarks>
        /// Also instantly moves existing customFields if appropriate (without saving)
        /// </remarks>
        private static int DetermineNextAvailablePosition(MaskConfigurationMetaMaskSettings metaMask, MaskConfigurationMetaFieldSettings metaField,
            IList<MaskConfigurationCustomFieldSettings> customFields)
        {
            // Places a new field right after its anchor, which is the meta field whose
            // PositionDefault is one less. Example: with custom positions A=1, B=2 and C=3 and the
            // anchor mapped to A, the result is 2, and B and C move to 3 and 4. Without an anchor,
            // or when the anchor has no custom field, the field goes after the highest position,
            // which is 4 in that example. A computed position of 0 or less also falls back to
            // that.
            using (IMethodTrace trace = Tracer.TraceMethod(Level.Information, Namespace.TraceCategory, null))
            {
                int specificPosition = 0;

                MaskConfigurationMetaFieldSettings anchorMetaField = metaMask.MetaFields.FirstOrDefault(mf => mf.PositionDefault == metaField.PositionDefault - 1);

                if (anchorMetaField != null)
                {
                    MaskConfigurationCustomFieldSettings anchorCustomField = customFields.FirstOrDefault(cf => cf.MetaKey == anchorMetaField.Key);
                    if (anchorCustomField != null)
                    {
                        specificPosition = anchorCustomField.Position + 1;
                    }
                }

                if (specificPosition > 0)
                {
                    foreach (MaskConfigurationCustomFieldSettings existingCustomField in customFields.Where(existingCustomField => existingCustomField.Position >= specificPosition))
                    {
                        // always move but do not save
                        existingCustomField.Position++;
                    }

                    trace.SetMethodReturnValue(specificPosition);
                    return specificPosition;
                }

                int nonSpecificPosition = customFields.Select(f => f.Position).DefaultIfEmpty(0).Max() + 1;
                trace.SetMethodReturnValue(nonSpecificPosition);
                return nonSpecificPosition;
            }
        }
    }
}
