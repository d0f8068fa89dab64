/*
 * The binding and base address the viewer client uses to reach its converter host. On Windows the
 * host listens on a named pipe; Mono has no named-pipe transport, so there the host listens on TCP
 * on this machine, on the endpoint of its .exe.config (port 8737), and the client takes the port
 * from its own app setting ConverterServiceTcpPort (8737 when unset).
 * Both carry messages large enough for rendered pages.
 */
using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Torderel.DocumentViewer.Converting
{
    public static class WcfBindingFactory
    {
        private const int MaxMessageSize = int.MaxValue;

        public static bool IsMono => Type.GetType("Mono.Runtime") != null;

        public static string BaseAddress => IsMono
            ? $"net.tcp://127.0.0.1:{ConfigurationManager.AppSettings["ConverterServiceTcpPort"] ?? "8737"}/ConverterService"
            : "net.pipe://127.0.0.1/ConverterService";

        public static Binding Binding
        {
            get
            {
                if (IsMono)
                {
                    var tcpBinding = new NetTcpBinding(SecurityMode.None)
                    {
                        MaxReceivedMessageSize = MaxMessageSize,
                        MaxBufferSize = MaxMessageSize,
                        SendTimeout = TimeSpan.FromMinutes(10),
                        ReceiveTimeout = TimeSpan.FromMinutes(10)
                    };
                    tcpBinding.ReaderQuotas.MaxArrayLength = MaxMessageSize;
                    tcpBinding.ReaderQuotas.MaxStringContentLength = MaxMessageSize;
                    return tcpBinding;
                }
                var pipeBinding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None)
                {
                    MaxReceivedMessageSize = MaxMessageSize,
                    MaxBufferSize = MaxMessageSize,
                    SendTimeout = TimeSpan.FromMinutes(10),
                    ReceiveTimeout = TimeSpan.FromMinutes(10)
                };
                pipeBinding.ReaderQuotas.MaxArrayLength = MaxMessageSize;
                pipeBinding.ReaderQuotas.MaxStringContentLength = MaxMessageSize;
                return pipeBinding;
            }
        }
    }
}
