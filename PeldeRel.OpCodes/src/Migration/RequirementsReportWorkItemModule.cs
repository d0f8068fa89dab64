/*
 * Op codes of the migration's RequirementsReportWorkItem module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    public sealed class RequirementsReportWorkItemModule : MigrationComponent
    {
        /// <summary>
        /// Every OPCode in this class carries this module value, so the 21 fields differ only in
        /// their code argument.
        /// </summary>
        private const Module MODULE = Module.RequirementsReportWorkItem;

        /// <summary>
        /// Codes run 1 to 21 in declaration order, not by name, with no gaps; two fields given the
        /// same number would build OPCodes from identical arguments and could not be told apart.
        /// </summary>
        public static readonly OPCode GetRequirementsReport = Create(1);

        public static readonly OPCode GetRequirementsReportFromDb = Create(2);

        public static readonly OPCode ExecuteInspection = Create(3);

        public static readonly OPCode ExecuteInspectionsAndUpdateRequirementsReport = Create(4);

        /// <summary>
        /// CommunicationWorkItemModule also has a field named GetInspection; the name is not part
        /// of the OPCode, only the five values and the tags are.
        /// </summary>
        public static readonly OPCode GetInspection = Create(5);

        public static readonly OPCode UpdateRequirementsReport = Create(6);

        public static readonly OPCode UpdateDataQualityReport = Create(7);

        public static readonly OPCode UpdateAreaMappingChoice = Create(8);

        public static readonly OPCode UpdateAreaNames = Create(9);

        public static readonly OPCode AreAllRequirementsFulfilled = Create(10);

        public static readonly OPCode SetState = Create(11);

        public static readonly OPCode SetProgress = Create(12);

        public static readonly OPCode ShouldMailsBeRetrieved = Create(13);

        public static readonly OPCode EmaMailsArchived = Create(14);

        public static readonly OPCode SecurityAreasForBoExists = Create(15);

        public static readonly OPCode Reset = Create(16);

        public static readonly OPCode CreateRemoteRequirementsReport = Create(17);

        public static readonly OPCode CreateInspectionWorkItem = Create(18);

        public static readonly OPCode OnInspectionStateChanged = Create(19);

        public static readonly OPCode SaveRequirementsReportToDb = Create(20);

        /// <summary>
        /// UpdateAreaMappingConfiguration holds the highest code, 21, so a new field goes after it
        /// with 22.
        /// </summary>
        public static readonly OPCode UpdateAreaMappingConfiguration = Create(21);

        /// <summary>
        /// Worked through, SetState = Create(11) builds new OPCode(DOMAIN, (int)APPLICATION,
        /// COMPONENT, (int)Module.RequirementsWorkItem's neighbour value
        /// Module.RequirementsReportWorkItem, 11, 0).
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
