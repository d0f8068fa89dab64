/*
 * Reports whether migrating one data path succeeded, with the path and any error message.
 */
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteDdmaMigrationDataPathResult
    {
        public bool Succeeded { get; set; }
        public string DataPath { get; set; }
        public string ErrorMessage { get; set; }
    }
}
