/*
 * Trace codes for the Program module of the bulk data transfer proxy component, which takes its
 * component from MasterDataTransferProxyComponent.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.Proxy.OpCodes;

public sealed class ProgramModule : MasterDataTransferProxyComponent
{
        private const Module MODULE = Module.Program;

        /// <summary>
        /// Every code here shares domain, component and module and differs only by the number
        /// passed in; tags default to None.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);

        public static readonly OPCode Program = Create(1);

        public static readonly OPCode Main = Create(2);

        public static readonly OPCode Start = Create(3);
    }
