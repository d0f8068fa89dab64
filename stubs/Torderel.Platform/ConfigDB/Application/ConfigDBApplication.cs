// Stands in for the config DB client's application namespace (Torderel.ConfigDB.Application): its application class
// is the config DB client application (Torderel.ConfigDB.ConfigDBApplication).
namespace Torderel.ConfigDB.Application
{
    public class ConfigDBApplication : Torderel.ConfigDB.ConfigDBApplication
    {
    }
}
