// Stand-in for Aspose.Email.EmlLoadOptions.
namespace Aspose.Email
{
    public class EmlLoadOptions : LoadOptions
    {
    }
}
