/*
 * Holds the add-in settings tree that XmlSerializer reads and writes under an
 * OfficeIntegrationSettings root element. OiSettings owns one use-case parameter block, a list of
 * office components with their source fields, and Outlook, infrastructure and diagnostics blocks.
 * Each block property fills itself on first read when nothing was set or deserialized, so callers
 * never see null. Lists start empty, and the other blocks fall back to a static Default instance
 * of their own class. Each read of a Default builds a new instance, so no settings object shares
 * its fallback block with another.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration
{
    /// <summary>
    /// DMS OfficeIntegration Settings including <br>
    /// - common use-case-parameter <br>
    /// - available office-components referring to source-fields be used by OiProfile's mappings
    /// </summary>
    [XmlRoot("OfficeIntegrationSettings")]
    [XmlSerializerAssembly]
    public sealed class OiSettings
    {
        /// <summary>
        /// Backing fields stay null until a setter, XmlSerializer or the first getter call fills
        /// them.
        /// </summary>
        private OiUseCaseParameter _useCaseParameters;

        private List<OfficeComponent> _officeComponents;

        private OutlookSettings _outlookSettings;

        private InfrastructureSettings _infrastructureSettings;

        private DiagnosticsSettings _diagnosticsSettings;

        /// <summary>
        /// Read and written as the UseCaseParameters element even though the property name is
        /// singular; changing the element name breaks existing settings files.
        /// </summary>
        [XmlElement("UseCaseParameters")]
        public OiUseCaseParameter UseCaseParameter
        {
            // Never returns null: a null field, whether never set or set to null, is replaced by
            // a new Default instance on the next read. Since that instance is not shared, writing
            // its properties through one settings object does not change what any other settings
            // object sees.
            get => _useCaseParameters ?? (_useCaseParameters = OiUseCaseParameter.Default);
            set => _useCaseParameters = value;
        }

        public List<OfficeComponent> OfficeComponents
        {
            // An empty list is created and kept, so callers and XmlSerializer can add components
            // without a null check.
            get => _officeComponents ?? (_officeComponents = new List<OfficeComponent>());
            set => _officeComponents = value;
        }

        public OutlookSettings OutlookSettings
        {
            // Same fallback as UseCaseParameter, using a new OutlookSettings.Default instance.
            get => _outlookSettings ?? (_outlookSettings = OutlookSettings.Default);
            set => _outlookSettings = value;
        }

        public InfrastructureSettings InfrastructureSettings
        {
            get => _infrastructureSettings ?? (_infrastructureSettings = InfrastructureSettings.Default);
            set => _infrastructureSettings = value;
        }

        public DiagnosticsSettings DiagnosticsSettings
        {
            get => _diagnosticsSettings ?? (_diagnosticsSettings = DiagnosticsSettings.Default);
            set => _diagnosticsSettings = value;
        }
    }
    //###################################################################################################################################################
    /// <summary>
    /// DMS OfficeIntegration UseCase-Parameter containing various overall settings <br>
    /// summarized and/or normalized from formly MapMask.exe.config <br>
    /// (= 1:1 successor of FrameworkConfigurator's Generics-Entry in MapMask.exe.config)
    /// </summary>
    public sealed class OiUseCaseParameter
    {
        /// <summary>
        /// Used for all three success delays in Default, so initial filing, archiving and adding to
        /// a document all start at 3.
        /// </summary>
        private const int DefaultDelaySuccessMessage = 3;

        /// <summary>
        /// Used for all three cancel delays in Default, each starting at 1.
        /// </summary>
        private const int DefaultDelayCancelMessage = 1;

        private List<OiDmsMessage> _oiDmsMessages;

        /// <summary>
        /// These values take effect only when the XML has no UseCaseParameters element. When it
        /// does, XmlSerializer builds a fresh instance, so any property missing from the element
        /// keeps its type default, 0 or false, not the value listed here. For example, an element
        /// with only MaskWaitDelay leaves MaskWaitDuration at 0.
        /// </summary>
        internal static OiUseCaseParameter Default => (new OiUseCaseParameter
        {
            MaskWaitDuration = 10000,
            MaskWaitDelay = 250,
            MaskWaitBuffer = 10,
            MaskObserverKeepAliveTime = 500,
            DelaySuccessInitialFiling = DefaultDelaySuccessMessage,
            DelayCancelInitialFiling = DefaultDelayCancelMessage,
            DelaySuccessArchiving = DefaultDelaySuccessMessage,
            DelayCancelArchiving = DefaultDelayCancelMessage,
            DelaySuccessAddToDocument = DefaultDelaySuccessMessage,
            DelayCancelAddToDocument = DefaultDelayCancelMessage,
            OiProfileSelectionCancelConfirmation = true,
            SaveDelayBeforeRetry = 250,
            MaxSaveDelayDuration = 2000,
            UseExistingFileExtension = true,
            SupportMultipleArchivingInAssociationContext = true,
            UseSaveAsWithFileFormat = false,
            
        });

        public int MaskWaitDuration { get; set; }

        public int MaskWaitDelay { get; set; }

        public int MaskWaitBuffer { get; set; }

        public int MaskObserverKeepAliveTime { get; set; }

        public int DelaySuccessInitialFiling { get; set; }

        public int DelayCancelInitialFiling { get; set; }

        public int DelaySuccessArchiving { get; set; }

        public int DelayCancelArchiving { get; set; }

        public int DelaySuccessAddToDocument { get; set; }

        public int DelayCancelAddToDocument { get; set; }

        public bool OiProfileSelectionCancelConfirmation { get; set; }

        /// <summary>
        /// Written as a Messages element containing Message items, each with id and turnOff
        /// attributes.
        /// </summary>
        [XmlArray(ElementName = "Messages")]
        [XmlArrayItem(ElementName = "Message", Type = typeof(OiDmsMessage))]
        public List<OiDmsMessage> OiDmsMessages
        {
            // An absent Messages element leaves an empty list, never null.
            get => _oiDmsMessages ?? (_oiDmsMessages = new List<OiDmsMessage>());
            set => _oiDmsMessages = value;
        }

        public int SaveDelayBeforeRetry { get; set; }
        
        public int MaxSaveDelayDuration { get; set; }

        public bool UseExistingFileExtension { get; set; }

        public bool SupportMultipleArchivingInAssociationContext { get; set; }

        public bool UseSaveAsWithFileFormat { get; set; }
    }
    //###################################################################################################################################################
    /// <summary>
    /// DMS OfficeIntegration configuration of an available OfficeComponent <br>
    /// containing all source-fields of the corresponding office application type <br>
    /// (to be used by OiProfile's mappings) <br>
    /// (= successor of FrameworkConfigurator's GenericDataEntry in MapMask.exe.config)
    /// </summary>
    public sealed class OfficeComponent
    {
        private List<SourceField> _sourceFields;

        /// <summary>
        /// Stored as the name attribute; XmlSerializer writes the enum member name, and reading
        /// fails on text that names no member.
        /// </summary>
        [XmlAttribute("name")]
        public OiApplication ApplicationName { get; set; }

        /// <summary>
        /// Each source field becomes one Field element inside SourceFields; the list is created
        /// empty on first read.
        /// </summary>
        [XmlArray("SourceFields")]
        [XmlArrayItem(ElementName = "Field", Type = typeof(SourceField))]
        public List<SourceField> SourceFields
        {
            get => _sourceFields ?? (_sourceFields = new List<SourceField>());
            set => _sourceFields = value;
        }
    }
    //###################################################################################################################################################
    /// <summary>
    /// DMS OfficeIntegration configuration of an available SourceField within an OfficeComponent
    /// (to be used by OiProfile's mappings) - (= successor of GenericDataEntry in MapMask.exe.config)
    /// </summary>
    public sealed class SourceField
    {
        /// <summary>
        /// Name and Type are child elements here, whereas OfficeComponent keeps its application as
        /// an attribute.
        /// </summary>
        [XmlElement("Name")]
        public string FieldName { get; set; }

        /// <summary>
        /// Uses the same SourceType enum as FieldMapping.SourceType.
        /// </summary>
        [XmlElement("Type")]
        public SourceType FieldType { get; set; }
    }
    //###################################################################################################################################################
    /// <summary>
    /// Message(s) displayed/cancelled by used use-cases (via MessageBroker)
    /// </summary>
    public sealed class OiDmsMessage
    {
        /// <summary>
        /// message-id as declared in each MessageProxy class of the DmsMessages-assembly
        /// </summary>
        [XmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>
        /// turn off the display of the message within use-cases?
        /// </summary>
        [XmlAttribute("turnOff")]
        public bool TurnOff { get; set; }
    }
    //###################################################################################################################################################
    /// <summary>
    /// DMS OfficeIntegration settings concerning Outlook
    /// </summary>
    public sealed class OutlookSettings
    {
        /// <summary>
        /// Applies only when the XML lacks an OutlookSettings element. A partial element leaves
        /// missing strings null and numbers 0, so SaveFormat would be null rather than the format
        /// text listed here.
        /// </summary>
        internal static OutlookSettings Default => (new OutlookSettings
        {
            SaveFormat = "olMSGUnicode",
            AttachmentPathDeleteTimeout = 500,
            AttachmentPathDeleteRepeatCount = 5,
            WaitTimeErrorMessageWhenArchivingMultipleDocuments = 2000,
            DisableGuardOfNativeObjectForSendMode = true
        });

        public string SaveFormat { get; set; }

        public int AttachmentPathDeleteRepeatCount { get; set; }

        public int AttachmentPathDeleteTimeout { get; set; }

        public int WaitTimeErrorMessageWhenArchivingMultipleDocuments { get; set; }

        public bool DisableGuardOfNativeObjectForSendMode { get; set; }
    }
    //###################################################################################################################################################
    /// <summary>
    /// DMS OfficeIntegration infrastructure settings (logging, delays, repeat counts)
    /// </summary>
    public sealed class InfrastructureSettings
    {
        /// <summary>
        /// Same rule as the other defaults: the block is used whole when the element is missing and
        /// is not merged into a partial element, so an element listing only DaysToRetainLogfiles
        /// leaves RepeatCountForFileDelete at 0.
        /// </summary>
        internal static InfrastructureSettings Default => (new InfrastructureSettings
        {
            DaysToRetainLogfiles = 2,
            DelayForWindowActivation = 50,
            DelayForControlFocusing = 50,
            DelayForFileDelete = 250,
            RepeatCountForFileDelete = 4,
            CloseApplicationWithLastDocument = true,
            ApplicationQuitDelay = 100,
            KeyDownProcessingTimerInterval = 300
        });

        public int DaysToRetainLogfiles { get; set; }

        public int DelayForWindowActivation { get; set; }

        public int DelayForControlFocusing { get; set; }

        public int DelayForFileDelete { get; set; }

        public int RepeatCountForFileDelete { get; set; }

        public bool CloseApplicationWithLastDocument { get; set; }

        public int ApplicationQuitDelay { get; set; }

        public int KeyDownProcessingTimerInterval { get; set; }
    }
    //###################################################################################################################################################
    /// <summary>
    /// DMS OfficeIntegration diagnostics settings
    /// </summary>
    public sealed class DiagnosticsSettings
    {
        /// <summary>
        /// With DiagnosticsSettings missing, ShowDocumentMetadata is false, the same value a fresh
        /// deserialized instance has, so here the two paths agree.
        /// </summary>
        internal static DiagnosticsSettings Default => (new DiagnosticsSettings
        {
            ShowDocumentMetadata = false
        });

        public bool ShowDocumentMetadata { get; set; }
    }
    //###################################################################################################################################################
}
