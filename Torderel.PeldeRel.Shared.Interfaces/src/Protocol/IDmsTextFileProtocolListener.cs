/*
 * A protocol listener writing to a text file stream.
 */
using System.IO;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public interface IDmsTextFileProtocolListener : IDmsProtocolListener
    {
        Stream ProtocolStream { get; set; }
    }
}
