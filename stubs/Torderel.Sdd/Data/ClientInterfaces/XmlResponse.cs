// Stand-in for the Sdd client's response: the answer document as the service sends it, indented XML text.
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace Torderel.Sdd.Data.ClientInterfaces
{
    public class XmlResponse : Response
    {
        private readonly string text;

        public XmlResponse(XDocument document)
        {
            text = document.ToString(SaveOptions.None);
        }

        public override XmlReader CreateReader()
        {
            return XmlReader.Create(new StringReader(text));
        }
    }
}
