/*
 * A document reference entry holding either a unique document id or an XhDoc in one string, with
 * source, status, retry count, document number and message.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface IDocReferences : IDmsBaseDto
    {
        string UniqueDokIdOrXhdoc { get; set; }
        string Quelle { get; set; }
        int Status { get; set; }
        int Retrycount { get; set; }
        int DokuNr { get; set; }
        string Message { get; set; }
    }
}
