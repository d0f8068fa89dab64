/*
 * Writes an application's protocol (operation log) through a protocol listener.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    /// <summary>
    /// DmsProtocol.InitializeProtocol passes only the first four arguments, so suppressHeader and
    /// append stay false. DmsProtocol.TerminateProtocol calls Dispose only after removing the
    /// handle under its lock.
    /// </summary>
    public interface IDmsProtocolComponent : IDisposable
    {
        void InitializeProtocol(string applicationName, string version = null, string componentId = null, string protocolFileName = null, bool suppressHeader = false, bool append = false);

        void ConfigureProtocol(DmsProtocolListener listener, IDmsProtocolListener protocolListener = null);

        /// <summary>
        /// DmsProtocol passes precedingNewLines through unchanged and leaves prefixWithTimeStamp at
        /// true, so each line it writes gets a time stamp.
        /// </summary>
        void WriteLine(string text, int precedingNewLines = 0, bool prefixWithTimeStamp = true);

        void WriteHeader();

        IDmsProtocolStoreInfo GetProtocolStoreInformation();
    }
}
