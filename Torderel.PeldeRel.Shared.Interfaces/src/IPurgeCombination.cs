/*
 * Holds one purge entry: a document key, a subdocument key and an integer status.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
  public interface IPurgeCombination : IDmsBaseDto
  {
    string UniqueDocIdOrXhdocDocument { get; set; }
    string XhdocSubdocument { get; set; }
    int Status { get; set; }
  }
}
