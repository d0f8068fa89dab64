/*
 * A named access list with a free-text description.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface IAccessList : IDmsBaseDto
    {
        string Name { get; set; }

        string Description { get; set; }
    }
}
