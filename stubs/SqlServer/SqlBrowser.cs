// Stand-in for SQL Server: the SQL Browser's answer (SSRP on UDP) that turns a named instance
// (localhost\TORDEREL_DBENGINE) into this listener's TCP port. Every instance name gets this server.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServer
{
    internal sealed class SqlBrowser
    {
        private readonly UdpClient _udp;
        private readonly int _tcpPort;

        public SqlBrowser(int udpPort, int tcpPort)
        {
            _udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, udpPort));
            _tcpPort = tcpPort;
        }

        public void Start() => new Thread(Answer) { IsBackground = true, Name = "browser" }.Start();

        private void Answer()
        {
            while (true)
            {
                var from = new IPEndPoint(IPAddress.Any, 0);
                byte[] request = _udp.Receive(ref from);
                if (request.Length == 0) continue;
                // 0x02/0x03: all instances; 0x04: one instance, its name follows (MBCS, zero-terminated).
                string instance = "MSSQLSERVER";
                if (request[0] == 0x04 && request.Length > 1) instance = Encoding.ASCII.GetString(request, 1, request.Length - 1).TrimEnd('\0');
                else if (request[0] != 0x02 && request[0] != 0x03) continue;
                string text = "ServerName;" + Environment.MachineName + ";InstanceName;" + instance + ";IsClustered;No;Version;11.0.3128.0;tcp;" + _tcpPort + ";;";
                byte[] body = Encoding.ASCII.GetBytes(text);
                var response = new byte[3 + body.Length];
                response[0] = 0x05;
                response[1] = (byte)(body.Length & 0xFF);
                response[2] = (byte)(body.Length >> 8);
                Array.Copy(body, 0, response, 3, body.Length);
                _udp.Send(response, response.Length, from);
            }
        }
    }
}
