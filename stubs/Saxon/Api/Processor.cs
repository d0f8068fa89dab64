// Stand-in for Saxon.Api.Processor: creates the XSLT compiler and the serializer.
namespace Saxon.Api
{
    public class Processor
    {
        public XsltCompiler NewXsltCompiler()
        {
            return new XsltCompiler();
        }

        public Serializer NewSerializer()
        {
            return new Serializer();
        }
    }
}
