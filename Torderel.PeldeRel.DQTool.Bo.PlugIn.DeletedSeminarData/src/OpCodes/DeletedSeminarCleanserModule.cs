/*
 * Holds the opcodes for the cleanser's steps, one static field per traced operation, each
 * registered with a number that appears only once in this class. MapDataToIndex takes 105, between
 * 100 and 110, so the numbers do not run strictly in steps of ten. Any new opcode needs a number
 * not yet used here, such as one above 190.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.OpCodes
{
    /// <summary>
    /// Class containing opcodes used in DeletedSeminarCleanser class
    /// </summary>
    public sealed class DeletedSeminarCleanserModule : OPCodeModel
    {
        public static OPCode<DeletedSeminarCleanserModule> CleanIssue = Register(100);
        public static OPCode<DeletedSeminarCleanserModule> MapDataToIndex = Register(105);
        public static OPCode<DeletedSeminarCleanserModule> CheckIssueHasFixableData = Register(110);
        public static OPCode<DeletedSeminarCleanserModule> FixDocumentMetaData = Register(120); 
        public static OPCode<DeletedSeminarCleanserModule> DetermineUpdatePriorityDeterminant = Register(130);
        public static OPCode<DeletedSeminarCleanserModule> FixDocumentProperties = Register(140);
        public static OPCode<DeletedSeminarCleanserModule> InsertDocumentProperty = Register(150);
        public static OPCode<DeletedSeminarCleanserModule> UpdateDocumentProperty = Register(160);
        public static OPCode<DeletedSeminarCleanserModule> UpdateDocumentMetaData = Register(170);
        public static OPCode<DeletedSeminarCleanserModule> UpdateDocumentProperties = Register(180);
        public static OPCode<DeletedSeminarCleanserModule> DoFixIssues = Register(190);
        public static OPCode<DeletedSeminarCleanserModule> CleanDeletedSeminarIssues = Register(200);
    }
}
