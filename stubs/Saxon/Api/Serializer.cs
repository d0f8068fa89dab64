// Stand-in for Saxon.Api.Serializer: the destination stream of a transformation.
using System.IO;

namespace Saxon.Api
{
    public class Serializer
    {
        internal Stream OutputStream { get; private set; }

        public void SetOutputStream(Stream stream)
        {
            OutputStream = stream;
        }

        public void Close()
        {
            OutputStream?.Flush();
        }
    }
}
