/*
 * Holds the recorder operation codes for the database-access module, with one static readonly
 * field per traced operation. Each field is built once, when the type is initialized, through
 * Create. Create joins the shared domain, the inherited ApplicationId, the DeletedMandantData
 * component and this module's number with the field's own code. The codes run from 1 to 15 without
 * gaps. A new operation needs the next unused number, because two fields with the same code would
 * yield identical operation codes in this module.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.OpCodes
{
    /// <summary>
    /// This type contains all OPCode definitions of the Module 'DeletedMandantDataBaseAccess' of the Component 'DeletedMandantData'.
    /// </summary>
    internal class DeletedMandantDataBaseAccessModule : PluginDeletedMandantComponent
    {
        /// <summary>
        /// Ties every code in this class to the DeletedMandantDataBaseAccess module, so numbers
        /// reused in sibling classes still give distinct operation codes.
        /// </summary>
        private const Module MODULE = Module.DeletedMandantDataBaseAccess;

        /// <summary>
        /// A private static factory used only by this class's own fields.
        /// </summary>
        static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // Tags default to none, and no field here passes any.
            return new OPCode(OPDomain.Torderel, (int)APPLICATION, (int)DmsApplication.Component.DeletedMandantData, (int)MODULE, code, tags);
        }

        /// <summary>
        /// Operation: ReadMandantRelationReceipt
        /// </summary>
        public static readonly OPCode ReadMandantRelationReceipt = Create(1);

        /// <summary>
        /// Operation: ReadMandantRelation
        /// </summary>
        public static readonly OPCode ReadMandantRelation = Create(2);

        /// <summary>
        /// Operation: ReadAuftragRelation
        /// </summary>
        public static readonly OPCode ReadAuftragRelation = Create(3);

        /// <summary>
        /// Operation: ReadAkteRelation
        /// </summary>
        public static readonly OPCode ReadAkteRelation = Create(4);
        
        /// <summary>
        /// Operation: FillClientDataSetLinq
        /// </summary>
        public static readonly OPCode FillClientDataSetLinq = Create(5);

        /// <summary>
        /// Operation: FillCaseDataSetLinq
        /// </summary>
        public static readonly OPCode FillCaseDataSetLinq = Create(6);

        /// <summary>
        /// Operation: FillOrderDataSetLinq
        /// </summary>
        public static readonly OPCode FillOrderDataSetLinq = Create(7);

        /// <summary>
        /// Operation: FillDocumentValues
        /// </summary>
        public static readonly OPCode FillDocumentValues = Create(8);

        /// <summary>
        /// Operation: FillOrderValues
        /// </summary>
        public static readonly OPCode FillOrderValues = Create(9);

        /// <summary>
        /// Operation: FillCaseValues
        /// </summary>
        public static readonly OPCode FillCaseValues = Create(10);

        /// <summary>
        /// Operation: GetCostCentre
        /// </summary>
        public static readonly OPCode GetCostCentre = Create(11);

        /// <summary>
        /// Operation: ReadMetaType
        /// </summary>
        public static readonly OPCode ReadMetaType = Create(12);

        /// <summary>
        /// Operation: FillDefaultValues
        /// </summary>
        public static readonly OPCode FillDefaultValues = Create(13);

        /// <summary>
        /// Operation: FillCaseDefaultValues
        /// </summary>
        public static readonly OPCode FillCaseDefaultValues = Create(14);

        /// <summary>
        /// Operation: FillOrderDefaultValuesForAkteRelation
        /// </summary>
        public static readonly OPCode FillOrderDefaultValuesForAkteRelation = Create(15);
    }
}
