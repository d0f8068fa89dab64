/*
 * Base for the proxy's trace code classes; it lists the proxy's modules.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.Proxy.OpCodes;

public class MasterDataTransferProxyComponent : DmsApplication
{
        /// <summary>
        /// The new modifier hides the inherited constant, so Create in derived classes reads
        /// BulkDataTransferManager.
        /// </summary>
        protected new const Component COMPONENT = Component.BulkDataTransferManager;

        protected enum Module
        {
            None = 0,
            Program = 1,
        }
    }
