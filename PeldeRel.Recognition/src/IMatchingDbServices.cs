/*
 * WCF contract for refreshing the matching database, either refilling or updating it as a whole,
 * by categories or by tables.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace PeldeRel.Recognition
{
    [ServiceContract(Namespace = "http://xml.torderel.de/Dms/Recognition/v01")]
    public interface IMatchingDbServices
    {
        /// <summary>
        /// Only the full refill returns a string; the other operations return nothing.
        /// </summary>
        [OperationContract]
        string Refill();

        [OperationContract]
        void RefillByCategories(List<string> categories);

        [OperationContract]
        void RefillByTables(List<string> tables);

        [OperationContract]
        void Update();

        [OperationContract]
        void UpdateByCategories(List<string> categories);

        [OperationContract]
        void UpdateByTables(List<string> tables);
    }
}
