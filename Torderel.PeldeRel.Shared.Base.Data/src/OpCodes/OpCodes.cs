/*
 * Gives each data-access module its own set of fixed tracing operation codes, one sealed class per
 * module. Each class stores its module identifier in a constant and builds every code through a
 * private Create helper. Create combines three values that are the same for all classes with that
 * module identifier and a small per-operation number. The public static readonly fields are filled
 * once, when the class is first initialised, so a caller always gets the same OPCode instance for
 * a given operation. A code number has meaning only together with its module, because numbering
 * differs between classes.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    /// <summary>
    /// Tracing OPCodes for CompanyCommodityDataModelManager
    /// </summary>
    public sealed class CompanyCommodityDataModelManagerModule : SharedLayerDataComponent
    {
        /// <summary>
        /// A const is fixed at compile time, so Create can read it from the static field
        /// initialisers below no matter in which order they run. The enum is cast to int before it
        /// is passed on, so the OPCode holds the member's numeric value. That value is what
        /// separates these codes from the equal numbers used in the other classes.
        /// </summary>
        private const Module MODULE = Module.CompanyCommodityDataModelManager;

        /// <summary>
        /// Returns an OPCode for CompanyCommodityDataModelManager
        /// </summary>
        /// <param name="code">The a numeric code [0-254]</param>
        /// <param name="tags">Optional tags</param>
        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            // Builds a new OPCode on every call. Only the module and code arguments differ between
            // classes, while the first three arguments are the same in all of them. No field here
            // passes tags, so every code gets default(OPCodeTags).
            return new OPCode(Framework, SharedLayer, SharedLayerBase, (int)MODULE, code, tags);
        }

        /// <summary>
        /// Begins the layout that most classes here share: 1 ReadSingle, 2 Read, 3 Insert, 4
        /// Update, 5 Delete. No field in this file uses code 0.
        /// </summary>
        public static readonly OPCode ReadSingle = Create(1);

        public static readonly OPCode Read = Create(2);

        public static readonly OPCode Insert = Create(3);

        public static readonly OPCode Update = Create(4);

        /// <summary>
        /// This is the highest code in the class. Another operation would need a number not yet
        /// used here, such as 6, because a second field with code 5 would carry the same module and
        /// code as Delete and could not be told apart from it in a trace.
        /// </summary>
        public static readonly OPCode Delete = Create(5);
    }

    /// <summary>
    /// Tracing OPCodes for CompanyOrderfileDataModelManager
    /// </summary>
    public sealed class CompanyOrderfileDataModelManagerModule : SharedLayerDataComponent
    {
        /// <summary>
        /// This class reuses the numbers 1 to 5 from the class above. Traces from the two classes
        /// differ only through this module value, so giving two classes the same Module member
        /// would merge their operations.
        /// </summary>
        private const Module MODULE = Module.CompanyOrderfileDataModelManager;

        /// <summary>
        /// Returns an OPCode for CompanyOrderfileDataModelManager
        /// </summary>
        /// <param name="code">The a numeric code [0-254]</param>
        /// <param name="tags">Optional tags</param>
        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(Framework, SharedLayer, SharedLayerBase, (int)MODULE, code, tags);
        }

        public static readonly OPCode ReadSingle = Create(1);

        public static readonly OPCode Read = Create(2);

        public static readonly OPCode Insert = Create(3);

        public static readonly OPCode Update = Create(4);

        /// <summary>
        /// Like the class above, this class stops at Delete = 5 and has no query code.
        /// </summary>
        public static readonly OPCode Delete = Create(5);
    }

    /// <summary>
    /// Tracing OPCodes for CompanyNominalAccountDataModelManager
    /// </summary>
    public sealed class CompanyNominalAccountDataModelManagerModule : SharedLayerDataComponent
    {
        /// <summary>
        /// This is the first class with a sixth operation. The five common codes keep their
        /// numbers, and the extra code is added after them.
        /// </summary>
        private const Module MODULE = Module.CompanyNominalAccountDataModelManager;

        /// <summary>
        /// Returns an OPCode for CompanyNominalAccountDataModelManager
        /// </summary>
        /// <param name="code">The a numeric code [0-254]</param>
        /// <param name="tags">Optional tags</param>
        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(Framework, SharedLayer, SharedLayerBase, (int)MODULE, code, tags);
        }

        public static readonly OPCode ReadSingle = Create(1);

        public static readonly OPCode Read = Create(2);

        public static readonly OPCode Insert = Create(3);

        public static readonly OPCode Update = Create(4);

        public static readonly OPCode Delete = Create(5);

        /// <summary>
        /// Code 6 is used only in this class and in the next three, the cost-unit, cost-centre and
        /// DebCred classes. In every other class here, 6 is unassigned.
        /// </summary>
        public static readonly OPCode QueryOperator = Create(6);
    }

    /// <summary>
    /// Tracing OPCodes for CompanyCostUnitDataModelManager
    /// </summary>
    public sealed class CompanyCostUnitDataModelManagerModule : SharedLayerDataComponent
    {
        /// <summary>
        /// This class has the same six-code layout as the nominal-account class, with 1 to 5 for
        /// the common operations and 6 for QueryOperator.
        /// </summary>
        private const Module MODULE = Module.CompanyCostUnitDataModelManager;

        /// <summary>
        /// Returns an OPCode for CompanyCostUnitDataModelManager
        /// </summary>
        /// <param name="code">The a numeric code [0-254]</param>
        /// <param name="tags">Optional tags</param>
        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(Framework, SharedLayer, SharedLayerBase, (int)MODULE, code, tags);
        }

        public static readonly OPCode ReadSingle = Create(1);

        public static readonly OPCode Read = Create(2);

        public static readonly OPCode Insert = Create(3);

        public static readonly OPCode Update = Create(4);

        public static readonly OPCode Delete = Create(5);

        /// <summary>
        /// This is the same QueryOperator number as in the nominal-account class. Only the module
        /// value tells the two apart in a trace.
        /// </summary>
        public static readonly OPCode QueryOperator = Create(6);
    }

    /// <summary>
    /// Tracing OPCodes for CompanyCostCentreDataModelManager
    /// </summary>
    public sealed class CompanyCostCentreDataModelManagerModule : SharedLayerDataComponent
    {
        private const Module MODULE = Module.CompanyCostCentreDataModelManager;

        /// <summary>
        /// Returns an OPCode for CompanyCostCentreDataModelManager
        /// </summary>
        /// <param name="code">The a numeric code [0-254]</param>
        /// <param name="tags">Optional tags</param>
        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(Framework, SharedLayer, SharedLayerBase, (int)MODULE, code, tags);
        }

        public static readonly OPCode ReadSingle = Create(1);

        public static readonly OPCode Read = Create(2);

        public static readonly OPCode Insert = Create(3);

        public static readonly OPCode Update = Create(4);

        public static readonly OPCode Delete = Create(5);

        /// <summary>
        /// QueryOperator again takes the next number after Delete, so the first five codes stay the
        /// same as in the five-code classes.
        /// </summary>
        public static readonly OPCode QueryOperator = Create(6);
    }

    /// <summary>
    /// Tracing OPCodes for DebCredDataModelManager
    /// </summary>
    public sealed class DebCredDataModelManagerModule : SharedLayerDataComponent
    {
        private const Module MODULE = Module.DebCredDataModelManager;

        /// <summary>
        /// Returns an OPCode for DebCredDataModelManager
        /// </summary>
        /// <param name="code">The a numeric code [0-254]</param>
        /// <param name="tags">Optional tags</param>
        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(Framework, SharedLayer, SharedLayerBase, (int)MODULE, code, tags);
        }

        public static readonly OPCode ReadSingle = Create(1);

        public static readonly OPCode Read = Create(2);

        public static readonly OPCode Insert = Create(3);

        public static readonly OPCode Update = Create(4);

        public static readonly OPCode Delete = Create(5);

        /// <summary>
        /// This is the last class that uses code 6.
        /// </summary>
        public static readonly OPCode QueryOperator = Create(6);
    }

    /// <summary>
    /// Tracing OPCodes for EmployeeDataConsistencyManager
    /// </summary>
    public sealed class EmployeeDataConsistencyManagerModule : SharedLayerDataComponent
    {
        /// <summary>
        /// This class follows the same construction, but its codes name consistency operations
        /// rather than read and write operations.
        /// </summary>
        private const Module MODULE = Module.EmployeeDataConsistencyManager;

        /// <summary>
        /// Returns an OPCode for EmployeeDataConsistencyManager
        /// </summary>
        /// <param name="code">The a numeric code [0-254]</param>
        /// <param name="tags">Optional tags</param>
        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(Framework, SharedLayer, SharedLayerBase, (int)MODULE, code, tags);
        }

        /// <summary>
        /// Here code 1 stands for DataModelConnectionManager, while in most other classes code 1 is
        /// ReadSingle. A trace reader must take the module into account before reading the number.
        /// </summary>
        public static readonly OPCode DataModelConnectionManager = Create(1);

        /// <summary>
        /// Code 2 is Read in most other classes but RefreshRedundantRelationClients here.
        /// </summary>
        public static readonly OPCode RefreshRedundantRelationClients = Create(2);

        /// <summary>
        /// This is the singular counterpart of code 2 and the highest of the three codes in this
        /// class.
        /// </summary>
        public static readonly OPCode RefreshRedundantRelationClient = Create(3);
    }

    /// <summary>
    /// Tracing OPCodes for DocumentStateDataModelManager
    /// </summary>
    public sealed class DocumentStateDataModelManagerModule : SharedLayerDataComponent
    {
        private const Module MODULE = Module.DocumentStateDataModelManager;

        /// <summary>
        /// Returns an OPCode for DocumentStateDataModelManager
        /// </summary>
        /// <param name="code">The a numeric code [0-254]</param>
        /// <param name="tags">Optional tags</param>
        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(Framework, SharedLayer, SharedLayerBase, (int)MODULE, code, tags);
        }

        /// <summary>
        /// This class keeps the common five-code layout, so its numbers match CompanyCommodity one
        /// for one.
        /// </summary>
        public static readonly OPCode ReadSingle = Create(1);

        public static readonly OPCode Read = Create(2);

        public static readonly OPCode Insert = Create(3);

        public static readonly OPCode Update = Create(4);

        public static readonly OPCode Delete = Create(5);
    }

    /// <summary>
    /// Tracing OPCodes for DataQualityInfoDataModelManager
    /// </summary>
    public sealed class DataQualityInfoDataModelManagerModule : SharedLayerDataComponent
    {
        private const Module MODULE = Module.DataQualityInfoDataModelManager;

        /// <summary>
        /// Returns an OPCode for DataQualityInfoDataModelManager
        /// </summary>
        /// <param name="code">The a numeric code [0-254]</param>
        /// <param name="tags">Optional tags</param>
        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(Framework, SharedLayer, SharedLayerBase, (int)MODULE, code, tags);
        }

        /// <summary>
        /// This class has no ReadSingle, so its numbering starts one lower than in the common
        /// layout. Read is 1 here but 2 in most other classes.
        /// </summary>
        public static readonly OPCode Read = Create(1);

        public static readonly OPCode Insert = Create(2);

        /// <summary>
        /// The shift continues, so Update is 3 here, while 3 is Insert in the common layout.
        /// </summary>
        public static readonly OPCode Update = Create(3);

        /// <summary>
        /// Delete ends at 4, not 5, so code 5 is unassigned in this class.
        /// </summary>
        public static readonly OPCode Delete = Create(4);
    }

    /// <summary>
    /// Tracing OPCodes for RecordTypeDataModelManager
    /// </summary>
    public sealed class RecordTypeDataModelManagerModule : SharedLayerDataComponent
    {
        private const Module MODULE = Module.RecordTypeDataModelManager;

        /// <summary>
        /// Returns an OPCode for RecordTypeDataModelManager
        /// </summary>
        /// <param name="code">The a numeric code [0-254]</param>
        /// <param name="tags">Optional tags</param>
        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(Framework, SharedLayer, SharedLayerBase, (int)MODULE, code, tags);
        }

        /// <summary>
        /// This class uses the common layout again, with ReadSingle at 1.
        /// </summary>
        public static readonly OPCode ReadSingle = Create(1);

        public static readonly OPCode Read = Create(2);

        public static readonly OPCode Insert = Create(3);

        public static readonly OPCode Update = Create(4);

        /// <summary>
        /// Delete is 5, as in the other five-code classes.
        /// </summary>
        public static readonly OPCode Delete = Create(5);
    }

    /// <summary>
    /// Tracing OPCodes for RecordStateDataModelManager
    /// </summary>
    public sealed class RecordStateDataModelManagerModule : SharedLayerDataComponent
    {
        /// <summary>
        /// This class has the same five-code layout as the record-type class and differs from it
        /// only in the Module value.
        /// </summary>
        private const Module MODULE = Module.RecordStateDataModelManager;

        /// <summary>
        /// Returns an OPCode for RecordStateDataModelManager
        /// </summary>
        /// <param name="code">The a numeric code [0-254]</param>
        /// <param name="tags">Optional tags</param>
        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(Framework, SharedLayer, SharedLayerBase, (int)MODULE, code, tags);
        }

        public static readonly OPCode ReadSingle = Create(1);

        public static readonly OPCode Read = Create(2);

        public static readonly OPCode Insert = Create(3);

        public static readonly OPCode Update = Create(4);

        public static readonly OPCode Delete = Create(5);
    }

    /// <summary>
    /// Tracing OPCodes for Object03DataModelManager
    /// </summary>
    public sealed class Object03DataModelManagerModule : SharedLayerDataComponent
    {
        /// <summary>
        /// The module name is used as it stands. This class has the same five-code layout.
        /// </summary>
        private const Module MODULE = Module.Object03DataModelManager;

        /// <summary>
        /// Returns an OPCode for Object03DataModelManager
        /// </summary>
        /// <param name="code">The a numeric code [0-254]</param>
        /// <param name="tags">Optional tags</param>
        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(Framework, SharedLayer, SharedLayerBase, (int)MODULE, code, tags);
        }

        public static readonly OPCode ReadSingle = Create(1);

        public static readonly OPCode Read = Create(2);

        public static readonly OPCode Insert = Create(3);

        public static readonly OPCode Update = Create(4);

        public static readonly OPCode Delete = Create(5);
    }

    /// <summary>
    /// Tracing OPCodes for Object02DataModelManager
    /// </summary>
    public sealed class Object02DataModelManagerModule : SharedLayerDataComponent
    {
        /// <summary>
        /// This class also uses the common five codes. Swapping its Module value with Object03's
        /// would swap which class each trace is credited to.
        /// </summary>
        private const Module MODULE = Module.Object02DataModelManager;

        /// <summary>
        /// Returns an OPCode for Object02DataModelManager
        /// </summary>
        /// <param name="code">The a numeric code [0-254]</param>
        /// <param name="tags">Optional tags</param>
        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(Framework, SharedLayer, SharedLayerBase, (int)MODULE, code, tags);
        }

        public static readonly OPCode ReadSingle = Create(1);

        public static readonly OPCode Read = Create(2);

        public static readonly OPCode Insert = Create(3);

        public static readonly OPCode Update = Create(4);

        public static readonly OPCode Delete = Create(5);
    }

    /// <summary>
    /// Tracing OPCodes for PropertyDataModelManager
    /// </summary>
    public sealed class PropertyDataModelManagerModule : SharedLayerDataComponent
    {
        private const Module MODULE = Module.PropertyDataModelManager;

        /// <summary>
        /// Returns an OPCode for PropertyDataModelManager
        /// </summary>
        /// <param name="code">The a numeric code [0-254]</param>
        /// <param name="tags">Optional tags</param>
        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(Framework, SharedLayer, SharedLayerBase, (int)MODULE, code, tags);
        }

        /// <summary>
        /// This class keeps the common layout: ReadSingle 1, Read 2, Insert 3, Update 4, Delete 5.
        /// </summary>
        public static readonly OPCode ReadSingle = Create(1);

        public static readonly OPCode Read = Create(2);

        public static readonly OPCode Insert = Create(3);

        public static readonly OPCode Update = Create(4);

        /// <summary>
        /// Delete is the highest code in this class.
        /// </summary>
        public static readonly OPCode Delete = Create(5);
    }

    /// <summary>
    /// Tracing OPCodes for DocumentCompositeServices
    /// </summary>
    public sealed class DocumentCompositeServicesModule : SharedLayerDataComponent
    {
        /// <summary>
        /// This class splits its codes into four groups of ten instead of one run.
        /// </summary>
        private const Module MODULE = Module.DocumentCompositeServices;

        /// <summary>
        /// Returns an OPCode for DocumentCompositeServices
        /// </summary>
        /// <param name="code">The a numeric code [0-254]</param>
        /// <param name="tags">Optional tags</param>
        private static OPCode Create(int code, OPCodeTags tags = default(OPCodeTags))
        {
            return new OPCode(Framework, SharedLayer, SharedLayerBase, (int)MODULE, code, tags);
        }

        /// <summary>
        /// Each group gives offset 1 to read, 2 to read-single, 3 to update and 4 to delete,
        /// starting at 0, 10, 20 and 30. Read and read-single come in the opposite order to the
        /// other classes, so 1 here is a bulk read and not a single read.
        /// </summary>
        public static readonly OPCode ArchiveRead = Create(1);
        public static readonly OPCode ArchiveReadSingle = Create(2);
        public static readonly OPCode ArchiveUpdate = Create(3);
        /// <summary>
        /// ArchiveDelete at 4 is the top of the archive group. Numbers 5 to 9 stay free.
        /// </summary>
        public static readonly OPCode ArchiveDelete = Create(4);

        /// <summary>
        /// The record group starts at 10, so RecordRead is 10 + 1 = 11.
        /// </summary>
        public static readonly OPCode RecordRead = Create(11);
        public static readonly OPCode RecordReadSingle = Create(12);
        public static readonly OPCode RecordUpdate = Create(13);
        /// <summary>
        /// RecordDelete is 10 + 4 = 14, so 15 to 20 stay unused before the next group.
        /// </summary>
        public static readonly OPCode RecordDelete = Create(14);

        /// <summary>
        /// The association group uses base 20 with the same offsets, so AssociationRead is 20 + 1 =
        /// 21.
        /// </summary>
        public static readonly OPCode AssociationRead = Create(21);
        public static readonly OPCode AssociationReadSingle = Create(22);
        public static readonly OPCode AssociationUpdate = Create(23);
        public static readonly OPCode AssociationDelete = Create(24);

        /// <summary>
        /// The mail group uses base 30, so for example MailReadSingle is 30 + 2 = 32.
        /// </summary>
        public static readonly OPCode MailRead = Create(31);
        public static readonly OPCode MailReadSingle = Create(32);
        public static readonly OPCode MailUpdate = Create(33);
        /// <summary>
        /// MailDelete is 30 + 4 = 34, the highest code in this file and well within the documented
        /// range.
        /// </summary>
        public static readonly OPCode MailDelete = Create(34);
    }
}
