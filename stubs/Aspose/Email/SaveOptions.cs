// Stand-in for Aspose.Email.SaveOptions.
namespace Aspose.Email
{
    public abstract class SaveOptions
    {
    }
}
