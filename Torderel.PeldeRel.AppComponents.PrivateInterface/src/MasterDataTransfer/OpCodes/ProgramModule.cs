/*
 * Trace code for the Program module of the bulk data transfer work item component; it has the same
 * class name as the proxy's ProgramModule but a different namespace and component.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

public sealed class ProgramModule : MasterDataTransferComponent
{
        private const Module MODULE = Module.Program;

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);

        public static readonly OPCode Main = Create(1);
    }
