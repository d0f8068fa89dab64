// Stand-in for Aspose.Email.MhtSaveOptions.
namespace Aspose.Email
{
    public class MhtSaveOptions : SaveOptions
    {
        public MhtFormatOptions MhtFormatOptions { get; set; }
        public bool SaveAttachments { get; set; }
    }
}
