/*
 * Where a protocol is stored: folder and file name.
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public interface IDmsProtocolStoreInfo
    {
        string Location { get; }

        string Name { get; }
    }
}
