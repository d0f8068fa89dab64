/*
 * Defines the shared vocabulary and contracts of the settings area for automatic document
 * analysis. The constant classes hold lookup keys: resource keys for texts and images, smart part
 * keys, stack attribute names, state keys and fully qualified type-catalog names. The interfaces
 * describe the settings steps as work items. Most of them extend ISettingsWorkItemBase, which
 * gives each step a dirty flag, a smart part to display and a Run entry point.
 * IPeaSettingsWorkItem stands apart: it loads the mapping views and saves everything, reporting
 * the outcome as a SettingsSaveError.
 */
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using Torderel.Framework.PresentationModel.SmartParts;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace PeldeRel.Pea.Client.Base.InternalInterface.Globals
{
    /// <summary>
    /// Each nested class groups the keys used by one settings view or by one kind of resource. The
    /// values are lookup keys, not display text. Renaming a constant only affects callers in code,
    /// but changing a value changes which resource entry is looked up.
    /// </summary>
    public static class ResourceKeys
    {
        public static class AssignmentMapping
        {
            public const string Title = "SettingsAssignmentMappingView_Title";
            public const string Description = "SettingsAssignmentMappingView_Description";
            public const string AutoMapping = "SettingsAssignmentMappingView_AutoMapping";
            public const string DeleteMapping = "SettingsAssignmentMappingView_DeleteMapping";
            public const string ViewLoading = "SettingsAssignmentMappingView_Loading";
            public const string ViewAddItem = "SettingsAssignmentMappingView_AddItem";
            public const string TypeAssignment = "SettingsAssignmentMappingType_Assignment";
            public const string TypeService = "SettingsAssignmentMappingType_Service";
            public const string Legend = "SettingsAssignmentMappingView_Legend";
        }
        
        /// <summary>
        /// Holds keys shared across the settings views and the analysis status texts.
        /// ContextMenuAnalyseIcon is an image key even though it sits here rather than in Images.
        /// </summary>
        public static class Common
        {
            public const string NoReadingRights = "SettingsPeaView_NoReadingRights";
            public const string NoWritingRights = "SettingsPeaView_NoWritingRights";
            public const string GlobalSettings = "SettingsPeaView_GlobalSettings";
            public const string DocumentAnalysedText = "DocumentAnalysed_Text";
            public const string DocumentWaitingText = "DocumentWaiting_Text";
            public const string DocumentAnalysisPossibleText = "DocumentAnalysisPossible_Text";
            public const string DocumentAnalysisNotPossibleText = "DocumentAnalysisNotPossible_Text";
            public const string SettingsPeaTitleText = "SettingsPeaTitle_Text";
            public const string SettingsPeaDescriptionText = "SettingsPeaDescription_Text";
            public const string ActivatePeaText = "ActivatePea_Text";
            public const string TrayContentColumnName = "TrayContentColumnName_Text";
            public const string ContextMenuAnalyse = "ContextMenuAnalyse_Text";
            public const string ContextMenuAnalyseIcon = "ContextMenuAnalyseIcon_ImageIcon";
        }

        public static class Configuration
        {
            public const string Title = "SettingsConfigurationView_Title";
            public const string Description = "SettingsConfigurationView_Description";
            public const string CaptionTimeSpan = "SettingsConfigurationView_CaptionTimeSpan";
            public const string TimeSpanUnit = "SettingsConfigurationView_TimeSpanUnit";
            public const string CaptionDateStart = "SettingsConfigurationView_CaptionDateStart";
            public const string CaptionDateEnd = "SettingsConfigurationView_CaptionDateEnd";
            public const string TimeSpanError = "SettingsConfigurationView_TimeSpanErrorTooltip";
        }

        /// <summary>
        /// Title and Description use the exclusion-list prefix. The remaining keys in this group
        /// use the subject-mapping prefix, so their values are shared in form with SubjectMapping
        /// rather than unique to this view.
        /// </summary>
        public static class ExclusionList
        {
            // common
            public const string Title = "SettingsExclusionListView_Title";
            public const string Description = "SettingsExclusionListView_Description";
            public const string InputDataPrompt = "SettingsSubjectMappingView_InputDataPrompt";
            public const string NoDataPrompt = "SettingsSubjectMappingView_NoDataPrompt";

            // tasks
            public const string DeleteClient = "SettingsSubjectMappingView_DeleteClient";
            public const string AddClient = "SettingsSubjectMappingView_AddClient";
        }

        /// <summary>
        /// Unlike the other groups, these values name image resources rather than text entries.
        /// They are used as they stand.
        /// </summary>
        public static class Images
        {
            // common
            public const string ErrorIcon = "FI_Fehler";
            public const string InformationIcon = "FI_Information";
            public const string WarningIcon = "SI_Warnung";
            public const string LoadingIcon = "Uhr_klein_animation";
            public const string AddIcon = "FI_Hinzufuegen";
            public const string DeleteIcon = "FI_Loeschen";
            public const string SettingsPeaTitleImage = "FI_Automatisch_ImageIcon";
            public const string ActivatePeaIcon = "ActivatePea_ImageIcon";
            public const string DocumentAnalyzedImage = "DocumentAnalyzed_ImageIcon";
            public const string DocumentWaitForAnalysisImage = "DocumentWaitForAnalysis_ImageIcon";
            public const string AnalysisPossibleImage = "AnalysisPossible_ImageIcon";
            public const string AnalysisNotPossibleImage = "AnalysisNotPossible_ImageIcon";
            public const string AnalysisErrorOccurredImage = "AnalysisErrorOccurred_ImageIcon";
        }

        /// <summary>
        /// Keys for the parts of the settings message view, such as its title and the error, action
        /// and reason texts.
        /// </summary>
        public static class Message
        {
            public const string Title = "SettingsPeaMessage_Title";
            public const string Error = "SettingsPeaMessage_Error";
            public const string Action = "SettingsPeaMessage_Action";
            public const string Reason = "SettingsPeaMessage_Reason";
        }

        public static class SettingsHints
        {
            public const string DeleteText = "SettingsHintDelete_Text";
            public const string TransferDataText = "SettingsHintTransferData_Text";
        }

        public static class SubjectMapping
        {
            // common
            public const string Title = "SettingsSubjectMappingView_Title";
            public const string Description = "SettingsSubjectMappingView_Description";

            // tasks
            public const string AutoMapping = "SettingsSubjectMappingView_AutoMapping";
            public const string ResetMapping = "SettingsSubjectMappingView_ResetMapping";
            public const string ViewLoading = "SettingsSubjectMappingView_Loading";
            public const string Legend = "SettingsSubjectMappingView_Legend";
        }
    }

    /// <summary>
    /// nameof on a constant's own identifier yields that identifier. For example,
    /// SettingsPeaAssignmentMappingView has the value "SettingsPeaAssignmentMappingView". Renaming
    /// any of these constants therefore changes its value as well.
    /// </summary>
    public static class SmartPartKeys
    {
        public const string SettingsPeaAssignmentMappingView = nameof(SettingsPeaAssignmentMappingView);
        public const string SettingsPeaSubjectMappingView = nameof(SettingsPeaSubjectMappingView);
        public const string SettingsPeaExclusionListView = nameof(SettingsPeaExclusionListView);
        public const string SettingsPeaMessageView = nameof(SettingsPeaMessageView);
        public const string SettingsPeaConfigureView = nameof(SettingsPeaConfigureView);
    }

    /// <summary>
    /// StackAttributes.TimeSpan and StateKeys.TimeSpan both evaluate to "TimeSpan". Code that
    /// compares keys by value cannot tell the two apart.
    /// </summary>
    public static class StackAttributes
    {
        // stack attributes
        public const string Date = "CurrentDate";
        public const string TimeSpan = "TimeSpan";
    }

    /// <summary>
    /// Every value here comes from nameof, so each key equals its constant's name. TimeSpan,
    /// StartDate, IsTimeSpanNull and IsTimeSpanEditable belong to the configuration step, and
    /// ExcludedClients and ClientsToRemove match the members of IPeaExcludedListWorkItem.
    /// </summary>
    public static class StateKeys
    {
        // common
        public const string AssignmentMappings = nameof(AssignmentMappings);
        public const string AssignmentTypes = nameof(AssignmentTypes);
        public const string AssignmentTypesBrowsingDataSet = nameof(AssignmentTypesBrowsingDataSet);
        public const string AreAssignmentMappingsEditable = nameof(AreAssignmentMappingsEditable);
        public const string ServiceTypes = nameof(ServiceTypes);
        public const string DocumentTypeGroups = nameof(DocumentTypeGroups);
        public const string SubjectMappings = nameof(SubjectMappings);
        public const string SubjectEntries = nameof(SubjectEntries);
        public const string SuppressSubjectEntryChanges = nameof(SuppressSubjectEntryChanges);
        public const string AreSubjectsEditable = nameof(AreSubjectsEditable);
        public const string ExcludedClients = nameof(ExcludedClients);
        public const string ClientsToRemove = nameof(ClientsToRemove);
        public const string IsListVisible = nameof(IsListVisible);
        public const string TimeSpan = nameof(TimeSpan);
        public const string StartDate = nameof(StartDate);
        public const string IsTimeSpanNull = nameof(IsTimeSpanNull);
        public const string IsTimeSpanEditable = nameof(IsTimeSpanEditable);
    }

    /// <summary>
    /// Each value joins the presentation namespace with a type name. Because both operands are
    /// constants, the result is still a constant expression and can be used wherever a const string
    /// is required.
    /// </summary>
    public static class TypeCatalogKeys
    {
        public const string SettingsPeaAssignmentMappingView = "PeldeRel.Pea.Client.Base.Presentation" + ".SettingsPeaAssignmentMappingView";

        public const string SettingsPeaAssignmentMappingControl = "PeldeRel.Pea.Client.Base.Presentation"+ ".SettingsPeaAssignmentMappingControl";

        public const string SettingsPeaSubjectMappingView = "PeldeRel.Pea.Client.Base.Presentation" + ".SettingsPeaSubjectMappingView";

        public const string SettingsPeaExclusionListView = "PeldeRel.Pea.Client.Base.Presentation" + ".SettingsPeaExclusionListView";

        /// <summary>
        /// The type name appended here is "SettingsPeaMessage", so this value does not end in
        /// "View" like the key's name does.
        /// </summary>
        public const string SettingsPeaMessageView = "PeldeRel.Pea.Client.Base.Presentation" + ".SettingsPeaMessage";

        public const string SettingsPeaConfigureView = "PeldeRel.Pea.Client.Base.Presentation" + ".SettingsPeaConfigureView";

        public const string SettingsPeaView = "PeldeRel.Pea.Client.Base.Presentation" + ".SettingsPeaView";
    }
}

