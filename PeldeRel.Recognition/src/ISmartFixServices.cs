/*
 * WCF contract with a single operation that takes no arguments and returns nothing.
 */
using System.ServiceModel;

namespace PeldeRel.Recognition
{
    [ServiceContract(Namespace = "http://xml.torderel.de/Dms/Recognition/v01")]
    public interface ISmartFixServices
    {
        /// <summary>
        /// Example method to obtain information about the schema.
        /// </summary>
        [OperationContract]
        void DoSomething();
    }
}
