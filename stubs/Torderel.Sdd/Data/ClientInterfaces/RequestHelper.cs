// Stand-in for the Sdd client's request builder.
namespace Torderel.Sdd.Data.ClientInterfaces
{
    public class RequestHelper : IRequestHelper
    {
        public Request CreateDataObjectCollectionAccessReadRequest(string browsing, string contract, string dataEnvironment, string filterExpression)
        {
            return new BrowseRequest { Browsing = browsing, Contract = contract, DataEnvironment = dataEnvironment, FilterExpression = filterExpression };
        }

        public Request CreateDataObjectAccessReadRequest(string browsing, string contract, string dataEnvironment, string filterExpression)
        {
            return new ReadRequest { Browsing = browsing, Contract = contract, DataEnvironment = dataEnvironment, FilterExpression = filterExpression };
        }

        public Request CreateDataObjectAccessWriteRequest(string browsing, string contract, string dataEnvironment, string filterExpression, string data)
        {
            return new WriteRequest { Browsing = browsing, Contract = contract, DataEnvironment = dataEnvironment, FilterExpression = filterExpression, Data = data };
        }
    }
}
