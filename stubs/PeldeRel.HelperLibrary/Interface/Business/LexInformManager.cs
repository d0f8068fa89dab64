// Stand-in for the helper library's LexInform manager: the information database is not on this machine, so a document
// opens through the address the setting "LexInform.DocumentUrl" gives ({0}: the document id) where one is set; the
// request is traced either way.
namespace PeldeRel.HelperLibrary.Interface.Business
{
    using System.Diagnostics;
    using System.Globalization;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.PlugInModel;

    [Service(typeof(ILexInformManager))]
    public class LexInformManager : ILexInformManager
    {
        public void OpenLink(int documentId)
        {
            Tracer.Information("PeldeRel.HelperLibrary", "LexInform document {0} requested", documentId);
            var address = System.Configuration.ConfigurationManager.AppSettings["LexInform.DocumentUrl"];
            if (!string.IsNullOrEmpty(address))
            {
                Process.Start(new ProcessStartInfo(string.Format(CultureInfo.InvariantCulture, address, documentId)) { UseShellExecute = true });
            }
        }
    }
}
