// Stand-in for Aspose.Email.LoadOptions.
namespace Aspose.Email
{
    public abstract class LoadOptions
    {
    }
}
