// Stand-in for Aspose.Email.Attachment.
namespace Aspose.Email
{
    public class Attachment : AttachmentBase
    {
        public string Name { get; set; }
    }
}
