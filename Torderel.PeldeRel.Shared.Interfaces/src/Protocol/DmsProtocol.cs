/*
 * Static access to protocols (operation logs): InitializeProtocol opens one through a new IDmsProtocolComponent of the
 * service provider and hands back its handle; WriteLine writes a line into the protocol of a handle, or into the last
 * one opened when no handle is given; TerminateProtocol closes it. An empty handle stands for a protocol that could not
 * be opened, and writing to it or to an unknown handle does nothing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static class DmsProtocol
    {
        private static readonly object LockObject = new object();

        private static readonly Dictionary<Guid, IDmsProtocolComponent> Protocols = new Dictionary<Guid, IDmsProtocolComponent>();

        private static Guid _lastHandle;

        public static Guid InitializeProtocol(string applicationName, string version = null, string componentId = null, string protocolFileName = null)
        {
            var protocol = DmsServiceProvider.GetServiceComponent<IDmsProtocolComponent>();
            if (protocol == null)
            {
                return Guid.Empty;
            }

            protocol.InitializeProtocol(applicationName, version, componentId, protocolFileName);
            var handle = Guid.NewGuid();
            lock (LockObject)
            {
                Protocols[handle] = protocol;
                _lastHandle = handle;
            }

            return handle;
        }

        public static void WriteLine(Guid protocolHandle, string text, int precedingNewLines = 0, params object[] arguments)
        {
            var protocol = Find(protocolHandle);
            if (protocol != null)
            {
                protocol.WriteLine(arguments != null && arguments.Length > 0 ? string.Format(CultureInfo.InvariantCulture, text, arguments) : text, precedingNewLines);
            }
        }

        public static void WriteLine(string text, int precedingNewLines = 0)
        {
            WriteLine(_lastHandle, text, precedingNewLines);
        }

        public static void TerminateProtocol(Guid protocolHandle)
        {
            IDmsProtocolComponent protocol;
            lock (LockObject)
            {
                if (!Protocols.TryGetValue(protocolHandle, out protocol))
                {
                    return;
                }

                Protocols.Remove(protocolHandle);
                if (_lastHandle == protocolHandle)
                {
                    _lastHandle = Guid.Empty;
                }
            }

            protocol.Dispose();
        }

        public static void TerminateProtocol()
        {
            TerminateProtocol(_lastHandle);
        }

        private static IDmsProtocolComponent Find(Guid protocolHandle)
        {
            lock (LockObject)
            {
                return Protocols.TryGetValue(protocolHandle, out var protocol) ? protocol : null;
            }
        }
    }
}
