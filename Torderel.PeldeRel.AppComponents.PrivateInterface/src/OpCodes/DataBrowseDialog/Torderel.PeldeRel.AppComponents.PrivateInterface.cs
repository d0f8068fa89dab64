/*
 * Declares fixed trace codes as static readonly OPCode fields, grouped by tool and then by module,
 * plus two serializable exception bases. Each abstract component class fixes a COMPONENT constant
 * and a protected Module enum. Each sealed module class selects one enum member as its private
 * MODULE and builds every field through its own private Create. Create passes the domain, the
 * literal 9, COMPONENT, the module's integer value and the running number to the OPCode
 * constructor. Because Create reads only constants, the fields can be read in any order and need
 * no setup call. The exception classes only forward their constructors to DmsBaseException.
 */
using System;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.DataBrowseDialog {
    
    
    /// <summary>
    /// Modul zum message Code.
    /// </summary>
    public sealed class DataBrowseModule : MicropartsComponent
    {
        /// <summary>
        /// The Module enum and COMPONENT are inherited from MicropartsComponent, so only the choice
        /// of member is made here; the cast in Create turns that member into the integer passed as
        /// the module argument.
        /// </summary>
        private const Module MODULE = Module.DataBrowseDialog;

        
        /// <summary>
        /// Running numbers here are not contiguous (4, 5, 9 and 10, among others, are unused). A
        /// new code needs a number not yet taken in this class, since two fields with the same
        /// number would be built from identical arguments.
        /// </summary>
        public static readonly OPCode StartBrowsing = Create(1);
        public static readonly OPCode ShutDown = Create(2);
        public static readonly OPCode GetWorkItemStartUp = Create(3);
        public static readonly OPCode ShowDataBrowseDialog = Create(6);
        public static readonly OPCode RefreshData = Create(7);
        public static readonly OPCode SetSelectedDataRow = Create(8);
        /// <summary>
        /// From here on, most browsed entities get a count code followed by a read-by-filter code
        /// with the next number, for example 11 and 12 for clients and 45 and 46 for employees.
        /// </summary>
        public static readonly OPCode GetClientCount = Create(11);
        public static readonly OPCode ReadClientsByFilter = Create(12);
        public static readonly OPCode GetOrderCount = Create(15);
        public static readonly OPCode ReadOrderByFilter = Create(16);
        public static readonly OPCode GetCasefileCount = Create(21);
        public static readonly OPCode ReadCasefileByFilter = Create(22);
        public static readonly OPCode GetDebCredCount = Create(26);
        public static readonly OPCode ReadDebCredByFilter = Create(27);
        public static readonly OPCode GetCompanyNominalAccountCount = Create(31);
        public static readonly OPCode ReadCompanyNominalAccountsByFilter = Create(32);
        public static readonly OPCode GetCompanyCostUnitCount = Create(36);
        public static readonly OPCode ReadCompanyCostUnitsByFilter = Create(37);
        public static readonly OPCode GetCompanyCostCentreCount = Create(41);
        public static readonly OPCode ReadCompanyCostCentresByFilter = Create(42);
        public static readonly OPCode GetEmployeeCount = Create(45);
        public static readonly OPCode ReadEmployeesByFilter = Create(46);
        public static readonly OPCode GetPersonCount = Create(47);
        public static readonly OPCode ReadPersonsByFilter = Create(48);
        public static readonly OPCode GetSeminarCount = Create(49);
        public static readonly OPCode ReadSeminarsByFilter = Create(50);
        public static readonly OPCode GetFileNumberCount = Create(51);
        public static readonly OPCode ReadFileNumbersByFilter = Create(52);
        public static readonly OPCode GetEventCount = Create(53);
        public static readonly OPCode ReadEventsByFilter = Create(54);

        /// <summary>
        /// This method is private to the class, so each module class carries its own copy bound to
        /// its own MODULE. Every field in this class calls it with a number only, so tags always
        /// take the default(OPCodeTags) value.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
        }
    }
}
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.PurgeTool {
    
    
    /// <summary>
    /// Modul zum message Code.
    /// Range 60000-60099
    /// </summary>
    public sealed class MainWorkFlowModule : PurgeToolComponent
    {
        /// <summary>
        /// MainWorkFlow is the second member of PurgeToolComponent.Module, so (int)MODULE is 1.
        /// PurgeDocuments therefore reaches the OPCode constructor as component PurgeTool, module
        /// 1, running number 1.
        /// </summary>
        private const Module MODULE = Module.MainWorkFlow;

        public static readonly OPCode PurgeDocuments = Create(1);
        public static readonly OPCode WriteProgramStatisticData = Create(2);
        public static readonly OPCode HandlePurgeSuccess = Create(3);
        public static readonly OPCode HandlePurgeFailed = Create(4);
        public static readonly OPCode OnRunStarted = Create(5);

        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
        }
    }
    
    
    /// <summary>
    /// Modul zum message Code.
    /// Range 60000-60099
    /// </summary>
    public sealed class DateBaseAccessModule : PurgeToolComponent
    {
        /// <summary>
        /// Module.DataBaseAccess has the value 2 in PurgeToolComponent's enum, so these eight codes
        /// are built with module 2 and running numbers 1 to 8 with no gaps.
        /// </summary>
        private const Module MODULE = Module.DataBaseAccess;

        public static readonly OPCode ReadPurgeDocuments = Create(1);
        public static readonly OPCode DeletePurgedDocument = Create(2);
        public static readonly OPCode WritePurgeDocumentFailed = Create(3);
        public static readonly OPCode GetQueuedDocumentCount = Create(4);
        public static readonly OPCode SetPurgeDocumentInProgress = Create(5);
        public static readonly OPCode SetPurgeDocumentUnlock = Create(6);
        public static readonly OPCode GetLockedDocumentCount = Create(7);
        public static readonly OPCode GetWorkableDocumentCount = Create(8);

        /// <summary>
        /// This is the same body as the other Create methods in this namespace; the result differs
        /// only through this class's MODULE.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
        }
    }
    
    
    /// <summary>
    /// Modul zum message Code.
    /// Range 60000-60099
    /// </summary>
    public abstract class PurgeToolComponent : Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.DmsApplication
    {
        /// <summary>
        /// Module in der PurgeToolAppComponents
        /// </summary>
        protected enum Module
        {
            /// <summary>
            /// Members take their integer values from their position (None 0, MainWorkFlow 1,
            /// DataBaseAccess 2, ProgramStatistic 3), and those integers go into every code of the
            /// module classes. Inserting or reordering members would renumber existing codes;
            /// adding new members at the end leaves the current values unchanged.
            /// </summary>
            None,
            MainWorkFlow,
            DataBaseAccess,
            ProgramStatistic
        }

        /// <summary>
        /// Every module class in this namespace shares this constant through inheritance. Being
        /// const, it is compiled into each Create call, so changing it moves all PurgeTool codes at
        /// once.
        /// </summary>
        protected const DmsApplication.Component COMPONENT = Component.PurgeTool;
    }
    
    
    /// <summary>
    /// Modul zum message Code.
    /// Range 60000-60099
    /// </summary>
    public sealed class ProgramStatisticModule : PurgeToolComponent
    {
        /// <summary>
        /// ProgramStatistic has value 3 here, and the same name and value appear in the
        /// DmsStatistic and AnalyseDocumentReferences enums. The three TraceAction fields therefore
        /// differ only in the COMPONENT they pass.
        /// </summary>
        private const Module MODULE = Module.ProgramStatistic;

        public static readonly OPCode TraceAction = Create(1);

        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
        }
    }
}
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.DocumentActions {
    
    
    /// <summary>
    /// Modul zum message Code.
    /// </summary>
    public sealed class DocumentActionsModule : AppComponentsComponent
    {
        /// <summary>
        /// Module and COMPONENT are inherited from AppComponentsComponent, unlike the other tools
        /// in this document, whose component base classes are declared next to their modules.
        /// </summary>
        private const Module MODULE = Module.DocumentActions;

        /// <summary>
        /// Numbers come in groups with gaps between them: 1 and 2 for the two services, 11 to 13
        /// beginning with the purge workflow, and 21 for the delete workflow.
        /// </summary>
        public static readonly OPCode DmsPurgeService = Create(1);
        public static readonly OPCode DmsDeleteService = Create(2);
        public static readonly OPCode PurgeDocumentsWorkflow = Create(11);
        public static readonly OPCode CreateDataQualityInfoForDocument = Create(12);
        public static readonly OPCode ShowReportDialogForCurrentWorkflow = Create(13);
        public static readonly OPCode DeleteDocumentsWorkflow = Create(21);
        
        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
        }
    }
}
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.DmsStatistic {
    
    
    /// <summary>
    /// Modul zum message Code.
    /// Range 61000-61099
    /// </summary>
    public sealed class DateBaseAccessModule : DmsStatisticComponent
    {
        /// <summary>
        /// In DmsStatisticComponent, DataBaseAccess is the fifth member, with value 4, while it has
        /// value 2 in the PurgeTool and AnalyseDocumentReferences enums. These enums are separate
        /// types, so equal member names carry no shared value.
        /// </summary>
        private const Module MODULE = Module.DataBaseAccess;

        public static readonly OPCode ReadStatisticValue = Create(1);
        public static readonly OPCode TruncateTable = Create(2);
        public static readonly OPCode WriteStatisticValue = Create(3);
        public static readonly OPCode ReadStatisticValues = Create(4);
        public static readonly OPCode DmsDataBasePathFromConfigDb = Create(5);
        public static readonly OPCode DocOrgDataBasePathFromConfigDb = Create(6);
        public static readonly OPCode ReadStatisticStringValue = Create(7);
        public static readonly OPCode CheckIfTableWithNoPermissionExists = Create(8);
        public static readonly OPCode DocTrayDataBasePathFromConfigDb = Create(9);

        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
        }
    }
    
    
    /// <summary>
    /// Modul zum message Code.
    /// Range 61000-61099
    /// </summary>
    public sealed class FileSystemAccessModule : DmsStatisticComponent
    {
        /// <summary>
        /// FileSystemAcces is the last member of this component's enum, with value 5; the six codes
        /// below follow one another with no gaps.
        /// </summary>
        private const Module MODULE = Module.FileSystemAcces;

        public static readonly OPCode GetIniPath = Create(1);
        public static readonly OPCode GetDriveCount = Create(2);
        public static readonly OPCode FieldRulesUsed = Create(3);
        public static readonly OPCode GetMissingDataFiles = Create(4);
        public static readonly OPCode GetMissingHeaderFiles = Create(5);
        public static readonly OPCode GetMissingDataAndHeaderFiles = Create(6);

        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
        }
    }

   /// <summary>
   /// Basisklasse fuer DMSStatistic opCodes
   /// Range 61000-61099
   /// </summary>
   public abstract class DmsStatisticComponent : Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.DmsApplication
   {
      /// <summary>
      /// Module in der AppComponents.DmsStatistic
      /// </summary>
      protected enum Module
      {
         /// <summary>
         /// Declaration order gives None 0, Writer 1, Reader 2, ProgramStatistic 3, DataBaseAccess
         /// 4 and FileSystemAcces 5. These integers enter every DmsStatistic code, so existing
         /// members have to keep their positions, and new ones go last.
         /// </summary>
         None,
         Writer,
         Reader,
         ProgramStatistic,
         DataBaseAccess,
         FileSystemAcces
      }

      /// <summary>
      /// This constant is what keeps this namespace's DateBaseAccessModule and
      /// ProgramStatisticModule codes apart from the same-named classes in the PurgeTool and
      /// AnalyseDocumentReferences namespaces.
      /// </summary>
      protected const DmsApplication.Component COMPONENT = Component.DmsStatistic;
   }


   /// <summary>
   /// Modul zum message Code.
   /// Range 61000-61099
   /// </summary>
   public sealed class ProgramStatisticModule : DmsStatisticComponent
   {
      private const Module MODULE = Module.ProgramStatistic;

      public static readonly OPCode TraceAction = Create(1);
      /// <summary>
      /// TraceSource exists only in this component's ProgramStatisticModule; the PurgeTool and
      /// AnalyseDocumentReferences versions stop at TraceAction.
      /// </summary>
      public static readonly OPCode TraceSource = Create(2);

      private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
      {
         return new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
      }
   }


   /// <summary>
   /// Modul zum message Code.
   /// Range 61000-61099
   /// </summary>
   public sealed class ReaderWorkItemModule : DmsStatisticComponent
   {
      /// <summary>
      /// Reader has value 2. OnRunStarted here and in WriterWorkItemModule both use running number
      /// 1, but they are built with different module values (2 and 1).
      /// </summary>
      private const Module MODULE = Module.Reader;

      public static readonly OPCode OnRunStarted = Create(1);
      public static readonly OPCode SendStatistic = Create(2);
      public static readonly OPCode ReadyForSendFrequencyOfUse = Create(3);
      public static readonly OPCode ReadyForSendCustomParameter = Create(4);

      private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
      {
         return new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
      }
   }


   /// <summary>
   /// Modul zum message Code.
   /// Range 61000-61099
   /// </summary>
   public sealed class WriterWorkItemModule : DmsStatisticComponent
   {
      /// <summary>
      /// Writer has value 1, the lowest value any module class in this namespace selects.
      /// </summary>
      private const Module MODULE = Module.Writer;

      public static readonly OPCode OnRunStarted = Create(1);
      public static readonly OPCode WriteStatistic = Create(2);
      /// <summary>
      /// A field named ReadStatisticValues also exists in DateBaseAccessModule, as number 4 under
      /// module 4. Here it is number 3 under module 1, so the two are built from different
      /// arguments despite the shared name.
      /// </summary>
      public static readonly OPCode ReadStatisticValues = Create(3);
      public static readonly OPCode DeterminationDate = Create(4);

      private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
      {
         return new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
      }
   }
}
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.AnalyseDocumentReferences {
    
    
    /// <summary>
    /// Modul zum message Code.
    /// Range 28000-28099
    /// </summary>
    public sealed class DateBaseAccessModule : AnalyseDocumentReferencesComponent
    {
        /// <summary>
        /// DataBaseAccess has value 2 here, as in PurgeTool. Fields with matching names and
        /// numbers, such as GetQueuedDocumentCount with number 4, differ from their PurgeTool
        /// counterparts only by COMPONENT.
        /// </summary>
        private const Module MODULE = Module.DataBaseAccess;

        public static readonly OPCode ReadAnalyseDocuments = Create(1);
        public static readonly OPCode WriteAnalyseDocumentSucceeded = Create(2);
        public static readonly OPCode WriteAnalyseDocumentFailed = Create(3);
        public static readonly OPCode GetQueuedDocumentCount = Create(4);
        public static readonly OPCode SetAnalyseDocumentInProgress = Create(5);
        public static readonly OPCode SetAnalyseDocumentUnlock = Create(6);
        public static readonly OPCode GetLockedDocumentCount = Create(7);
        public static readonly OPCode GetWorkableDocumentCount = Create(8);
        /// <summary>
        /// Numbers 9 and 10 extend the pattern shared with PurgeTool's access module, which ends at
        /// 8.
        /// </summary>
        public static readonly OPCode WriteDocumentReferences = Create(9);
        public static readonly OPCode GetCompleteDocumentCount = Create(10);

        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
        }
    }
    
    
    /// <summary>
    /// Modul zum message Code.
    /// Range 28000-28099
    /// </summary>
    public sealed class MainWorkFlowModule : AnalyseDocumentReferencesComponent
    {
        /// <summary>
        /// MainWorkFlow has value 1. Running numbers 1 to 5 match PurgeTool's MainWorkFlowModule
        /// one for one, and the two sets are kept apart by COMPONENT.
        /// </summary>
        private const Module MODULE = Module.MainWorkFlow;

        public static readonly OPCode AnalyseDocuments = Create(1);
        public static readonly OPCode WriteProgramStatisticData = Create(2);
        public static readonly OPCode HandleAnalyseSuccess = Create(3);
        public static readonly OPCode HandleAnalyseFailed = Create(4);
        public static readonly OPCode OnRunStarted = Create(5);

        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
        }
    }
    
    
    /// <summary>
    /// Modul zum message Code.
    /// Range 28000-28099
    /// </summary>
    public abstract class AnalyseDocumentReferencesComponent : Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.DmsApplication
    {
        /// <summary>
        /// Module in der AnalyseDocumentReferencesAppComponents
        /// </summary>
        protected enum Module
        {
            /// <summary>
            /// This member list has the same layout as PurgeToolComponent.Module, but it is a
            /// separate nested type, so each component's values can change independently.
            /// </summary>
            None,
            MainWorkFlow,
            DataBaseAccess,
            ProgramStatistic
        }
        
        /// <summary>
        /// Every module class in this namespace reads this constant, and it sets the component
        /// argument for all AnalyseDocumentReferences codes.
        /// </summary>
        protected const DmsApplication.Component COMPONENT = Component.AnalyseDocumentReferences;
    }
    
    
    /// <summary>
    /// Modul zum message Code.
    /// Range 28000-28099
    /// </summary>
    public sealed class ProgramStatisticModule : AnalyseDocumentReferencesComponent
    {
        private const Module MODULE = Module.ProgramStatistic;

        public static readonly OPCode TraceAction = Create(1);

        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);
        }
    }
}
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions {
    
    
    /// <summary>
    /// Basisklasse fuer alle Exceptions der PrivateInterface-AppKomponenten in der Praesentationsschicht
    /// </summary>
    [Serializable]
    public class DmsAppComponentsPresentationException : Torderel.PeldeRel.Shared.Interfaces.DmsBaseException
    {
        /// <summary>
        /// The Serializable attribute is not inherited. A subclass that must cross AppDomains or
        /// processes therefore needs its own attribute and its own protected (SerializationInfo,
        /// StreamingContext) constructor that chains to the one below, because constructors are not
        /// inherited either.
        /// </summary>
        public DmsAppComponentsPresentationException()
        {
        }

        /// <summary>
        /// The message goes to DmsBaseException unchanged; nothing is checked or added here, so a
        /// null message is passed on as null.
        /// </summary>
        public DmsAppComponentsPresentationException(string message) : 
                base(message)
        {
        }

        /// <summary>
        /// Both arguments are forwarded to the matching base constructor unchanged. This is the
        /// only overload that carries a causing exception.
        /// </summary>
        public DmsAppComponentsPresentationException(string message, Exception innerException) : 
                base(message, innerException)
        {
        }

        /// <summary>
        /// Der deserialisierende Konstruktor, der notwendig ist, damit man diese Exception zwischen
        /// unterschiedlichen AppDomains oder Prozessen uebertragen kann.
        /// </summary>
        /// <param name="info">
        /// Die Serialisierungseigenschaften.
        /// </param>
        /// <param name="context">
        /// Der Kontext.
        /// </param>
        protected DmsAppComponentsPresentationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                base(info, context)
        {
        }
    }
    
    
    /// <summary>
    /// Basisklasse fuer alle Exceptions der PrivateInterface-AppKomponenten in der Mittelschicht
    /// </summary>
    [Serializable]
    public class DmsAppComponentsPrivateInterfaceException : Torderel.PeldeRel.Shared.Interfaces.DmsBaseException
    {
        /// <summary>
        /// This class mirrors the presentation-tier class member for member. The two share only
        /// DmsBaseException as a base, so a catch clause for one of them does not catch the other.
        /// </summary>
        public DmsAppComponentsPrivateInterfaceException()
        {
        }

        /// <summary>
        /// The message is forwarded to DmsBaseException as it is, with no checks or additions.
        /// </summary>
        public DmsAppComponentsPrivateInterfaceException(string message) : 
                base(message)
        {
        }

        /// <summary>
        /// Both arguments are forwarded to the matching base constructor unchanged; use this
        /// overload when an underlying exception has to travel with the new one.
        /// </summary>
        public DmsAppComponentsPrivateInterfaceException(string message, Exception innerException) : 
                base(message, innerException)
        {
        }

        /// <summary>
        /// Der deserialisierende Konstruktor, der notwendig ist, damit man diese Exception zwischen
        /// unterschiedlichen AppDomains oder Prozessen uebertragen kann.
        /// </summary>
        /// <param name="info">
        /// Die Serialisierungseigenschaften.
        /// </param>
        /// <param name="context">
        /// Der Kontext.
        /// </param>
        protected DmsAppComponentsPrivateInterfaceException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                base(info, context)
        {
        }
    }
}
