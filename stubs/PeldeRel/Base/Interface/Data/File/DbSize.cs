// Stand-in for the new DMS: the size of a file database and its unused part, in KB.
namespace PeldeRel.Base.Interface.Data.File
{
    public class DbSize
    {
        public long Size { get; set; }
        public long Unused { get; set; }
    }
}
