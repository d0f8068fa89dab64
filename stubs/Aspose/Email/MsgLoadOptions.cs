// Stand-in for Aspose.Email.MsgLoadOptions.
namespace Aspose.Email
{
    public class MsgLoadOptions : LoadOptions
    {
    }
}
