/*
 * Defines the tracing op codes for the automatic clean-up module. Create combines fixed values
 * with the component constant from PlugInARPComponent, this module's MODULE, and a code for each
 * operation. The codes run from 1 to 22 with no gaps and no repeats, so giving a new field a
 * number already in use would produce two op codes with identical arguments.
 */
#nullable enable

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.OpCodes
{
    using Torderel.Framework.Diagnostics.RealTimeTracing;

    public sealed class AutomaticCleanUpModule : PlugInARPComponent
    {
        /// <summary>
        /// Casts to 5, its position in the Module enum, so changing the enum order changes every
        /// code here.
        /// </summary>
        private const Module MODULE = Module.ARPAutomaticCleanUp;

        /// <summary>
        /// Tags default to None, and no field here passes any tags.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode((OPDomain)15, 9, (int)COMPONENT, (int)MODULE, code, tags);
        }

        /// <summary>
        /// Static fields are set in declaration order when the class is first used. Create needs
        /// only constants, so the order does not matter.
        /// </summary>
        public static readonly OPCode FindValues = Create(1);

        public static readonly OPCode FindValuesForIncorrectRegisterIdDescriptionConnection = Create(2);

        public static readonly OPCode FindValuesForIncorrectOrdnerIdDescriptionConnection = Create(3);

        public static readonly OPCode FindValuesForIncorrectBereichIdDescriptionConnection = Create(4);

        public static readonly OPCode SynchronizeGroupDocuments = Create(5);

        public static readonly OPCode FindValuesForDeadRegister = Create(6);

        public static readonly OPCode FindValuesForDeadOrdner = Create(7);

        public static readonly OPCode GetTemporryField = Create(8);

        public static readonly OPCode SetRegisterProposedDataByFolderDescription = Create(9);

        public static readonly OPCode SetRegisterProposedDataByFolderId = Create(10);

        public static readonly OPCode SetFolderProposedDataByAreaDescription = Create(11);

        public static readonly OPCode SetFolderProposedDataByAreaId = Create(12);

        public static readonly OPCode SetFolderProposedDataByAreaDescriptionAndRegisterDescription = Create(13);

        public static readonly OPCode SetAreaProposedDataByAreaDescription = Create(14);

        public static readonly OPCode SetAreaProposedDataByAreaId = Create(15);

        public static readonly OPCode SetAreaProposedDataByFolderDescriptionAndRegisterDescription = Create(16);

        public static readonly OPCode GetGroupsByIssueKey = Create(17);

        public static readonly OPCode FindLastIncorrectEntry = Create(18);

        public static readonly OPCode GetGroupsByUserInteraction = Create(19);

        public static readonly OPCode SetRegisterProposedDataByFolderIdAndRegisterBez = Create(20);

        public static readonly OPCode ResetRegister = Create(21);

        public static readonly OPCode FindValuesForIssue = Create(22);
    }
}
