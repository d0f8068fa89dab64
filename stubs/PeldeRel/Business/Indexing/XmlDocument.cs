// Stand-in for the new DMS: a document's metadata as read from the classic export XML.
namespace PeldeRel.Business.Indexing
{
    public class XmlDocument
    {
    }
}
