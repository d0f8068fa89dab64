// Stand-in for the Sdd client's response: holds the answer document.
using System.Xml;
using System.Xml.Linq;

namespace Torderel.Sdd.Data.ClientInterfaces
{
    public class XmlResponse : IResponse
    {
        private readonly XDocument document;

        public XmlResponse(XDocument document)
        {
            this.document = document;
        }

        public XmlReader CreateReader()
        {
            return document.CreateReader();
        }

        public void Dispose()
        {
        }
    }
}
