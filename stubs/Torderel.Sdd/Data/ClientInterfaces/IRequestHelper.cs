// Stand-in for the Sdd client's request builder.
namespace Torderel.Sdd.Data.ClientInterfaces
{
    public interface IRequestHelper
    {
        IRequest CreateDataObjectCollectionAccessReadRequest(string browsing, string contract, string dataEnvironment, string filterExpression);
    }
}
