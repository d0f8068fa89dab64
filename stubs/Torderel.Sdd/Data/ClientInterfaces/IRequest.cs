// Stand-in for the Sdd client's request.
namespace Torderel.Sdd.Data.ClientInterfaces
{
    public interface IRequest
    {
    }
}
