/*
 * Lets an object name the repository table it maps to.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface IMappingInfoProvider
    {
        /// <summary>
        /// Gets the table name in the repository.
        /// </summary>
        string TableName { get; }
    }
}