namespace PeldeRel.Pea.Client.Base.InternalInterface.Workflow
{
    /// <summary>
    /// The assignment-mapping step. AssignmentMappings exposes the current mappings, and
    /// UpdateMapping receives a single entry as a pair of an int key and its AssignmentMapping.
    /// </summary>
    public interface IPeaAssignmentMappingWorkItem : ISettingsWorkItemBase
    {
        AssignmentMappingDictionary AssignmentMappings { get; }

        void GetAssignmentAndServiceTypes();

        void ResetMappings();

        void LoadMappings();

        void UpdateMapping(KeyValuePair<int, AssignmentMapping> assignmentMapping);
    }

    /// <summary>
    /// Both the time span and the derived start date travel as strings. GetStartDate computes the
    /// start from the span it is given rather than from the TimeSpan property, so a caller can
    /// preview a date for an unsaved value.
    /// </summary>
    public interface IPeaConfigureWorkItem : ISettingsWorkItemBase
    {
        string TimeSpan { get; }
        string GetStartDate(string timeSpan);
    }

    /// <summary>
    /// Both lists are BindingList instances, which raise ListChanged on adds and removes. Views
    /// bound to them see changes without being refreshed by hand. ClientsToRemove is kept
    /// separately from ExcludedClients.
    /// </summary>
    public interface IPeaExcludedListWorkItem : ISettingsWorkItemBase
    {
        BindingList<ITaxClient> ExcludedClients { get; }

