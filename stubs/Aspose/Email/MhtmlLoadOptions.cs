// Stand-in for Aspose.Email.MhtmlLoadOptions.
namespace Aspose.Email
{
    public class MhtmlLoadOptions : LoadOptions
    {
        public bool PreserveTnefAttachments { get; set; }
    }
}
