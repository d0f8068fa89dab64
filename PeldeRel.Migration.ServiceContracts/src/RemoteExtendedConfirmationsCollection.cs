/*
 * Holds confirmations as an ordered list whose Clone builds a new list of individually copied
 * items.
 */
using System.Collections.ObjectModel;
using PeldeRel.Migration.ServiceContracts.Interface;

namespace PeldeRel.Migration.ServiceContracts
{
    public class RemoteExtendedConfirmationsCollection : Collection<RemoteExtendedConfirmation>, ICloneable<RemoteExtendedConfirmationsCollection>
    {
        public RemoteExtendedConfirmationsCollection Clone()
        {
            var clone = new RemoteExtendedConfirmationsCollection();
            foreach (var item in this)
            {
                // Each item is cloned, so changing IsChecked on a copy leaves the source item
                // untouched. With two items, the result holds two new objects.
                clone.Add(item.Clone());
            }
            return clone;
        }
    }
}
