/*
 * Defines the trace operation codes for the document data component as static read-only OPCode
 * fields, each built once by the private Create helper when the class is first used. Create gives
 * every code the same domain and three fixed leading values, so the fields differ only in their
 * operation number. Numbers 1 to 6 cover statement building and parameter handling, 10 to 14 cover
 * archive operations and statement execution, 20 to 23 cover records, and numbers from 30 upward
 * cover association and mail operations. Callers read the fields directly.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    /// <summary>
    /// OP-Codes der Dokument-Datenkomponente.
    /// </summary>
    public sealed class DocumentDataModelManagersModule : SharedLayerDataComponent
    {
        private const Module MODULE = Module.DocumentDataModelManagers;

        /// <summary>
        /// Builds one code from an operation number. The tags argument defaults to 0 and no field
        /// in this class passes it, so every code here carries that default. Because Create is
        /// private, it is the only way this class makes codes, which keeps the leading values
        /// identical across all of them.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            // Every code gets OPDomain.Shared and the fixed values 9, 9 and 37, and only code and
            // tags vary. For example, BuildUpdateStatement is built from these same leading values
            // followed by 4 and 0.
            return new OPCode(OPDomain.Shared, 9, 9, 37, code, tags);
        }

        /// <summary>
        /// Operation number 1. Static readonly fields are set once by the type initializer, in the
        /// order they are declared, before any field of the class is first read.
        /// </summary>
        public static readonly OPCode BuildSelectStatement = Create(1);
		
        /// <summary>
        /// Operation number 2. The leading values set it apart from other modules' code 2, such as
        /// OutboundTypeDataModelManagerModule.Read, which passes 28 where this class passes 37.
        /// </summary>
        public static readonly OPCode RetrieveDataColumns = Create(2);
        
        /// <summary>
        /// Erstellt einen DocumentDataMapper-Objekt.
        /// </summary>
        public static readonly OPCode GetDataMapperForDocumentContext = Create(3);

        /// <summary>
        /// Содержит функцию построения UPDATE request
        /// </summary>
        public static readonly OPCode BuildUpdateStatement = Create(4);

        /// <summary>
        /// Содержит функцию добавления параметров реквеста
        /// </summary>
        public static readonly OPCode AddPropertiesAsSqlParameters = Create(5);

        /// <summary>
        /// Содержит функцию построения запроса DELETE
        /// </summary>
        public static readonly OPCode BuildDeleteStatement = Create(6);

        /// <summary>
        ///  Code of archive read operation
        /// </summary>
        public static readonly OPCode ArchiveRead = Create(10);

        /// <summary>
        ///  Code of archive update operation
        /// </summary>
        public static readonly OPCode ArchiveUpdate = Create(11);

        /// <summary>
        ///  Code of archive insert operation
        /// </summary>
        public static readonly OPCode ArchiveInsert = Create(12);

        /// <summary>
        ///  Code of archive delete operation
        /// </summary>
        public static readonly OPCode ArchiveDelete = Create(13);
        /// <summary>
        /// Код оператора ExecuteStatementWithParameters
        /// </summary>
        public static readonly OPCode ExecuteStatementWithParameters = Create(14);


        /// <summary>
        ///  Code of record read operation
        /// </summary>
        public static readonly OPCode RecordRead = Create(20);

        /// <summary>
        ///  Code of record update operation
        /// </summary>
        public static readonly OPCode RecordUpdate = Create(21);

        /// <summary>
        ///  Code of record insert operation
        /// </summary>
        public static readonly OPCode RecordInsert = Create(22);

        /// <summary>
        ///  Code of record delete operation
        /// </summary>
        public static readonly OPCode RecordDelete = Create(23);

        /// <summary>
        ///  Code of relation read operation
        /// </summary>
        public static readonly OPCode AssociationRead = Create(30);

        /// <summary>
        ///  Code of relation update operation
        /// </summary>
        public static readonly OPCode AssociationUpdate = Create(31);

        /// <summary>
        ///  Code of relation insert operation
        /// </summary>
        public static readonly OPCode AssociationInsert = Create(32);

        /// <summary>
        ///  Code of relation delete operation
        /// </summary>
        public static readonly OPCode AssociationDelete = Create(33);


        /// <summary>
        ///  Code of mail read operation
        /// </summary>
        public static readonly OPCode MailRead = Create(35);

        /// <summary>
        ///  Code of mail update operation
        /// </summary>
        public static readonly OPCode MailUpdate = Create(36);

        /// <summary>
        ///  Code of mail insert operation
        /// </summary>
        public static readonly OPCode MailInsert = Create(37);

        /// <summary>
        ///  Code of mail delete operation
        /// </summary>
        public static readonly OPCode MailDelete = Create(34);
    }
}
