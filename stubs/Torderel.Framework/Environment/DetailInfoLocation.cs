// Stand-in for the vendor framework: where a component's detail information is kept.
namespace Torderel.Framework.Environment
{
    public enum DetailInfoLocation
    {
        Component,
        Executable,
        ConfigurationDatabase
    }
}
