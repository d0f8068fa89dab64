// Stand-in for the vendor framework's application setup: the settings an application starts with (its name).
namespace Torderel.Framework.ApplicationModel
{
    public class ApplicationSetup
    {
        public string Name { get; set; }
    }
}
