// Stand-in for Aspose.Email.AttachmentBase: content with a MIME type, saved as its bytes.
using System.IO;
using Aspose.Email.Mime;

namespace Aspose.Email
{
    public abstract class AttachmentBase
    {
        public ContentType ContentType { get; set; } = new ContentType();

        public byte[] Content { get; set; } = new byte[0];

        public void Save(Stream stream)
        {
            stream.Write(Content, 0, Content.Length);
        }
    }
}
