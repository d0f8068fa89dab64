// Stand-in for Aspose.Email.Mime.ContentType.
namespace Aspose.Email.Mime
{
    public class ContentType
    {
        public string MediaType { get; set; }
    }
}
