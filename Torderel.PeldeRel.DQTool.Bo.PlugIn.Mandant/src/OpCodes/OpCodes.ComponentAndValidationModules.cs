/*
 * Defines fixed trace operation codes for the plug-in, with one static set per module class. Each
 * module class derives from an abstract base that holds the shared component constant and the
 * module enum. Each class fixes its own module number in a private constant. Every code is built
 * through a private Create helper, which passes domain, application, component, module and a
 * per-operation number to the OPCode constructor. The codes are static readonly fields, filled
 * once when their class is first initialized, so callers only read them, for example
 * ValidationStrategyModule.Execute, and no call order is required.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Mandant.OpCodes
{
   /// <summary>
   /// Holds what every module class shares, namely the module numbers and the component value. The
   /// class is abstract and its members are protected, so they are used by the derived module
   /// classes rather than by outside callers.
   /// </summary>
   public abstract class PlugInMandantComponent : DmsApplication
   {
      /// <summary>
      /// The module numbers are set explicitly, so the (int)MODULE cast in each derived class
      /// yields exactly these values: ValidationStrategy gives 1, MandantIssueManager gives 3 and
      /// MandantSharedLayerAccess gives 4. Renumbering a member changes the module number carried
      /// by every code built from it.
      /// </summary>
      protected enum Module
      {
         /// <summary>
         /// None is 0, the default value of the enum, and none of the module classes in this
         /// document selects it as its MODULE.
         /// </summary>
         None = 0x00,
         ValidationStrategy = 0x01,
         DataBaseAccess = 0x02,
         MandantIssueManager = 0x03,
         MandantSharedLayerAccess = 0x04,
         MandantDataProvider = 0x05
      }
      /// <summary>
      /// A const is implicitly static, so the static Create helpers can read it. After the int
      /// cast, every code built in this document carries this same component value.
      /// </summary>
      protected const Component COMPONENT = Component.DQToolPluginMandant;
   }
   /// <summary>
   /// Collects the operation codes for the validation strategy, all built with module number 1.
   /// </summary>
   public sealed class ValidationStrategyModule : PlugInMandantComponent
   {
      /// <summary>
      /// This constant is private to its class, so only this class's Create sees it. That keeps the
      /// module number fixed per class even though the base enum is shared.
      /// </summary>
      private const Module MODULE = Module.ValidationStrategy;

      /// <summary>
      /// Without an access modifier this helper is private. Its tags parameter defaults to 0, and
      /// no field below passes a value, so every code in this class carries tags 0.
      /// </summary>
      static Torderel.Framework.Diagnostics.RealTimeTracing.OPCode Create(int code, Torderel.Framework.Diagnostics.RealTimeTracing.OPCodeTags tags = 0)
      {
         // Worked example: for GetStatus, Create(2) becomes new OPCode(OPDomain.Dms,
         // ApplicationMap.DQToolOffMandant, (int)Component.DQToolPluginMandant, 1, 2, 0). That is
         // the shared domain, application and component, module 1 and operation number 2.
         return new Torderel.Framework.Diagnostics.RealTimeTracing.OPCode(Torderel.Framework.Diagnostics.RealTimeTracing.OPDomain.Dms, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
      }

      /// <summary>
      /// Static readonly fields are assigned once, in declaration order, when the class is first
      /// initialized. Create reads only constants and its argument, so that order does not change
      /// any value.
      /// </summary>
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode Execute = Create(1);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetStatus = Create(2);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode InitPlugInStatus = Create(3);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetExistingTables = Create(4);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetCustomGridData = Create(5);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode CreateCustomGridFields = Create(6);
      /// <summary>
      /// The operation numbers in this class run from 1 to 7 in declaration order, one per field.
      /// </summary>
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode CreatePluginDependencies = Create(7);
   }

   /// <summary>
   /// Collects the operation codes for issue handling, all built with module number 3 from its own
   /// MODULE constant.
   /// </summary>
   public sealed class MandantIssueManagerModule : PlugInMandantComponent
   {
      /// <summary>
      /// Gives module number 3 to every code in this class through the private Create below.
      /// </summary>
      private const Module MODULE = Module.MandantIssueManager;

      /// <summary>
      /// Same shape as the helper in the other module classes. Each class keeps its own copy
      /// because each copy must read that class's private MODULE constant.
      /// </summary>
      static Torderel.Framework.Diagnostics.RealTimeTracing.OPCode Create(int code, Torderel.Framework.Diagnostics.RealTimeTracing.OPCodeTags tags = 0)
      {
         return new Torderel.Framework.Diagnostics.RealTimeTracing.OPCode(Torderel.Framework.Diagnostics.RealTimeTracing.OPDomain.Dms, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
      }

      //Issue manager methods
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode MapStandardFields = MandantIssueManagerModule.Create(1);
      /// <summary>
      /// The class-qualified call still binds to this class's private Create, so the resulting code
      /// carries module 3 and operation number 2.
      /// </summary>
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode ExecuteSzenarioOne = MandantIssueManagerModule.Create(2);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode ExecuteSzenarioTwo = MandantIssueManagerModule.Create(3);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode ExecuteSzenarioThree = MandantIssueManagerModule.Create(4);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode ExecuteSzenarioFour = MandantIssueManagerModule.Create(5);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode ExecuteSzenarioFive = MandantIssueManagerModule.Create(6);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode ExecuteSzenarioSix = MandantIssueManagerModule.Create(7);
      /// <summary>
      /// Operation numbers follow declaration position, not the number in a field's name.
      /// ExecuteSzenarioJoinMandantNr takes 8 here, so ExecuteSzenarioEight ends up with 9.
      /// </summary>
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode ExecuteSzenarioJoinMandantNr = MandantIssueManagerModule.Create(8);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode ExecuteSzenarioEight = MandantIssueManagerModule.Create(9);
      /// <summary>
      /// AddIncorrectFields sits among the scenario codes with operation number 10 and is built
      /// exactly like them.
      /// </summary>
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode AddIncorrectFields = MandantIssueManagerModule.Create(10);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode ExecuteSzenarioBelegOne = MandantIssueManagerModule.Create(11);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode SynchronizeGroupDocuments = MandantIssueManagerModule.Create(12);
      /// <summary>
      /// SetProposedData is built like its neighbours: domain, application, component and module 3
      /// are the same, and only the operation number 13 differs.
      /// </summary>
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode SetProposedData = MandantIssueManagerModule.Create(13);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode HandleSzenarioException = MandantIssueManagerModule.Create(14);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode IsPreallocationValid = MandantIssueManagerModule.Create(15);
      /// <summary>
      /// Field names keep their mixed-language parts as written, for example Auftrag and AjNr here;
      /// renaming a field changes what callers must reference, not the code's value.
      /// </summary>
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode ExecuteReformatAuftragAjNrSzenario = MandantIssueManagerModule.Create(16);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode ExecuteClientNumberInIArchivIsZeroSzenario = MandantIssueManagerModule.Create(17);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode ExecuteFillZerosMandantIdSzenario = MandantIssueManagerModule.Create(19);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode ExecuteClientIdIKammerSzenario = MandantIssueManagerModule.Create(20);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode CheckIfContractNrNeedsCleanUp = MandantIssueManagerModule.Create(22);
      /// <summary>
      /// Each code's value depends only on the number passed to Create. Moving a field within the
      /// class does not change its value, because the argument is written out explicitly.
      /// </summary>
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode ExecuteSzenarioJoinMandantId = MandantIssueManagerModule.Create(23);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode ExecuteSzenarioBelegJoinMandantId = MandantIssueManagerModule.Create(24);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode ExecuteSzenarioBelegNoMandantNrAndId = MandantIssueManagerModule.Create(25);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode ExecuteSzenarioIncorrectRaFields = MandantIssueManagerModule.Create(26);
      /// <summary>
      /// ExecuteSzenarioMandantFehlerNr7 takes operation number 27, the highest in this class.
      /// </summary>
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode ExecuteSzenarioMandantFehlerNr7 = MandantIssueManagerModule.Create(27);
   }
   /// <summary>
   /// Collects the operation codes for shared-layer data access, all built with module number 4.
   /// </summary>
   public sealed class MandantSharedLayerAccessModule : PlugInMandantComponent
   {
      /// <summary>
      /// Gives module number 4 to every code created by this class's Create helper.
      /// </summary>
      private const Module MODULE = Module.MandantSharedLayerAccess;

      /// <summary>
      /// Private helper that reads this class's MODULE constant. Its tags parameter defaults to 0,
      /// and no field here supplies one.
      /// </summary>
      static Torderel.Framework.Diagnostics.RealTimeTracing.OPCode Create(int code, Torderel.Framework.Diagnostics.RealTimeTracing.OPCodeTags tags = 0)
      {
         return new Torderel.Framework.Diagnostics.RealTimeTracing.OPCode(Torderel.Framework.Diagnostics.RealTimeTracing.OPDomain.Dms, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
      }
      //SharedLayerAccessMethods
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode ReadAuftragAjNrPlatzhalter = MandantSharedLayerAccessModule.Create(1);
      /// <summary>
      /// ReadPhantasyPlatzhalter becomes OPCode(OPDomain.Dms, ApplicationMap.DQToolOffMandant,
      /// (int)Component.DQToolPluginMandant, 4, 2, 0).
      /// </summary>
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode ReadPhantasyPlatzhalter = MandantSharedLayerAccessModule.Create(2);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetAllClients = MandantSharedLayerAccessModule.Create(3);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetAllOrder = MandantSharedLayerAccessModule.Create(4);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetAllCaseFiles = MandantSharedLayerAccessModule.Create(5);
      /// <summary>
      /// The GetNew...DataSet codes take operation numbers 6 to 8, and the matching Fill...DataSet
      /// codes follow with 9 to 11.
      /// </summary>
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetNewClientsDataSet = MandantSharedLayerAccessModule.Create(6);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetNewOrdersDataSet = MandantSharedLayerAccessModule.Create(7);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetNewCaseFilesDataSet = MandantSharedLayerAccessModule.Create(8);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode FillClientDataSet = MandantSharedLayerAccessModule.Create(9);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode FillOrdersDataSet = MandantSharedLayerAccessModule.Create(10);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode FillFileCaseDataSet = MandantSharedLayerAccessModule.Create(11);
      /// <summary>
      /// The lookup codes from here on are built the same way; only the operation number passed to
      /// Create distinguishes them within module 4.
      /// </summary>
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetClientByOrderNumber = MandantSharedLayerAccessModule.Create(12);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetClientByCaseFileNumber = MandantSharedLayerAccessModule.Create(13);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetOrderByClientNumber = MandantSharedLayerAccessModule.Create(14);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetOrderByCaseFileNumber = MandantSharedLayerAccessModule.Create(15);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetCaseFileByClientNumber = MandantSharedLayerAccessModule.Create(16);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetCaseFileByOrderNumber = MandantSharedLayerAccessModule.Create(17);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetClientByClientName = MandantSharedLayerAccessModule.Create(18);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetClientByClientId = MandantSharedLayerAccessModule.Create(19);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetOrderByOrderNumber = MandantSharedLayerAccessModule.Create(20);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetOrderByOrderName = MandantSharedLayerAccessModule.Create(21);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetCaseFileByCaseFileNumber = MandantSharedLayerAccessModule.Create(48);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetCaseFileByCaseFileName = MandantSharedLayerAccessModule.Create(49);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetClientByOrderName = MandantSharedLayerAccessModule.Create(22);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetClientByCaseFileName = MandantSharedLayerAccessModule.Create(23);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetOrderByClientName = MandantSharedLayerAccessModule.Create(24);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetCaseFileByClientName = MandantSharedLayerAccessModule.Create(25);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetCaseFileByOrderName = MandantSharedLayerAccessModule.Create(26);
      /// <summary>
      /// GetValidationItem takes 27. Its IArchiv and IBeleg variants further down take 31 and 32.
      /// </summary>
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetValidationItem = MandantSharedLayerAccessModule.Create(27);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetCostCentreByUntId = MandantSharedLayerAccessModule.Create(28);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetAllOrderByClientId = MandantSharedLayerAccessModule.Create(29);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetAllCaseFilesByClientId = MandantSharedLayerAccessModule.Create(30);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetValidationItemForIArchiv = MandantSharedLayerAccessModule.Create(31);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetValidationItemForIBeleg = MandantSharedLayerAccessModule.Create(32);
      /// <summary>
      /// The count codes take operation numbers 33 to 39. Each is built separately from the
      /// matching list code, so the two carry different operation numbers.
      /// </summary>
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetAllClientsCount = MandantSharedLayerAccessModule.Create(33);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetAllOrderByClientIdCount = MandantSharedLayerAccessModule.Create(34);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetAllCaseFilesByClientNumberCount = MandantSharedLayerAccessModule.Create(35);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetAllCaseFilesCount = MandantSharedLayerAccessModule.Create(36);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetAllOrderCount = MandantSharedLayerAccessModule.Create(37);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetAllCostCentresCount = MandantSharedLayerAccessModule.Create(38);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetAllOrderByCaseFileCount = MandantSharedLayerAccessModule.Create(39);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetAllOrdersByCaseFileNumber = MandantSharedLayerAccessModule.Create(40);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetPlatzhalterOrder = MandantSharedLayerAccessModule.Create(41);
      /// <summary>
      /// The four FillExtendedValidationItemValuesFrom... codes take consecutive numbers 42 to 45,
      /// in the order client, order, case file and cost centre.
      /// </summary>
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode FillExtendedValidationItemValuesFromClient = MandantSharedLayerAccessModule.Create(42);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode FillExtendedValidationItemValuesFromOrder = MandantSharedLayerAccessModule.Create(43);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode FillExtendedValidationItemValuesFromCaseFile = MandantSharedLayerAccessModule.Create(44);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode FillExtendedValidationItemValuesFromCostCentre = MandantSharedLayerAccessModule.Create(45);
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetPlatzhalterClient = MandantSharedLayerAccessModule.Create(46);
      /// <summary>
      /// GetClientByClientNumber takes operation number 47.
      /// </summary>
      public static readonly Torderel.Framework.Diagnostics.RealTimeTracing.OPCode GetClientByClientNumber = MandantSharedLayerAccessModule.Create(47);
   }
}
