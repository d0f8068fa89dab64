// Stand-in for the new DMS's annotation contract: one annotation of a document page (a DIBU package hands them on).
namespace PeldeRel.Annotations.Interface
{
    public interface IAnnotation
    {
        int PageNumber { get; }
    }
}
