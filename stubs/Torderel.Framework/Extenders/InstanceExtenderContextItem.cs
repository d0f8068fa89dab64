// Stand-in for the vendor framework's extender context item that carries an object instance.
namespace Torderel.Framework.Extenders
{
    public class InstanceExtenderContextItem
    {
        public InstanceExtenderContextItem(object instance)
        {
            this.Instance = instance;
        }

        public object Instance { get; }
    }
}
