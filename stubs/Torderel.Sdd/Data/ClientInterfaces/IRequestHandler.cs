// Stand-in for the Sdd client's request executor.
namespace Torderel.Sdd.Data.ClientInterfaces
{
    public interface IRequestHandler
    {
        Response Execute(Request request);

        Response Execute(Request request, bool throwOnError);
    }
}
