// Stand-in for the new DMS: the file databases that hold the documents' files.
namespace PeldeRel.Base.Interface.Data.File
{
    public interface IFileController
    {
        DbSize GetSpaceInformationFromFileDb(int fileDbIndex);
        void IncreaseSizeOfFileDb(int fileDbIndex, long newSize);
    }
}
