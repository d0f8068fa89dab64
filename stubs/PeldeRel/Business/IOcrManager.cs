// Stand-in for the new DMS: the text recognition of imported documents.
namespace PeldeRel.Business
{
    public interface IOcrManager
    {
        void SetOcrState();
    }
}
