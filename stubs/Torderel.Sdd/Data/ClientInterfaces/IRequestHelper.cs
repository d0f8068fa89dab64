// Stand-in for the Sdd client's request builder.
namespace Torderel.Sdd.Data.ClientInterfaces
{
    public interface IRequestHelper
    {
        Request CreateDataObjectCollectionAccessReadRequest(string browsing, string contract, string dataEnvironment, string filterExpression);

        Request CreateDataObjectAccessReadRequest(string browsing, string contract, string dataEnvironment, string filterExpression);

        Request CreateDataObjectAccessWriteRequest(string browsing, string contract, string dataEnvironment, string filterExpression, string data);
    }
}
