// Stand-in for Saxon.Api.XsltExecutable: a compiled stylesheet.
using System.Xml.Xsl;

namespace Saxon.Api
{
    public class XsltExecutable
    {
        internal XsltExecutable(XslCompiledTransform transform)
        {
            Transform = transform;
        }

        internal XslCompiledTransform Transform { get; }

        public XsltTransformer Load()
        {
            return new XsltTransformer(Transform);
        }
    }
}
