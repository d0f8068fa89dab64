/*
 * Entry point: passes the raw command-line arguments to ApplicationServer and starts it.
 */
namespace Torderel.DocumentViewer.ApplicationServer
{
    internal class Program
    {
        public static void Main(params string[] parameter)
        {
            new ApplicationServer(parameter).Start();
        }
    }
}
