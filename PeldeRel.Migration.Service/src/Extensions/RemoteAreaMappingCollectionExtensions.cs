/*
 * Produces a copy of an area mapping collection, sorted by its classic area id.
 */
using System.Linq;
using PeldeRel.Migration.ServiceContracts;

namespace PeldeRel.Migration.Service.Extensions
{
    public static class RemoteAreaMappingCollectionExtensions
    {
        /// <summary>
        /// Returns null for null input. Otherwise it returns a new collection sorted ascending by
        /// AreaDmsClassicId and leaves the input unchanged. Items with equal ids keep their
        /// relative order, because OrderBy is stable.
        /// </summary>
        public static RemoteAreaMappingCollection Order(this RemoteAreaMappingCollection areaMappingCollection)
        {
            if (areaMappingCollection == null)
            {
                return null;
            }

            var enumerableItems = areaMappingCollection.OrderBy(x => x.AreaDmsClassicId);
            var newCollection = new RemoteAreaMappingCollection();

            foreach (var item in enumerableItems)
            {
                newCollection.Add(item);
            }

            return newCollection;
        }
    }
}
