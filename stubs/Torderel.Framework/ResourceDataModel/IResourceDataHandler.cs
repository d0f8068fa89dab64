// Stand-in for the vendor framework's resource data handler: one named source of resource values.
namespace Torderel.Framework.ResourceDataModel
{
    public interface IResourceDataHandler
    {
        string Name { get; }

        /// <summary>The value of the key; null where the source does not hold it.</summary>
        object Get(string key);
    }
}
