/*
 * Holds the string constants the mapper shares: action names, component identifiers, file names,
 * message identifiers, resource keys, view keys and state keys. Keeping them in one place makes
 * every caller use the same literal, because the compiler cannot catch a typo in a repeated
 * string.
 */
namespace PeldeRel.Migration.CustomFieldMapper.Interface
{
    /// <summary>
    /// The string value identifies an action, not the member name. For SaveMapping and
    /// SelectDmsField the value and the name differ.
    /// </summary>
    public static class ActionKeys
    {
        public const string SelectClassicField = "SelectClassicField";
        public const string AddMapping = "AddMapping";
        public const string RemoveMapping = "RemoveMapping";
        public const string SaveMapping = "SaveMappings";
        public const string SelectDmsField = "SelectedDmsField";
        public const string SetTitleField = "SetTitleField";
        public const string ShowException = "ShowException";
    }

    /// <summary>
    /// Component identifiers, used exactly as written.
    /// </summary>
    public static class ComponentKeys
    {
        public const string Migration = "K0000264";
        public const string ClassicAppComponents = "K0005198";
        public const string ClassicServer = "K0000128";
        public const string ClassicClient = "K0000150";
    }

    /// <summary>
    /// These are bare file names with no directory. The code that uses them decides where they are
    /// looked up.
    /// </summary>
    public static class FileNames
    {
        public const string CustomDmsFieldsConfigFile = "PeldeRel.Migration.CustomFieldMapper.CustomDmsFields.config";
        public const string WhiteListClassicFieldsConfigFile = "PeldeRel.Migration.CustomFieldMapper.DefaultClassicFieldsWhiteList.config";
        public const string DefaultClassicFieldsConfigFile = "ProstConfiguration.xml";
        public const string AllClassicFieldsConfigFile = "I_ARCHIV.ddc";
        public const string FieldMappingFile = "IndFieldsMapping.xml";
    }

    /// <summary>
    /// Message identifiers for the saved confirmation, the overwrite question and the not-saved
    /// error.
    /// </summary>
    public static class MessageIds
    {
        public const string MappingSavedInformation = "CFM1000";
        public const string OverwriteMappingQuestion = "CFM1001";
        public const string MappingNotSavedException = "CFM1002";
    }

    /// <summary>
    /// Keys into the resources for texts and images. For WaitingClock and ErrorImage the value is
    /// an image's resource name, not a copy of the constant name.
    /// </summary>
    public static class ResourceKeys
    {
        public const string ApplicationName = "ApplicationName";
        public const string WaitingClock = "Uhr_32x32";
        public const string WaitingText = "WaitingViewText";
        public const string DmsClassicFieldText = "DmsClassicFieldText";
        public const string DmsFieldText = "DmsFieldText";
        public const string MappingTitleText = "MappingTitleText";
        public const string AddMappingText = "AddMappingText";
        public const string SaveMappingText = "SaveMappingText";
        public const string RemoveMappingHintText = "RemoveMappingHintText";
        public const string NoMappingHintText = "NoMappingHintText";
        public const string TitleFieldErrorProviderText = "TitleFieldErrorProviderText";
        public const string ErrorImage = "FI_Exception_32x32";
        public const string ApplicationStartError = "ApplicationStartError";
        public const string ApplicationStartErrorClassicMissing = "ApplicationStartErrorClassicMissing";
        public const string ApplicationStartErrorGettingFieldData = "ApplicationStartErrorGettingFieldData";
        public const string ApplicationStartErrorCheckingEnvironment = "ApplicationStartErrorCheckingEnvironment";
    }

    /// <summary>
    /// Keys for the views. Each one is a dotted name that stays unique.
    /// </summary>
    public static class SmartPartKeys
    {
        public const string WaitingSmartPart = "PeldeRel.Migration.CustomFieldMapper.SmartParts.WaitingSmartPart";
        public const string MappingSmartPart = "PeldeRel.Migration.CustomFieldMapper.SmartParts.MappingSmartPart";
        public const string ErrorSmartPart = "PeldeRel.Migration.CustomFieldMapper.SmartParts.ErrorSmartPart";
    }

    /// <summary>
    /// Keys under which the classic fields, custom fields and last error are kept as shared state.
    /// The shared dotted prefix keeps them apart from other keys.
    /// </summary>
    public static class StateKeys
    {
        public const string ClassicFields = "PeldeRel.Migration.CustomFieldMapper.StateKeys.ClassicFields";
        public const string DmsFields = "PeldeRel.Migration.CustomFieldMapper.StateKeys.DmsFields";
        public const string Error = "PeldeRel.Migration.CustomFieldMapper.StateKeys.Error";
    }
}
