// Stand-in for the vendor framework: a plug-in's entry point, built and connected as the plug-in is activated.
namespace Torderel.Framework.PlugInModel
{
    public interface IPlugIn
    {
        void Connect();

        void Disconnect();
    }
}