        BindingList<ITaxClient> ClientsToRemove { get; }
    }

    /// <summary>
    /// Does not extend ISettingsWorkItemBase, so it has no IsDirty, SmartPart or Run of its own.
    /// Failure of SaveSettings is reported through the returned SettingsSaveError rather than
    /// declared as an exception.
    /// </summary>
    public interface IPeaSettingsWorkItem
    {
        void LoadSubjectMappingView();

        void LoadAssignmentMappingView();

        SettingsSaveError SaveSettings();
    }

    /// <summary>
    /// Also standalone. DoSilentMapping returns nothing, so callers get no result from this
    /// contract.
    /// </summary>
    public interface IPeaSilentSubjectMappingWorkItem
    {
        void DoSilentMapping();
    }

    /// <summary>
    /// The subject-mapping step, with LoadMappings, ResetMappings and TryAutoMapping acting on the
    /// dictionary exposed by SubjectMappings.
    /// </summary>
    public interface IPeaSubjectMappingWorkItem : ISettingsWorkItemBase
    {
        void LoadMappings();

        SubjectMappingDictionary SubjectMappings { get; }

        void ResetMappings();

        void TryAutoMapping();
    }

    /// <summary>
    /// The common contract of the settings steps. IsDirty has a public setter, so the owner of a
    /// step can both read the flag and clear it. SmartPart is the view the step shows, and Run
    /// starts the step.
    /// </summary>
    public interface ISettingsWorkItemBase
    {
        bool IsDirty { get; set; }

        ISmartPart SmartPart { get; }

        void Run();
    }
}
