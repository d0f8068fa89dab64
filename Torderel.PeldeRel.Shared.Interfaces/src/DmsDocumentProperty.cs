/*
 * Abstract base for one named document property, giving its text form, its value for the data
 * store, and two state flags.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public abstract class DmsDocumentProperty
    {
        public abstract string Name { get; }
        public abstract string StringValue { get; }
        public abstract object DatastoreValue { get; }
        public abstract bool DataStoreInformation { get; }
        public abstract bool Modified { get; }
    }
}
