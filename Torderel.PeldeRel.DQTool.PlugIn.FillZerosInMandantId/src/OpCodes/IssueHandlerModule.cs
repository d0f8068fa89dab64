/*
 * Op codes of the IssueHandler's recorder scopes, one per method.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.PlugIn.FillZerosInMandantId.OpCodes
{
    public sealed class IssueHandlerModule : PlugInFillZerosInMandantIdComponent
    {
        /// <summary>
        /// Module.IssueHandler is the only part that sets codes 1–3 here apart from the DataAccess
        /// codes with the same numbers.
        /// </summary>
        private const Module MODULE = Module.IssueHandler;

        public static readonly OPCode HandleDocuments = Create(1);
        public static readonly OPCode HandleReceipts = Create(2);
        public static readonly OPCode HandleGroups = Create(3);
        public static readonly OPCode ModifyDocumentResult = Create(4);
        public static readonly OPCode CreateCorrectClientId = Create(5);

        /// <summary>
        /// Same layout as in DataAccessModule; for example, HandleGroups becomes OPCode(Dms,
        /// APPLICATION, DQTool, IssueHandler, 3) once the enums are cast to int.
        /// </summary>
        private static OPCode Create(int code) => new OPCode(OPDomain.Dms, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code);
    }
}
