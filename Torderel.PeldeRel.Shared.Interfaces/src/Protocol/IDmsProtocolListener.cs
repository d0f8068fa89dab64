/*
 * Where a DMS protocol (operation log) is written: set up from the application data or a file name, written line by
 * line, and asked where it stores the protocol. Implementations register as [DmsService(typeof(IDmsProtocolListener),
 * Argument = <DmsProtocolListener name>)].
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public interface IDmsProtocolListener : IDisposable
    {
        void InitializeListener(string applicationName, string version, string componentId, bool append = false);

        void InitializeListener(string physicalFileName, bool append = false);

        void WriteLine(string text, int precedingNewLines = 0);

        IDmsProtocolStoreInfo GetProtocolStoreInformation();
    }
}
