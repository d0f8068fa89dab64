// Stand-in for the Sdd client's collection access service: reads the collection of one element through the request
// handler (FileRequestHandler by default, the local data file) and returns the answer document as text, without an
// XML declaration.
namespace Torderel.Sdd.Data.ClientInterfaces
{
    using System.Xml.Linq;

    public class DataObjectCollectionAccess : IDataObjectCollectionAccess
    {
        private readonly IRequestHelper requestHelper;
        private readonly IRequestHandler requestHandler;

        public DataObjectCollectionAccess()
            : this(new RequestHelper(), new FileRequestHandler())
        {
        }

        public DataObjectCollectionAccess(IRequestHelper requestHelper, IRequestHandler requestHandler)
        {
            this.requestHelper = requestHelper;
            this.requestHandler = requestHandler;
        }

        public string Read(string element, string contract, string dataEnvironment, string filterExpression)
        {
            var request = this.requestHelper.CreateDataObjectCollectionAccessReadRequest(element, contract, dataEnvironment, filterExpression);
            using (var reader = this.requestHandler.Execute(request, true).CreateReader())
            {
                return XDocument.Load(reader).ToString(SaveOptions.DisableFormatting);
            }
        }
    }
}
