// Stand-in for the new DMS's global XML settings: the reader settings its XML files are read with (no DTDs, comments
// and whitespace-only text skipped).
namespace PeldeRel.Globals.XmlSettings
{
    using System.Xml;

    public static class XmlSettings
    {
        public static XmlReaderSettings XmlReaderStandardSettings => new XmlReaderSettings
        {
            DtdProcessing = DtdProcessing.Prohibit,
            XmlResolver = null,
            IgnoreComments = true,
            IgnoreWhitespace = true,
        };
    }
}
