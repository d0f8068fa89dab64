// Stand-in for the helper library's LexInform manager: opens a document of the LexInform information database by id.
namespace PeldeRel.HelperLibrary.Interface.Business
{
    public interface ILexInformManager
    {
        void OpenLink(int documentId);
    }
}
