/*
 * Writer of the suite's pre-generated XML serializers (see XmlSerializerContract); no type is written through it yet.
 */
using System.Xml.Serialization;

namespace Microsoft.Xml.Serialization.GeneratedAssembly
{
    public partial class GeneratedXmlWriter : XmlSerializationWriter
    {
        protected override void InitCallbacks()
        {
        }
    }
}
