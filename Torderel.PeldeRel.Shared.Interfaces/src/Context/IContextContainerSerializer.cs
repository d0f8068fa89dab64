/*
 * Turns a work context (IContextContainer) into XML and back (Torderel.PeldeRel.DmsContextContainerSerializer).
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public interface IContextContainerSerializer
    {
        string Serialize(IContextContainer container);

        TContainer Deserialize<TContainer>(string xmlRepresentation)
            where TContainer : IContextContainer, new();
    }
}
