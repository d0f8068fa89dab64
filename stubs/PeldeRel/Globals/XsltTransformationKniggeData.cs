// Stand-in for the new DMS: turns the classic subject export into the file the DMS's subject import reads. The
// stand-in's subject import reads the classic export's own form, so the file is taken over as it is.
namespace PeldeRel.Globals
{
    using System.IO;

    public static class XsltTransformationKniggeData
    {
        public static void TransformXmlFiles(string sourceFile, string targetFile, EnumDocumentClasses kind)
        {
            File.Copy(sourceFile, targetFile, true);
        }
    }
}
