/*
 * The kinds of protocol listener (the argument their service registration carries).
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public enum DmsProtocolListener
    {
        Textfile
    }
}
